using System;
using Android.Host;
using Dialogs;
using Xunit;

namespace App.Tests
{
	[Collection("host")]
	public class SettingsTests
	{
		[Fact]
		public void ThePortSetOnTheSettingsScreenIsTheOneTheNextConnectionUses()
		{
			using var first = new Adapter.Simulator();
			using var second = new Adapter.Simulator();
			int firstPort = first.Start(), secondPort = second.Start();
			using var driver = AppDriver.Start(typeof(AppBootstrap).Assembly, StartTests.AcceptedDataFolder(StartTests.Wifi(firstPort)));
			StartTests.Connect(driver);

			Assert.Contains("Wi-Fi port: " + firstPort, driver.Tap("Settings"));
			driver.Tap("Wi-Fi port");
			driver.Type("@edit", secondPort.ToString());
			driver.Tap("OK");
			driver.Tap("Wi-Fi address");
			driver.Type("@edit", "127.0.0.1");
			driver.Tap("OK");
			driver.Back();
			driver.Menu("Disconnect");
			first.Stop();
			driver.Wait(TimeSpan.FromMilliseconds(500));

			// Only the second adapter is listening: the connection reaches it through the port set.
			StartTests.Connect(driver);
			Assert.Contains("Disconnect", driver.Menu());
		}
	}
}
