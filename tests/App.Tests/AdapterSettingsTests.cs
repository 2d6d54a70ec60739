using System;
using Android.Host;
using Dialogs;
using Xunit;

namespace App.Tests
{
	[Collection("host")]
	public class AdapterSettingsTests
	{
		[Fact]
		public void ASettingChangedOnTheAdapterScreenIsWrittenToTheAdapterWhichIsThenReset()
		{
			using var simulator = new Adapter.Simulator();
			int port = simulator.Start();
			using var driver = AppDriver.Start(typeof(AppBootstrap).Assembly, StartTests.AcceptedDataFolder(StartTests.Wifi(port)));
			StartTests.Connect(driver);
			driver.Tap("Settings");
			driver.Tap("Preferences");
			Assert.Contains("[ ] Pairing prevention", driver.Tap("Adapter"));

			driver.Tap("Pairing prevention");
			driver.Back();
			Assert.Equal("1", simulator.Settings.Process("STBTPP"));
			for (int i = 0; i < 20 && driver.Run(() => AppBootstrap.Database.IsConnected()); i++)
				driver.Wait(TimeSpan.FromMilliseconds(250));
			Assert.False(driver.Run(() => AppBootstrap.Database.IsConnected()));
		}
	}
}
