using System;
using System.IO;
using System.Linq;
using Android.Host;
using WelmeBex.Mobile.Applications;
using ConnectionTypes;
using Dialogs;
using TripTracking;
using Xunit;
using __n4a64a107f0cb32536e5bce6c;
using Vehicle2 = __n4a64a107f0cb32536e5bce6c.Vehicle2;
using Grouping = __n4d7b3ef7300acf70c892d832.TripGrouping;
using TripRecord = TripHistory.TripRecord;
using TripStats = TripHistory.TripStatistics;

namespace App.Tests
{
	[Collection("host")]
	public class PerformanceTests
	{
		/// <summary>
		/// A fixed start time keeps the trip times independent of the clock.
		/// </summary>
		private static readonly DateTime T0 = new DateTime(2026, 3, 2, 10, 0, 0);

		/// <summary>Starts the app with a new vehicle in use, runs the test, and deletes the vehicle.</summary>
		private static void WithVehicle(Action<AppDriver, Vehicle2> test)
		{
			using (var driver = AppDriver.Start(typeof(AppBootstrap).Assembly, StartTests.AcceptedDataFolder()))
			{
				// The loop waits up to 40 × 100 ms = 4 s for the engine to start, and goes on
				// either way.
				for (int i = 0; i < 40 && !AppBootstrap.Engine.IsStarted; i++)
					driver.Wait(TimeSpan.FromMilliseconds(100));
				Vehicle2 vehicle = null;
				driver.Run(() =>
				{
					vehicle = AppBootstrap.Engine.AddVehicle("Trip car", "1SXAB12C3LS654321", __n4a64a107f0cb32536e5bce6c.VehicleIdSource.ByVin, out _, out _);
					AppBootstrap.Engine.SelectVehicle(vehicle, false);
				});
				try
				{
					test(driver, vehicle);
				}
				finally
				{
					driver.Run(() => AppBootstrap.Engine.ClearVehicleData(vehicle));
				}
			}
		}

		/// <summary>A round of the session's values: the speed (km/h, whatever units are shown) at the time.</summary>
		private static void Speed(DateTime time, double kmh, Core.UnitSystem shown = null)
		{
			var item = ItemDetails.GetStandardItems().Secondary;
			// The speed is always given in km/h; only the unit system tagged on the value changes.
			TripMonitor.OnValues(null, new Logging.ChangeEventArgs(new[] { new SensorValueItem(item, time, kmh, shown ?? Core.UnitSystem.Primary) }));
		}

		private static void Disconnected() => TripMonitor.OnConnectionChanged(null, new ConnectionChangedEventArgs(false));

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void TripMetersAddTheDistanceTheSpeedGivesOverTime(bool imperial)
		{
			Core.UnitSystem shown = imperial ? Core.UnitSystem.Alternate : Core.UnitSystem.Primary;
			WithVehicle((driver, vehicle) =>
			{
				Speed(T0, 60, shown);
				Speed(T0.AddMinutes(1), 60, shown);
				Speed(T0.AddMinutes(2), 120, shown);
				var trips = vehicle.GetTrips();
				// One minute at 60 km/h, then one minute from 60 to 120 km/h.
				foreach (var meter in trips.Meters.GetMeters())
					Assert.Equal(2.5, meter.GetDistance(), 6);
				Assert.Equal(2.5, vehicle.GetTripTotals().GetDistance(), 6);
				Assert.Equal(TimeSpan.FromMinutes(2), trips.Trips.Single().End - trips.Trips.Single().Start);
				// Disconnecting ends the trip.
				Disconnected();
			});
		}

		[Fact]
		public void ATripResumedWithinTheContinuationTimeGoesOnAndOneAfterItStartsAnew()
		{
			WithVehicle((driver, vehicle) =>
			{
				// The continuation time is shared static state, so the finally block puts it back
				// to None.
				TripMonitor.SetContinuationTime(ContinuationTime.OneMinute);
				try
				{
					Speed(T0, 30);
					Speed(T0.AddSeconds(10), 30);
					Disconnected();
					// Only 30 s pass after the disconnect, under the minute, so the same trip goes
					// on and ends at 50 s.
					Speed(T0.AddSeconds(40), 30);
					Speed(T0.AddSeconds(50), 30);
					Disconnected();
					// This list is live: the trip added below shows in it without fetching it
					// again.
					var trips = vehicle.GetTrips().Trips;
					Assert.Equal(T0.AddSeconds(50), trips.Single().End);
					// This comes 4 min 10 s after the last end, past the minute, so a new trip
					// starts.
					Speed(T0.AddMinutes(5), 30);
					Disconnected();
					Assert.Equal(2, trips.Count);
					Assert.Equal(T0.AddMinutes(5), trips[1].Start);
				}
				finally
				{
					TripMonitor.SetContinuationTime(ContinuationTime.None);
				}
			});
		}

		[Fact]
		public void TheStatisticsGroupTripsByDayWeekAndMonth()
		{
			WithVehicle((driver, vehicle) =>
			{
				// Sunday is 0 in DayOfWeek, so (d + 6) % 7 counts days since Monday. Wednesday, 3,
				// gives 2.
				DateTime monday = DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7));
				var trips = vehicle.GetTrips().Trips;
				DateTime[] starts = { monday.AddMinutes(1), monday.AddMinutes(2), monday.AddDays(-1), monday.AddDays(-35), monday.AddDays(-400) };
				for (int i = 0; i < starts.Length; i++)
					trips.Add(new TripRecord { Start = starts[i], End = starts[i].AddMinutes(10), Distance = 1 << i });

				double Sum(Grouping grouping, int page) => TripStats.GetGroupedTrips(vehicle, grouping, page).Sum(g => g.GetTotal().Distance);

				var days = TripStats.GetGroupedTrips(vehicle, Grouping.Day, 0).ToList();
				var monday2 = days.Single(g => g.GetTotal().Start == monday);
				Assert.Equal(3, monday2.GetTotal().Distance);
				// The day's End is its Start plus the trips' summed durations (2 × 10 min), not
				// the last trip's end at 12 min.
				Assert.Equal(TimeSpan.FromMinutes(20), monday2.GetTotal().End - monday);

				var weeks = TripStats.GetGroupedTrips(vehicle, Grouping.Week, 0).Select(g => g.GetTotal()).ToList();
				// Weeks begin on Monday, so Sunday (monday − 1) falls in the week before. The trip
				// 400 days back is not on page 0.
				Assert.Equal(new[] { monday.AddDays(-35), monday.AddDays(-7), monday }, weeks.Select(r => r.Start));
				Assert.Equal(new[] { 8d, 4d, 3d }, weeks.Select(r => r.Distance));

				// Page 0 holds 1 + 2 + 4 + 8 = 15. Only the trip 400 days back, 16, is on page 1.
				Assert.Equal(15, Sum(Grouping.Month, 0));
				Assert.Equal(16, Sum(Grouping.Month, 1));
				// Every trip sits in the group that starts on the first day of its month.
				Assert.All(TripStats.GetGroupedTrips(vehicle, Grouping.Month, 0), g => Assert.All(g, t => Assert.Equal(g.GetTotal().Start, new DateTime(t.Start.Year, t.Start.Month, 1))));
			});
		}

		[Fact]
		public void TheMapRouteHoldsTheLocationsReceivedInOrder()
		{
			using var driver = AppDriver.Start(typeof(AppBootstrap).Assembly, StartTests.AcceptedDataFolder());
			var received = new System.Collections.Generic.List<(double, double)>();
			EventHandler<Location2.LocationEventArgs> collect = (sender, e) => { lock (received) received.Add((e.Location.Latitude, e.Location.Longitude)); };
			driver.Run(() =>
			{
				AppBootstrap.Tracker.LocationChanged += collect;
				StaticApplication.CurrentActivity.StartActivity(new Android.Content.Intent(StaticApplication.CurrentActivity, typeof(WelmeBex.Mobile.Applications.Maps.Google.MapPane)));
			});
			driver.Wait(TimeSpan.FromSeconds(5));
			driver.Run(() => AppBootstrap.Tracker.StopLocationUpdates());
			// Updates are stopped and the wait lets the last point reach the map, so the route and
			// the received list are compared at rest.
			driver.Wait(TimeSpan.FromMilliseconds(500));
			var route = new System.Collections.Generic.List<(double, double)>();
			driver.Run(() =>
			{
				AppBootstrap.Tracker.LocationChanged -= collect;
				var map = StaticApplication.CurrentActivity.FindViewById<Android.Gms.Maps.MapView>(WelmeBex.Mobile.Applications.Resource.Id.map).Map;
				foreach (var line in map.Polylines)
					route.AddRange(line.Points.Skip(route.Count == 0 ? 0 : 1).Select(p => (p.Latitude, p.Longitude)));
			});
			Assert.InRange(route.Count, 3, received.Count);
			// The route is the tail of what was received, in the same order, and holds at least
			// three points.
			Assert.Equal(received.Skip(received.Count - route.Count), route);
		}
	
		[Fact]
		public void TheMessageTabOfLogsListsTheAdaptersMessagesOfTheConnection()
		{
			using var simulator = new Adapter.Simulator();
			int port = simulator.Start();
			using var driver = AppDriver.Start(typeof(AppBootstrap).Assembly, StartTests.AcceptedDataFolder(() =>
			{
				StartTests.Wifi(port)();
				AppBootstrap.Logger.CommandSettings.SetAllowLoggingAdapterTraffic(true);
			}));
			string log = driver.Run(() => AppBootstrap.Logger.LogFilePath);
			try
			{
				StartTests.Connect(driver);
				driver.Tap("Logs");
				Assert.Contains("[Messages]", driver.Tab("Messages"));
				StartTests.Check(driver, () =>
				{
					var list = (AndroidX.Fragment.App.ListFragment)((AndroidX.Fragment.App.FragmentActivity)StaticApplication.CurrentActivity).SupportFragmentManager.Fragments.OfType<App.Views.ItemListFragment>().Single();
					var adapter = (Android.Widget.ArrayAdapter<WelmeBex.Services.ListEntry>)list.ListAdapter;
					// One entry must begin with the ATZ reset command.
					Assert.Contains(Enumerable.Range(0, adapter.Count).Select(i => adapter.GetItem(i).GetDisplayText()), text => text.StartsWith("ATZ"));
				});
			}
			finally
			{
				// The app's data folder is the process's first one: the next start logs no traffic again.
				File.Delete(log);
				// This file holds the command settings, including the traffic setting turned on
				// above.
				File.Delete(Path.Combine(Path.GetDirectoryName(log), "adapter_commands.json"));
			}
		}
	}
}
