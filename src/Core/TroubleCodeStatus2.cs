/*
 * Defines a Flags set of eight status bits, one bit per member from 0x01 to 0x80, each tagged with
 * a CodeKey naming a UDSTroubleCodeStatus_ DiagnosticCode. Members combine with bitwise OR, so
 * TestFailed with ConfirmedDTC is 0x09, and all eight together make 0xFF, or 255.
 */
using ResourceDescription = WelmeBex.Resources.General.GeneralResourcefulDescriptionAttribute;
using StringKeys = WelmeBex.Resources.General.StringsKeys;
using Dialogs;
using System;

namespace Core {
	[Flags]
	public enum TroubleCodeStatus2 {
		/// <summary>
		/// None is the empty set, and it takes a ResourceDescription key instead of a CodeKey.
		/// </summary>
		[ResourceDescription(StringKeys.TID_NONE)]
		None = 0,
		[CodeKey(DiagnosticCode.UDSTroubleCodeStatus_TestFailed)]
		TestFailed = 0B00000001,
		[CodeKey(DiagnosticCode.UDSTroubleCodeStatus_TestFailedThisOperationCycle)]
		TestFailedThisOperationCycle = 0B00000010,
		[CodeKey(DiagnosticCode.UDSTroubleCodeStatus_PendingDTC)]
		PendingDTC = 0B00000100,
		[CodeKey(DiagnosticCode.UDSTroubleCodeStatus_ConfirmedDTC)]
		ConfirmedDTC = 0B00001000,
		[CodeKey(DiagnosticCode.UDSTroubleCodeStatus_TestNotCompletedSinceLastClear)]
		TestNotCompletedSinceLastClear = 0B00010000,
		[CodeKey(DiagnosticCode.UDSTroubleCodeStatus_TestFailedSinceLastClear)]
		TestFailedSinceLastClear = 0B00100000,
		[CodeKey(DiagnosticCode.UDSTroubleCodeStatus_TestNotCompletedThisOperationCycle)]
		TestNotCompletedThisOperationCycle = 0B01000000,
		[CodeKey(DiagnosticCode.UDSTroubleCodeStatus_WarningIndicatorRequested)]
		WarningIndicatorRequested = 0B10000000
	}
}
