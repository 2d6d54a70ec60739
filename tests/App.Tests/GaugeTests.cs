using System;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using Android.Host;
using Dialogs;
using Gauges;
using Xunit;

namespace App.Tests
{
	[Collection("host")]
	public class GaugeTests
	{
		/// <summary>A digital gauge whose colour the test can read.</summary>
		private class Probe : dgv
		{
			internal Probe(DigitalGaugeModel model) : base(new ContextHolder(Xamarin.Essentials.Platform.CurrentActivity), model, null)
			{
			}

			internal Color? Colour => GetBackgroundColor();
		}

		private static ThresholdRule Rule(ComparisonOperator comparison, double value, ComparisonOperator limitComparison, double limit, Color colour) =>
			new ThresholdRule { Comparison = comparison, Value = value, LimitComparison = limitComparison, Limit = limit, Highlight = colour };

		/// <summary>The engine speed the dial shows once it lies in the range, or null when it does not come.</summary>
		private static int? ShownRpm(AppDriver driver, int min, int max)
		{
			string screen = driver.Screen();
			// The screen shown now is read first, then up to 39 more reads 250 ms apart, about 10
			// s in all.
			for (int i = 0; i < 40; i++, screen = driver.Wait(TimeSpan.FromMilliseconds(250)))
			{
				Match shown = Regex.Match(screen, @"rpm (\d+)\b");
				// A value outside the range may be one still shown from before, so the loop waits
				// on.
				if (shown.Success && int.Parse(shown.Groups[1].Value) is int rpm && rpm >= min && rpm <= max)
					return rpm;
			}
			return null;
		}

		[Fact]
		public void TheRpmDialFollowsTheSimulatorsValueInItsUnit()
		{
			using var simulator = new Adapter.Simulator();
			int port = simulator.Start();
			using var driver = AppDriver.Start(typeof(AppBootstrap).Assembly, StartTests.AcceptedDataFolder(StartTests.Wifi(port)));
			StartTests.Connect(driver);
			driver.Tap("Dashboard");
			// The car idles first (780 to 1050 rpm), then drives in town (1350 rpm and more).
			Assert.NotNull(ShownRpm(driver, 700, 1100));

			simulator.Car.Advance(60);
			Assert.NotNull(ShownRpm(driver, 1300, 7000));
		}

		[Fact]
		public void AThresholdRulesComparisonPicksTheColour()
		{
			using var driver = AppDriver.Start(typeof(AppBootstrap).Assembly, StartTests.AcceptedDataFolder());
			var model = new DigitalGaugeModel();
			model.Style.Rules.Rules.Add(Rule(ComparisonOperator.GreaterThan, 4000, ComparisonOperator.Always, 0, Color.Red));
			model.Style.Rules.Rules.Add(Rule(ComparisonOperator.LessThan, 1000, ComparisonOperator.Always, 0, Color.Blue));
			model.Style.Rules.Rules.Add(Rule(ComparisonOperator.GreaterThan, 1000, ComparisonOperator.LessThan, 4000, Color.Green));
			Color? ColourAt(Probe probe, double value)
			{
				probe.Value = value;
				probe.ResetValue();
				return probe.Colour;
			}
			StartTests.Check(driver, () =>
			{
				var probe = new Probe(model);
				Assert.Equal(Color.Red, ColourAt(probe, 5000));
				Assert.Equal(Color.Blue, ColourAt(probe, 500));
				Assert.Equal(Color.Green, ColourAt(probe, 2000));
				// At exactly 1000 no rule holds: neither greater than 1000 nor less than 1000, so
				// no colour.
				Assert.Null(ColourAt(probe, 1000));
			});
		}

		[Fact]
		public void ASavedDashboardReadsBackEqual()
		{
			// A folder of its own for each run, so earlier runs leave nothing to compare against.
			string folder = Path.Combine(Path.GetTempPath(), "gauges-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			Dashboard dashboard = Dashboard.CreateDefault();
			((GaugeModel)dashboard.Gauges[1].Model).LabelFactor = ValueFormat.Times1000;
			((GaugeModel)dashboard.Gauges[1].Model).Style.Bands.ColorStops.Add(new ColorStop { Position = 120, Spread = 255, Tint = Color.Red });
			((GraphGaugeModel)dashboard.Gauges[3].Model).DrawMode = GraphDrawMode.Bars;
			dashboard.Gauges[2].Model.DecimalPlaces = 1;
			dashboard.Gauges[2].Model.NumberFormat = "F1";
			string first = Path.Combine(folder, "first.xml"), second = Path.Combine(folder, "second.xml");
			dashboard.Save(first);

			// Reading the first file back and saving it again must give the same text, so every
			// changed setting survives the round trip.
			Dashboard.Load(first).Save(second);

			Assert.Equal(File.ReadAllText(first), File.ReadAllText(second));
			// The number format is among what the files must keep.
			Assert.Contains("F1", File.ReadAllText(second));
		}
	}
}
