/*
 * Names six fuel and CO2 metrics with values 0 to 5 in declared order, each tagged with a
 * ResourceDescription key from StringKeys. The three CO2 members take values 3 to 5.
 */
using ResourceDescription = WelmeBex.Resources.General.GeneralResourcefulDescriptionAttribute;
using StringKeys = WelmeBex.Resources.General.StringsKeys;

namespace Core {
	public enum FuelMetric {
		[ResourceDescription(StringKeys.TID_InstantFE)]
		InstantFuelEconomy = 0,
		[ResourceDescription(StringKeys.TID_TotalFE)]
		TotalFuelEconomy = 1,
		[ResourceDescription(StringKeys.TID_Rate)]
		FuelRate = 2,
		[ResourceDescription(StringKeys.TID_InstantCO2Rate)]
		InstantCO2Rate = 3,
		[ResourceDescription(StringKeys.TID_TotalCO2)]
		TotalCO2 = 4,
		[ResourceDescription(StringKeys.TID_CO2Flow)]
		CO2Flow = 5
	}
}
