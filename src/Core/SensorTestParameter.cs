/*
 * Numbers twelve sensor test parameters from 1 to 12 and tags each with a CodeKey whose TID_
 * DiagnosticCode repeats the member's own name, casing included, as in RichtoLeanSwitchTime. No
 * member has value 0, so default(SensorTestParameter) matches no name.
 */
using Dialogs;

namespace Core {
	public enum SensorTestParameter {
		[CodeKey(DiagnosticCode.TID_RichToLeanVoltage)]
		RichToLeanVoltage = 1,
		[CodeKey(DiagnosticCode.TID_LeanToRichVoltage)]
		LeanToRichVoltage = 2,
		[CodeKey(DiagnosticCode.TID_LowSensorVoltageSwitchTime)]
		LowSensorVoltageSwitchTime = 3,
		[CodeKey(DiagnosticCode.TID_HighSensorVoltageSwitchTime)]
		HighSensorVoltageSwitchTime = 4,
		[CodeKey(DiagnosticCode.TID_RichtoLeanSwitchTime)]
		RichtoLeanSwitchTime = 5,
		[CodeKey(DiagnosticCode.TID_LeantoRichSwitchTime)]
		LeantoRichSwitchTime = 6,
		[CodeKey(DiagnosticCode.TID_MinimumSensorVoltage)]
		MinimumSensorVoltage = 7,
		[CodeKey(DiagnosticCode.TID_MaximumSensorVoltage)]
		MaximumSensorVoltage = 8,
		[CodeKey(DiagnosticCode.TID_TimeBetweenSensorTransitions)]
		TimeBetweenSensorTransitions = 9,
		[CodeKey(DiagnosticCode.TID_SensorPeriod)]
		SensorPeriod = 10,
		/// <summary>
		/// The two misfire count parameters take the last two values, 11 and 12.
		/// </summary>
		[CodeKey(DiagnosticCode.TID_MisfireCountsLast10DrivingCycles)]
		MisfireCountsLast10DrivingCycles = 11,
		[CodeKey(DiagnosticCode.TID_MisfireCountsLastCurrentDrivingCycle)]
		MisfireCountsLastCurrentDrivingCycle = 12
	}
}
