/*
 * Numbers eighteen counters from 0x00 to 0x11 without gaps, and tags each with a CodeKey that
 * names a DiagnosticCode. The first two members are the general conditions-encountered count and
 * the ignition cycle counter, and they reuse the InPerformanceTracker_ keys of
 * PerformanceCounter's first two members. Every later member uses an
 * InPerformanceTrackerCompression_ key. From 0x02 on, the members come in pairs per monitor: the
 * even value is the completion-condition count and the next odd value is that monitor's
 * conditions-encountered count.
 */
using Dialogs;

namespace Core {
	public enum CompressionCounter {
		/// <summary>
		/// Values 0x00 and 0x01 match PerformanceCounter in both number and key, but from 0x02 on a
		/// cast between the two enums keeps the number and changes the monitor: 2 is the NMHC
		/// catalyst completion count here and the catalyst bank 1 completion count there.
		/// </summary>
		[CodeKey(DiagnosticCode.InPerformanceTracker_OBDMonitoringConditionsEncounteredCounts)]
		OBDMonitoringConditionsEncounteredCounts = 0x00000000,
		[CodeKey(DiagnosticCode.InPerformanceTracker_IgnitionCycleCounter)]
		IgnitionCycleCounter = 0x00000001,
		/// <summary>
		/// The NMHC catalyst pair opens the monitor pairs, and each encountered count is its
		/// completion value plus one, e.g. 0x02 and 0x03.
		/// </summary>
		[CodeKey(DiagnosticCode.InPerformanceTrackerCompression_NMHCCatalystMonitorCompletionConditionCounts)]
		NMHCCatalystMonitorCompletionConditionCounts = 0x00000002,
		[CodeKey(DiagnosticCode.InPerformanceTrackerCompression_NMHCCatalystMonitorConditionsEncounteredCounts)]
		NMHCCatalystMonitorConditionsEncounteredCounts = 0x00000003,
		[CodeKey(DiagnosticCode.InPerformanceTrackerCompression_NOxCatalystMonitorCompletionConditionCounts)]
		NOxCatalystMonitorCompletionConditionCounts = 0x00000004,
		[CodeKey(DiagnosticCode.InPerformanceTrackerCompression_NOxCatalystMonitorConditionsEncounteredCounts)]
		NOxCatalystMonitorConditionsEncounteredCounts = 0x00000005,
		[CodeKey(DiagnosticCode.InPerformanceTrackerCompression_NOxAdsorberMonitorCompletionConditionCounts)]
		NOxAdsorberMonitorCompletionConditionCounts = 0x00000006,
		[CodeKey(DiagnosticCode.InPerformanceTrackerCompression_NOxAdsorberMonitorConditionsEncounteredCounts)]
		NOxAdsorberMonitorConditionsEncounteredCounts = 0x00000007,
		[CodeKey(DiagnosticCode.InPerformanceTrackerCompression_PMFilterMonitorCompletionConditionCounts)]
		PMFilterMonitorCompletionConditionCounts = 0x00000008,
		[CodeKey(DiagnosticCode.InPerformanceTrackerCompression_PMFilterMonitorConditionsEncounteredCounts)]
		PMFilterMonitorConditionsEncounteredCounts = 0x00000009,
		[CodeKey(DiagnosticCode.InPerformanceTrackerCompression_ExhaustGasSensorMonitorCompletionConditionCounts)]
		ExhaustGasSensorMonitorCompletionConditionCounts = 0x0000000A,
		[CodeKey(DiagnosticCode.InPerformanceTrackerCompression_ExhaustGasSensorMonitorConditionsEncounteredCounts)]
		ExhaustGasSensorMonitorConditionsEncounteredCounts = 0x0000000B,
		[CodeKey(DiagnosticCode.InPerformanceTrackerCompression_EGRAndOrVVTMonitorCompletionConditionCounts)]
		EGRAndOrVVTMonitorCompletionConditionCounts = 0x0000000C,
		[CodeKey(DiagnosticCode.InPerformanceTrackerCompression_EGRAndOrVVTMonitorConditionsEncounteredCounts)]
		EGRAndOrVVTMonitorConditionsEncounteredCounts = 0x0000000D,
		[CodeKey(DiagnosticCode.InPerformanceTrackerCompression_BoostPressureMonitorCompletionConditionCounts)]
		BoostPressureMonitorCompletionConditionCounts = 0x0000000E,
		[CodeKey(DiagnosticCode.InPerformanceTrackerCompression_BoostPressureMonitorConditionsEncounteredCounts)]
		BoostPressureMonitorConditionsEncounteredCounts = 0x0000000F,
		/// <summary>
		/// The fuel monitor pair at 0x10 and 0x11 ends the list, so 0x11, or 17, is the highest
		/// value.
		/// </summary>
		[CodeKey(DiagnosticCode.InPerformanceTrackerCompression_FuelMonitorCompletionConditionCounts)]
		FuelMonitorCompletionConditionCounts = 0x00000010,
		[CodeKey(DiagnosticCode.InPerformanceTrackerCompression_FuelMonitorConditionsEncounteredCounts)]
		FuelMonitorConditionsEncounteredCounts = 0x00000011
	}
}
