using System;
using System.IO;
using System.Linq;
using Android.Content;
using Android.Host;
using Dialogs;
using WelmeBex.Mobile.Applications;
using WelmeBex.Resources.General;
using Xunit;
using __n4a64a107f0cb32536e5bce6c;

namespace App.Tests
{
	[Collection("host")]
	public class VehicleTests
	{
		/// <summary>
		/// One VIN is shared by these tests, and they check afterwards that it is no longer stored.
		/// </summary>
		private const string Vin = "1SXAB12C3LS123456";

		/// <summary>Opens the activity as the settings and the home menu open theirs.</summary>
		private static string Open(AppDriver driver, Type activity)
		{
			driver.Run(() => StaticApplication.CurrentActivity.StartActivity(new Intent(StaticApplication.CurrentActivity, activity)));
			// Unlike the store screens' helper, this one returns the screen at once without
			// waiting.
			return driver.Screen();
		}

		internal static string OpenEditor(AppDriver driver) => Open(driver, typeof(WelmeBex.Mobile.Applications.Settings.VehicleEditorActivity));

		/// <summary>Waits until the condition, asked on the UI thread, holds.</summary>
		internal static bool Until(AppDriver driver, Func<bool> condition)
		{
			// The loop tries up to 40 times at 100 ms, about 4 s. The condition runs inside Run
			// because the engine is read on the UI thread.
			for (int i = 0; i < 40; i++)
			{
				bool done = false;
				driver.Run(() => done = condition());
				if (done)
					return true;
				driver.Wait(TimeSpan.FromMilliseconds(100));
			}
			return false;
		}

		/// <summary>The screen once it shows the text, or after a few seconds.</summary>
		private static string ScreenWith(AppDriver driver, string text)
		{
			string screen = driver.Screen();
			// The last screen is returned even if the text never appeared, so the caller's
			// Contains fails.
			for (int i = 0; i < 40 && !screen.Contains(text); i++)
				screen = driver.Wait(TimeSpan.FromMilliseconds(100));
			return screen;
		}

		[Fact]
		public void AnAddedVehicleChosenInTheEditorIsKeptAcrossStartsAndDeletedWithItsFolder()
		{
			// The same folder is used for all three starts, so the choice and the deletion must
			// survive restarts.
			string folder = StartTests.AcceptedDataFolder();
			string vehicleFolder = null;
			using (var driver = AppDriver.Start(typeof(AppBootstrap).Assembly, folder))
			{
				Assert.True(Until(driver, () => AppBootstrap.Engine.IsStarted));
				driver.Run(() => AppBootstrap.Engine.AddVehicle("Test car", Vin, VehicleIdSource.ByVin, out _, out _));
				Assert.Contains("( ) Test car", OpenEditor(driver));
				Assert.Contains("(x) Test car", driver.Tap("Test car"));
				Open(driver, typeof(WelmeBex.Mobile.Applications.Logs.LogsActivity));
				Assert.Contains(Strings.NoLogFilesForActiveVehicleText, ScreenWith(driver, Strings.NoLogFilesForActiveVehicleText));
			}

			using (var driver = AppDriver.Start(typeof(AppBootstrap).Assembly, folder))
			{
				Assert.True(Until(driver, () => AppBootstrap.Engine.GetCurrentVehicle() != null));
				// The folder path is taken before deletion, so its removal can be checked
				// afterwards.
				driver.Run(() => vehicleFolder = AppBootstrap.Engine.GetVehicleDirectory(AppBootstrap.Engine.GetCurrentVehicle()));
				Assert.Contains("(x) Test car", OpenEditor(driver));
				driver.Tap(Strings.DeleteText);
				string screen = driver.Tap(Strings.YesText);
				Assert.DoesNotContain("Test car", screen);
				// The folder may disappear only after the screen updates, hence the polling.
				Assert.True(Until(driver, () => !Directory.Exists(vehicleFolder)));
				StartTests.Check(driver, () => Assert.Null(AppBootstrap.Engine.GetCurrentVehicle()));
			}

			using (var driver = AppDriver.Start(typeof(AppBootstrap).Assembly, folder))
			{
				Assert.True(Until(driver, () => AppBootstrap.Engine.IsStarted));
				StartTests.Check(driver, () => Assert.False(DescriptorCatalog.IsVinStored(Vin)));
			}
		}

		[Fact]
		public void AnAddWithAnEmptyNameIsRefusedAndStoresNothing()
		{
			using var driver = AppDriver.Start(typeof(AppBootstrap).Assembly, StartTests.AcceptedDataFolder());
			Assert.True(Until(driver, () => AppBootstrap.Engine.IsStarted));
			Exception error = null;
			// The exception is captured inside Run, so it is recorded on the UI thread instead of
			// escaping the driver.
			driver.Run(() => error = Record.Exception(() => AppBootstrap.Engine.AddVehicle(" ", Vin, VehicleIdSource.ByVin, out _, out _)));
			Assert.IsType<ArgumentException>(error);
			StartTests.Check(driver, () => Assert.False(DescriptorCatalog.IsVinStored(Vin)));
		}

		[Fact]
		public void AVinOfAStoredBuildTakesItAndOneOfSeveralBuildsIsLeftToChoose()
		{
			using var driver = AppDriver.Start(typeof(AppBootstrap).Assembly, StartTests.AcceptedDataFolder());
			Assert.True(Until(driver, () => AppBootstrap.Engine.IsStarted));
			StartTests.Check(driver, () =>
			{
				var engine = AppBootstrap.Engine;
				var first = engine.AddVehicle("First", "2HGFA16508H000001", VehicleIdSource.ByVin, out _, out _);
				engine.TakeBuild(first, new Vehicle2("b", "b") { Make = "Make", Model = "One" });
				// With one build stored, the second VIN takes it without offering a choice.
				var second = engine.AddVehicle("Second", "2HGFA16518H000002", VehicleIdSource.ByVin, out bool several, out _);
				Assert.False(several);
				Assert.Equal("One", second.Model);
				engine.TakeBuild(second, new Vehicle2("b", "b") { Make = "Make", Model = "Two" });
				// After a second build is stored, the third VIN gets both to choose from and no
				// make is set.
				var third = engine.AddVehicle("Third", "2HGFA16528H000003", VehicleIdSource.ByVin, out several, out var builds);
				Assert.True(several);
				Assert.Equal(new[] { "Make One", "Make Two" }, builds.Select(b => b.GetDetails().GetDisplayName()).OrderBy(n => n));
				Assert.Null(third.Make);
				// The vehicles are cleared because the host persists across tests.
				foreach (var vehicle in new[] { first, second, third })
					engine.ClearVehicleData(vehicle);
			});
		}
	}
}
