using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Android.Host;
using ConnectionTypes;
using Core;
using Dialogs;
using Xunit;

namespace App.Tests
{
	/// <summary>The session's reads of live values, over the simulator, as the app connects to it.</summary>
	[Collection("host")]
	public class LiveTests
	{
		private sealed class Requester : Logging.PidRequirements
		{
			internal Requester(params int[] pids)
			{
				RequiredPids = pids.Select(pid => ItemDetails.GetCatalog().Get(ParameterTable.Find(PID.Standard, pid, 0))).ToArray();
			}

			public ItemDetails[] RequiredPids { get; set; }

			/// <summary>
			/// Nothing raises this event, so RequiredPids may only be set before the requester is
			/// added to the session.
			/// </summary>
			public event EventHandler RequiredPIDsChanged { add { } remove { } }
		}

		/// <summary>The numbers of the parameters whose values the session raised within the time.</summary>
		private static HashSet<int> ReadFor(TimeSpan time)
		{
			var read = new HashSet<int>();
			EventHandler<Logging.ChangeEventArgs> handler = (sender, e) =>
			{
				// The handler runs on the session's thread while the test thread sleeps, so every
				// use of the set takes the lock.
				lock (read)
					read.UnionWith(e.Values().Select(v => v.GetId().GetId()));
			};
			AppBootstrap.Session.ValuesChanged += handler;
			Thread.Sleep(time);
			// The handler is detached before the copy is taken, so no later event can change what
			// is returned.
			AppBootstrap.Session.ValuesChanged -= handler;
			lock (read)
				return new HashSet<int>(read);
		}

		private static AppDriver Connected(Adapter.Simulator simulator)
		{
			var driver = AppDriver.Start(typeof(AppBootstrap).Assembly, StartTests.AcceptedDataFolder(StartTests.Wifi(simulator.Start())));
			StartTests.Connect(driver);
			return driver;
		}

		[Fact]
		public void TheSessionReadsTheUnionOfItsRequestersAndStopsWhenTheLastLeaves()
		{
			using var simulator = new Adapter.Simulator();
			using var driver = Connected(simulator);
			var engine = new Requester(0x0C, 0x0D);
			var coolant = new Requester(0x0D, 0x05);
			AppBootstrap.Session.AddPidRequester(engine);
			AppBootstrap.Session.AddPidRequester(coolant);

			// 0x0D is asked for by both requesters and appears once. The numbers are sorted
			// because a set has no order.
			Assert.Equal(new[] { 0x05, 0x0C, 0x0D }, ReadFor(TimeSpan.FromSeconds(2)).OrderBy(n => n));
			AppBootstrap.Session.RemovePidRequester(engine);
			// A pass under way when a requester leaves may still raise its numbers, so these reads
			// are thrown away.
			ReadFor(TimeSpan.FromMilliseconds(500));
			Assert.Equal(new[] { 0x05, 0x0D }, ReadFor(TimeSpan.FromSeconds(1)).OrderBy(n => n));
			AppBootstrap.Session.RemovePidRequester(coolant);
			ReadFor(TimeSpan.FromMilliseconds(500));
			// Once the last requester leaves, no values are raised at all.
			Assert.Empty(ReadFor(TimeSpan.FromSeconds(1)));
		}

		[Fact]
		public void TheGraphTabPlotsEngineSpeedAsTheSimulatorGivesIt()
		{
			using var simulator = new Adapter.Simulator();
			using var driver = Connected(simulator);
			driver.Tap("Monitors");
			driver.Tab(WelmeBex.Resources.General.Strings.GraphText);
			driver.Wait(TimeSpan.FromSeconds(1));
			driver.Menu("Start");
			driver.Wait(TimeSpan.FromSeconds(2));

			string rpm = ParameterTable.Find(PID.Standard, 0x0C, 0).Name;
			Match shown = Regex.Match(driver.Screen(), Regex.Escape(rpm) + @": ([\d.]+)");
			Assert.True(shown.Success);
			// The screen shows numbers in the current culture, while the log file uses the
			// invariant one.
			Assert.InRange(double.Parse(shown.Groups[1].Value, System.Globalization.CultureInfo.CurrentCulture), 500, 7000);
			driver.Menu("Stop");
		}

		[Fact]
		public void AParameterTheVehicleLacksIsDroppedAndTheOthersGoOn()
		{
			using var simulator = new Adapter.Simulator();
			using var driver = Connected(simulator);
			// The simulated car has no fuel pressure (PID 0A).
			var requester = new Requester(0x0A, 0x0C);
			AppBootstrap.Session.AddPidRequester(requester);

			ReadFor(TimeSpan.FromSeconds(1));
			// Within the first second the unsupported 0x0A has been dropped from the requested
			// list, and 0x0C goes on being read.
			Assert.Equal(new[] { 0x0C }, AppBootstrap.Session.GetRequestedPids().Select(item => item.GetId()));
			Assert.Equal(new[] { 0x0C }, ReadFor(TimeSpan.FromSeconds(1)));
			// The requester is never removed, so the session is stopped here instead.
			AppBootstrap.Session.StopAllActivities();
		}

		[Fact]
		public void TheStatisticsHoldTheExtremesOfTheValuesReadUntilCleared()
		{
			using var simulator = new Adapter.Simulator();
			using var driver = Connected(simulator);
			var requester = new Requester(0x0C);
			ItemDetails rpm = requester.RequiredPids[0];
			var read = new List<double>();
			AppBootstrap.Session.AddValueReceivedHandler((sender, e) => { lock (read) read.Add(e.GetValue().GetValue()); });
			AppBootstrap.Session.AddPidRequester(requester);
			Thread.Sleep(2000);
			AppBootstrap.Session.RemovePidRequester(requester);
			// The wait lets the last value reach both the handler and the statistics before they
			// are compared.
			Thread.Sleep(500);

			var range = AppBootstrap.Exporter.GetStatistics(rpm);
			lock (read)
			{
				Assert.Equal(read.Min(), range.GetStatistics().GetMinimum());
				Assert.Equal(read.Max(), range.GetStatistics().GetMaximum());
				Assert.Equal(read.Last(), range.GetLatest().GetValue());
			}
			AppBootstrap.Exporter.ClearStatistics();
			// Clearing removes the entry entirely, so the result is null rather than an empty
			// range.
			Assert.Null(AppBootstrap.Exporter.GetStatistics(rpm));
		}

		[Fact]
		public void LogsWarnThatLoggingIsNotEnabledOnlyWhileLoggingControlIsNone()
		{
			using var simulator = new Adapter.Simulator();
			using var driver = Connected(simulator);
			// The default logging control is not None, so no warning is shown.
			Assert.DoesNotContain(WelmeBex.Resources.General.Strings.LoggingNotEnabledWarning, driver.Tap("Logs"));
			driver.Back();
			// The setting is changed on the app's thread.
			driver.Run(() => AppBootstrap.Config.Device.LoggingControl = Protocol.LogKind.None);
			Assert.Contains(WelmeBex.Resources.General.Strings.LoggingNotEnabledWarning, driver.Tap("Logs"));
		}

		[Fact]
		public void LoggingFromTheLogsMenuWritesTheDecodedValuesInTheChosenFormat()
		{
			using var simulator = new Adapter.Simulator();
			using var driver = Connected(simulator);
			var vehicle = new __n4a64a107f0cb32536e5bce6c.Vehicle2("simulated", "Simulated car");
			driver.Run(() =>
			{
				AppBootstrap.Engine.SelectVehicle(vehicle, false);
				AppBootstrap.Synchronizer.SetLogFormat(new App.Reporting.DisplayOptions(App.Reporting.DisplayOptions.TimeFormat.DateAndTime, App.Reporting.DisplayOptions.NumberOfDecimals.One));
			});
			driver.Tap("Logs");
			driver.Menu("Enable logging");
			driver.Wait(TimeSpan.FromSeconds(3));
			driver.Menu("Disable logging");
			driver.Wait(TimeSpan.FromMilliseconds(500));

			string file = Directory.GetFiles(AppBootstrap.Engine.GetVehicleKey(vehicle), "*", SearchOption.AllDirectories).Single();
			Assert.NotNull(TripHistory.LogFileName.Parse(Path.GetFileName(file)));
			// The lines are read first, because the clearing below takes the log along with the
			// vehicle.
			string[] lines = File.ReadAllLines(file);
			// The data folder is shared by the tests of one run: the vehicle goes with its logs.
			driver.Run(() => AppBootstrap.Engine.ClearVehicleData(vehicle));
			// Each row must be a time with milliseconds, an item name of word characters only, and
			// a value with one decimal, as the chosen options ask.
			Assert.All(lines, line => Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3},\w+,-?\d+\.\d$", line));
			string rpm = ParameterTable.Find(PID.Standard, 0x0C, 0).Name;
			double[] rpms = lines.Select(line => line.Split(',')).Where(f => f[1] == rpm).Select(f => double.Parse(f[2], System.Globalization.CultureInfo.InvariantCulture)).ToArray();
			// Two to four rows over the three seconds of logging leaves room for timing at either
			// end.
			Assert.InRange(rpms.Length, 2, 4);
			Assert.All(rpms, value => Assert.InRange(value, 500, 7000));
			// The air flow is read for the distance driven, but it is not one of the logged items.
			Assert.DoesNotContain(lines, line => line.Split(',')[1] == ParameterTable.Find(PID.Standard, 0x10, 0).Name);
		}

		/// <summary>Starts the app with a vehicle in use; the test runs, then the vehicle goes with its logs.</summary>
		private static void WithVehicle(AppDriver driver, Action<__n4a64a107f0cb32536e5bce6c.Vehicle2> test)
		{
			var vehicle = new __n4a64a107f0cb32536e5bce6c.Vehicle2("simulated", "Simulated car");
			driver.Run(() => AppBootstrap.Engine.SelectVehicle(vehicle, false));
			try
			{
				test(vehicle);
			}
			finally
			{
				driver.Run(() => AppBootstrap.Engine.ClearVehicleData(vehicle));
			}
		}

		/// <summary>
		/// Single throws unless the vehicle has exactly one log file.
		/// </summary>
		private static string LogFile(__n4a64a107f0cb32536e5bce6c.Vehicle2 vehicle) =>
			Directory.GetFiles(AppBootstrap.Engine.GetVehicleKey(vehicle), "*", SearchOption.AllDirectories).Single();

		[Fact]
		public void TheItemListsOfferTheFuelTripAndLocationFigures()
		{
			using var driver = AppDriver.Start(typeof(AppBootstrap).Assembly, StartTests.AcceptedDataFolder());
			StartTests.Check(driver, () =>
			{
				var sections = App.Location.PidSectionBuilder.SearchSections(App.Location.PidSectionBuilder.BuildPidSections(AppBootstrap.Synchronizer, App.Location.PidSectionBuilder.PidBuildOptions.None), "");
				List<Logging.ListItem> Items(string title) => sections.Single(section => section.Title == title).Items;

				Assert.Equal(LoggableItems.FuelParameters.Create(UnitSystem.Primary).GetItems(), Items(WelmeBex.Resources.General.Strings.FuelText).Select(item => ((LoggableItems.FuelListItem)item).GetPid()));
				Assert.Equal(new[] { "Distance", "Time", "Fuel", "Fuel economy", "Fuel cost" }, Items(WelmeBex.Resources.General.Strings.TripText).Select(item => item.GetDisplayName()));
				var location = Items(StringTable.GetSectionTitle());
				Assert.Equal(5, location.Count);
				Assert.All(location, item => Assert.IsType<Location2.GpsItem>(((Logging.SensorItem)item).GetPid()));
				// The first location item must match one of the catalog's parameters.
				Assert.True(App.Location.PidSectionBuilder.HasMatchingPid(location[0]));
			});
		}

		[Fact]
		public void ALoggedLocationItemGetsTheSimulatedDrivesPositionAndMarksTheLogAsLocated()
		{
			using var driver = AppDriver.Start(typeof(AppBootstrap).Assembly, StartTests.AcceptedDataFolder());
			WithVehicle(driver, vehicle =>
			{
				var latitude = Location2.LocationPidCatalog.Create(UnitSystem.Primary).First();
				driver.Run(() =>
				{
					AppBootstrap.Synchronizer.ClearItems();
					AppBootstrap.Synchronizer.AddItem(new Logging.SensorItem(latitude));
					AppBootstrap.Synchronizer.EnableLogging();
				});
				driver.Wait(TimeSpan.FromSeconds(3));
				driver.Run(() =>
				{
					AppBootstrap.Synchronizer.DisableLogging();
					// The logged items are kept in the data folder the tests share: the list goes.
					Directory.Delete(Path.Combine(AppBootstrap.DataFolder, "logging"), true);
				});

				string file = LogFile(vehicle);
				// A name that parses as not missing its location marks the log as located.
				Assert.False(TripHistory.LogFileName.Parse(Path.GetFileName(file)).IsLocationMissing());
				double[] latitudes = File.ReadAllLines(file).Select(line => line.Split(',')).Where(f => f[1] == latitude.GetDisplayName())
					.Select(f => double.Parse(f[2], System.Globalization.CultureInfo.InvariantCulture)).ToArray();
				Assert.NotEmpty(latitudes);
				// The simulated drive circles 400 m north of its start point.
				Assert.All(latitudes, value => Assert.InRange(value, 47.3769, 47.3769 + 800 / 111320.0));
			});
		}

		[Fact]
		public void TheFuelItemsGetTheTrackersFiguresFromTheAirFlowAndSpeedRead()
		{
			using var simulator = new Adapter.Simulator();
			using var driver = Connected(simulator);
			// The car drives after idling for 20 s.
			simulator.Car.Advance(60);
			var items = LoggableItems.FuelParameters.Create(UnitSystem.Primary).GetItems().ToArray();
			// The items come in FuelMetric order, and the Values indices 0 to 5 below rely on that
			// order.
			Assert.Equal(Enum.GetValues<FuelMetric>().Select(metric => EnumDisplay.GetDisplayName(metric)), items.Select(item => item.GetDisplayName()));
			var requester = new Requester();
			requester.RequiredPids = items;
			var figures = new List<(double AirFlow, double Speed, double Rate, double Total, double Distance, double Driven, double[] Values)>();
			double airFlow = double.NaN, speed = double.NaN, driven = 0;
			DateTime last = default;
			Physics.FuelRateTracker tracker = AppBootstrap.Session.FuelTracker;
			EventHandler<Logging.ChangeEventArgs> handler = (sender, e) =>
			{
				var values = e.Values().ToList();
				foreach (var value in values)
				{
					if (value.GetId().GetId() == 0x10)
						airFlow = value.GetValue();
					else if (value.GetId().GetId() == 0x0D)
					{
						// The distance driven: each pass's speed held until the next pass (a pass is timed by its first value).
						driven += last == default ? 0 : speed * (values[0].GetTime() - last).TotalHours;
						speed = value.GetValue();
						last = values[0].GetTime();
					}
				}
				// Only full passes are kept, where every fuel item has a value.
				if (values.Count == items.Length && values.All(value => items.Contains(value.GetId())))
					lock (figures)
						figures.Add((airFlow, speed, tracker.Rate, tracker.Total, tracker.Distance, driven, items.Select(item => values.Single(value => value.GetId() == item).GetValue()).ToArray()));
			};
			AppBootstrap.Session.ValuesChanged += handler;
			AppBootstrap.Session.AddPidRequester(requester);
			Thread.Sleep(3000);
			AppBootstrap.Session.RemovePidRequester(requester);
			AppBootstrap.Session.ValuesChanged -= handler;

			lock (figures)
			{
				Assert.True(figures.Count > 2);
				Assert.All(figures, figure =>
				{
					Assert.Equal(figure.AirFlow * 3600 / (14.7 * 745), figure.Rate, 6);
					// For example, 3 L/h at 60 km/h gives 5 L/100 km. A zero speed or distance
					// gives 0, not infinity.
					Assert.Equal(figure.Speed > 0 ? figure.Rate * 100 / figure.Speed : 0, figure.Values[0], 6);
					Assert.Equal(figure.Distance > 0 ? figure.Total * 100 / figure.Distance : 0, figure.Values[1], 6);
					// The tracker's distance must match the test's own sum, where each speed is
					// held until the next pass.
					Assert.Equal(figure.Driven, figure.Distance, 6);
					Assert.Equal(figure.Rate, figure.Values[2], 6);
					// Values[3] to Values[5] all scale by the same factor, 2348.
					Assert.Equal(figure.Speed > 0 ? figure.Rate * 2348 / figure.Speed : 0, figure.Values[3], 6);
					Assert.Equal(figure.Total * 2348, figure.Values[4], 6);
					Assert.Equal(figure.Rate * 2348 * 1000 / 3600, figure.Values[5], 6);
				});
				Assert.True(figures.Last().Rate > 0 && figures.Last().Total > 0 && figures.Last().Distance > 0);
			}
		}

		[Fact]
		public void WithLoggingControlAutomaticConnectingStartsALogAndDisconnectingEndsIt()
		{
			using var simulator = new Adapter.Simulator();
			int port = simulator.Start();
			using var driver = AppDriver.Start(typeof(AppBootstrap).Assembly, StartTests.AcceptedDataFolder(() =>
			{
				StartTests.Wifi(port)();
				// Logging control is set during setup, before the app starts.
				AppBootstrap.Config.Device.LoggingControl = Protocol.LogKind.Automatic;
			}));
			WithVehicle(driver, vehicle =>
			{
				StartTests.Connect(driver);
				// The log starts as soon as the connection is made, with nothing tapped.
				Assert.True(AppBootstrap.Session.IsLogging);
				driver.Menu("Disconnect");
				driver.Wait(TimeSpan.FromMilliseconds(500));
				Assert.False(AppBootstrap.Session.IsLogging);
				Assert.NotNull(TripHistory.LogFileName.Parse(Path.GetFileName(LogFile(vehicle))));
			});
		}
	}
}
