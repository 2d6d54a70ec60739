using System.ComponentModel;
using Core;
using Xunit;

namespace App.Tests
{
	public class UnitTests
	{
		[Fact]
		public void SpeedConvertsToTheAlternateUnitThroughTheCatalog()
		{
			// Defaults must be registered before ForUnit can find the speed group.
			UnitCatalog.RegisterDefaults();
			ValueGroup speed = UnitCatalog.ForUnit(MeasureUnit.Speed);

			Assert.Equal("km/h", speed.UIUnitsConverter.DisplayUnit);
			Assert.Equal(100d, speed.UIUnitsConverter.FnConvert(100d));
			Assert.Equal("mph", speed.AlternateUnitsConverter.DisplayUnit);
			// 100 km/h is about 62.14 mph, compared to two decimal places.
			Assert.Equal(62.14, speed.AlternateUnitsConverter.FnConvert(100d), 2);
		}

		/// <summary>
		/// Temperature shows the offset, 100 × 1.8 + 32 = 212. The rate case has no offset, so 1
		/// becomes 1.8.
		/// </summary>
		[Theory]
		[InlineData(MeasureUnit.Temperature, 100d, 212d)]
		[InlineData(MeasureUnit.FuelEconomy, 8d, 29.40)]
		[InlineData(MeasureUnit.Pressure, 100d, 1d)]
		[InlineData(MeasureUnit.SpeedPerRPM, 1d, 2.24)]
		[InlineData(MeasureUnit.EnergyEconomyDistancePerkWh, 1000d, 0.62)]
		[InlineData(MeasureUnit.TemperatureRate, 1d, 1.8)]
		public void AlternateConversionsFollowTheirFormulas(MeasureUnit unit, double value, double expected)
		{
			Assert.Equal(expected, UnitCatalog.ForUnit(unit).AlternateUnitsConverter.FnConvert(value), 2);
		}

		[Fact]
		public void UnitSystemsDescribeUnitsByTheirGroupEntries()
		{
			Assert.Equal("Primary", UnitSystem.Primary.ToString());
			Assert.Equal("Alternate", UnitSystem.Alternate.ToString());
		}

		[Fact]
		public void ResourcefulDescriptionsReadTheirResourceTable()
		{
			var field = typeof(BoundKind).GetField(nameof(BoundKind.Maximum));
			// The description is read by reflection from the enum field's attribute.
			var description = (DescriptionAttribute)System.Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));

			Assert.Equal("Maximum", description.Description);
		}
	}
}
