/*
 * Holds a default of 0 and an unset marker of -1.
 */
namespace Diagnostics {
	internal static class DiagnosticConstants {
		internal const System.Int32 Default = 0;
		internal const System.Int32 Unset = -1;
	}
}
