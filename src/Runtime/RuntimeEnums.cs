/*
 * Declares runtime enums for data quality and vehicle body type; two members carry display
 * descriptions.
 */
using System.ComponentModel;

namespace Runtime {
	public enum DataQuality : int
	{
		Good,
		Estimated,
		Invalid
	}

	public enum VehicleType : int
	{
		Sedan,
		Truck,
		Minivan,
		Van,
		[Description("Sports Car")]
		SportsCar,
		Suv,
		Motorcycle,
		[Description("Station Wagon")]
		StationWagon
	}
}
