/*
 * Numbers twenty-eight monitor performance counters from 0 to 27 in declared order, and tags each
 * with a CodeKey naming an InPerformanceTracker_ DiagnosticCode. Values 0 and 1 are the general
 * conditions-encountered count and the ignition cycle counter, and they carry the same keys as
 * CompressionCounter's first two members. From 2 on, each even value is a completion count and the
 * following odd value is the conditions-encountered count of the same monitor and bank.
 */
using Dialogs;

namespace Core {
	public enum PerformanceCounter {
		[CodeKey(DiagnosticCode.InPerformanceTracker_OBDMonitoringConditionsEncounteredCounts)]
		OBDMonitoringConditionsEncounteredCounts = 0,
		[CodeKey(DiagnosticCode.InPerformanceTracker_IgnitionCycleCounter)]
		IgnitionCycleCounter = 1,
		/// <summary>
		/// Two-bank monitors list bank 1's pair and then bank 2's pair, so bank 2's completion
		/// value is bank 1's plus 2: catalyst goes from 2 to 4 and O2 sensor from 6 to 8.
		/// </summary>
		[CodeKey(DiagnosticCode.InPerformanceTracker_CatalystMonitorCompletionCountsBank1)]
		CatalystMonitorCompletionCountsBank1 = 2,
		[CodeKey(DiagnosticCode.InPerformanceTracker_CatalystMonitorConditionsEncounteredCountsBank1)]
		CatalystMonitorConditionsEncounteredCountsBank1 = 3,
		[CodeKey(DiagnosticCode.InPerformanceTracker_CatalystMonitorCompletionCountsBank2)]
		CatalystMonitorCompletionCountsBank2 = 4,
		[CodeKey(DiagnosticCode.InPerformanceTracker_CatalystMonitorConditionsEncounteredCountsBank2)]
		CatalystMonitorConditionsEncounteredCountsBank2 = 5,
		[CodeKey(DiagnosticCode.InPerformanceTracker_O2SensorMonitorCompletionCountsBank1)]
		O2SensorMonitorCompletionCountsBank1 = 6,
		[CodeKey(DiagnosticCode.InPerformanceTracker_O2SensorMonitorConditionsEncounteredCountsBank1)]
		O2SensorMonitorConditionsEncounteredCountsBank1 = 7,
		[CodeKey(DiagnosticCode.InPerformanceTracker_O2SensorMonitorCompletionCountsBank2)]
		O2SensorMonitorCompletionCountsBank2 = 8,
		[CodeKey(DiagnosticCode.InPerformanceTracker_O2SensorMonitorConditionsEncounteredCountsBank2)]
		O2SensorMonitorConditionsEncounteredCountsBank2 = 9,
		/// <summary>
		/// EGR/VVT, secondary air and EVAP each have a single pair, at 10 and 11, 12 and 13, and 14
		/// and 15, with no bank in their names.
		/// </summary>
		[CodeKey(DiagnosticCode.InPerformanceTracker_EGRAndOrVVTMonitorCompletionConditionCounts)]
		EGRAndOrVVTMonitorCompletionConditionCounts = 10,
		[CodeKey(DiagnosticCode.InPerformanceTracker_EGRAndOrVVTMonitorConditionsEncounteredCounts)]
		EGRAndOrVVTMonitorConditionsEncounteredCounts = 11,
		[CodeKey(DiagnosticCode.InPerformanceTracker_AIRMonitorCompletionConditionCountsSecondaryAir)]
		AIRMonitorCompletionConditionCountsSecondaryAir = 12,
		[CodeKey(DiagnosticCode.InPerformanceTracker_AIRMonitorConditionsEncounteredCountsSecondaryAir)]
		AIRMonitorConditionsEncounteredCountsSecondaryAir = 13,
		[CodeKey(DiagnosticCode.InPerformanceTracker_EVAPMonitorCompletionConditionCounts)]
		EVAPMonitorCompletionConditionCounts = 14,
		[CodeKey(DiagnosticCode.InPerformanceTracker_EVAPMonitorConditionsEncounteredCounts)]
		EVAPMonitorConditionsEncounteredCounts = 15,
		/// <summary>
		/// Secondary O2 sensor pairs return to the two-bank layout at 16 to 19: bank 1 is 16 and
		/// 17, and bank 2 is 18 and 19.
		/// </summary>
		[CodeKey(DiagnosticCode.InPerformanceTracker_SecondaryO2SensorMonitorCompletionCountsBank1)]
		SecondaryO2SensorMonitorCompletionCountsBank1 = 16,
		[CodeKey(DiagnosticCode.InPerformanceTracker_SecondaryO2SensorMonitorConditionsEncounteredCountsBank1)]
		SecondaryO2SensorMonitorConditionsEncounteredCountsBank1 = 17,
		[CodeKey(DiagnosticCode.InPerformanceTracker_SecondaryO2SensorMonitorCompletionCountsBank2)]
		SecondaryO2SensorMonitorCompletionCountsBank2 = 18,
		[CodeKey(DiagnosticCode.InPerformanceTracker_SecondaryO2SensorMonitorConditionsEncounteredCountsBank2)]
		SecondaryO2SensorMonitorConditionsEncounteredCountsBank2 = 19,
		/// <summary>
		/// Air-fuel ratio imbalance pairs take 20 to 23, and bank 2's completion value is 20 + 2 =
		/// 22.
		/// </summary>
		[CodeKey(DiagnosticCode.InPerformanceTracker_AirFuelRatioImbalanceMonitorCompletionCountsBank1)]
		AirFuelRatioImbalanceMonitorCompletionCountsBank1 = 20,
		[CodeKey(DiagnosticCode.InPerformanceTracker_AirFuelRatioImbalanceMonitorConditionsEncounteredCountsBank1)]
		AirFuelRatioImbalanceMonitorConditionsEncounteredCountsBank1 = 21,
		[CodeKey(DiagnosticCode.InPerformanceTracker_AirFuelRatioImbalanceMonitorCompletionCountsBank2)]
		AirFuelRatioImbalanceMonitorCompletionCountsBank2 = 22,
		[CodeKey(DiagnosticCode.InPerformanceTracker_AirFuelRatioImbalanceMonitorConditionsEncounteredCountsBank2)]
		AirFuelRatioImbalanceMonitorConditionsEncounteredCountsBank2 = 23,
		/// <summary>
		/// Particulate filter pairs close the list at 24 to 27, so 27 is the highest value.
		/// </summary>
		[CodeKey(DiagnosticCode.InPerformanceTracker_ParticulateFilterMonitorCompletionCountsBank1)]
		ParticulateFilterMonitorCompletionCountsBank1 = 24,
		[CodeKey(DiagnosticCode.InPerformanceTracker_ParticulateFilterMonitorConditionsEncounteredCountsBank1)]
		ParticulateFilterMonitorConditionsEncounteredCountsBank1 = 25,
		[CodeKey(DiagnosticCode.InPerformanceTracker_ParticulateFilterMonitorCompletionCountsBank2)]
		ParticulateFilterMonitorCompletionCountsBank2 = 26,
		[CodeKey(DiagnosticCode.InPerformanceTracker_ParticulateFilterMonitorConditionsEncounteredCountsBank2)]
		ParticulateFilterMonitorConditionsEncounteredCountsBank2 = 27
	}
}
