/*
 * Supplies metric values for the metric list, either straight from a live metric source or from a
 * vehicle's stored trip totals. Both providers pass a MetricKind to the base class at construction
 * and answer CalculateValue with a switch over distance, fuel and fuel economy; any other kind
 * throws ArgumentException. The row item fields and the reload limiter are only declared here.
 */
#pragma warning disable CS1591
#pragma warning disable CA1304
#pragma warning disable CA1502
#pragma warning disable CA1506
#pragma warning disable CA1806
#pragma warning disable CA1822
#pragma warning disable IDE0022
#pragma warning disable IDE0034
#pragma warning disable IDE0046
#pragma warning disable IDE0060

using System;
using Vehicle2 = __n4a64a107f0cb32536e5bce6c.Vehicle2;

namespace App.Views
{
	internal partial class MetricListFragment
		: AndroidX.Fragment.App.ListFragment, Android.Views.View.IOnClickListener
	{
		private readonly Logging.RateLimiter reloadLimiter;

		partial class TripMeterRowItem
		{
			private readonly ConnectionTypes.MetricSource tripMeter;
		}

		partial class TotalRowItem
		{
			private readonly Vehicle2 totalsVehicle;
		}

		internal class DirectMetricProvider
			: MetricProviderBase
		{
			private ConnectionTypes.MetricSource device;

			internal DirectMetricProvider(Android.Content.Context context, ConnectionTypes.MetricSource device, MetricKind tableType)
				: base(context, tableType)
			{
				this.device = device;
			}

			protected override double CalculateValue(MetricKind tableType)
			{
				switch (tableType)
				{
					case MetricKind.Distance: return device.GetDistance();
					case MetricKind.Fuel: return device.GetFuel();
					case MetricKind.FuelEconomy: return device.GetFuelEconomy();
					default:
						throw new ArgumentException(StringTable.ReadText14970Len28());
				}
			}
		}

		internal class StoredMetricProvider
			: MetricProviderBase
		{
			private Vehicle2 hood;

			internal StoredMetricProvider(Android.Content.Context context, Vehicle2 hood, MetricKind tableType)
				: base(context, tableType)
			{
				this.hood = hood;
			}

			/// <summary>
			/// Each case fetches the trip totals again; fuel economy is computed from the totals by
			/// DistanceFormatter, whereas the direct provider asks its source for it.
			/// </summary>
			protected override double CalculateValue(MetricKind tableType)
			{
				switch (tableType)
				{
					case MetricKind.Distance: return hood.GetTripTotals().GetDistance();
					case MetricKind.Fuel: return hood.GetTripTotals().GetFuel();
					case MetricKind.FuelEconomy: return ConnectionTypes.DistanceFormatter.CalculateFuelEconomy(hood.GetTripTotals());
					default:
						throw new ArgumentException(StringTable.ReadText14970Len28());
				}
			}
		}
	}
}
