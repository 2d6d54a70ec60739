using System;
using System.Collections.Generic;
using System.Net;
using App.Sampling;
using Com.Ftdi.J2xx;
using ConnectionTypes;
using Core;
using Physics;
using Xunit;

namespace App.Tests
{
	public class LibraryPartsTests
	{
		[Fact]
		public void An_eeprom_keeps_each_field_it_is_written_apart_from_the_others()
		{
			// Each field gets a value no other field shares, so a field stored over another's
			// would show in the asserts below. The second instance checks that nothing is shared
			// between instances.
			var written = new FT_EEPROM_X_Series { CBus0 = -128, ADSlowSlew = true, ADeviceTypeValue = 0x1234 };
			var other = new FT_EEPROM_X_Series { CBus0 = 5 };

			Assert.Equal(-128, written.CBus0);
			Assert.True(written.ADSlowSlew);
			Assert.False(written.ACSlowSlew);
			Assert.Equal(0x1234, written.ADeviceTypeValue);
			Assert.Equal(5, other.CBus0);
			Assert.Equal(0, other.ADeviceTypeValue);
		}

		[Fact]
		public void The_fuel_rate_comes_from_the_air_flow_or_from_the_manifold_pressure_read_from_the_car()
		{
			var simulator = new Adapter.Simulator();
			var context = new __n42628d1218bfd5b6c3630f97();
			DeviceConnection connection = context.GetConnection();
			var recorder = new Recorder();
			var tracker = new FuelRateTracker(recorder, context);
			try
			{
				connection.SetConnectionMode(ConnectionMode.Wifi);
				connection.ConnectWithProtocol(new IpEndpoint(IPAddress.Loopback, simulator.Start()), ObdProtocol.Auto, false, null, null, false, null);
				var values = new Dictionary<int, double>();
				// Each value is read once and the same dictionary is recorded twice, so any change
				// in rate comes from the calculation and not from the car.
				foreach (int pid in new[] { 0x0B, 0x0C, 0x0F, 0x10 })
					values[pid] = connection.Session.Read(ParameterTable.Find(PID.Standard, pid, 0), Core.UnitSystem.Primary).Values[0].Value;
				DateTime start = DateTime.UtcNow;

				recorder.Record(values, start);
				// This is grams of air per second to litres of fuel per hour. At 10 g/s it gives
				// 36000 / 10951.5 ≈ 3.287 L/h.
				double byAirFlow = values[0x10] * 3600 / (14.7 * 745);
				Assert.Equal(byAirFlow, tracker.Rate, 6);

				tracker.SelectCalculation(PidKind.IntakeManifoldPressure);
				recorder.Record(values, start.AddHours(0.5));
				// This uses the ideal gas law. Pressure times the volume drawn per second (rpm /
				// 120), over R·T in kelvin, gives moles; 28.97 g/mol turns that into g/s. At 100
				// kPa, 1200 rpm and 0 °C it comes to 1300 / 2270.97 × 28.97 ≈ 16.58 g/s.
				double airFlow = values[0x0B] * 2 * 0.65 * values[0x0C] / 120 / (8.314 * (values[0x0F] + 273.15)) * 28.97;
				Assert.Equal(airFlow * 3600 / (14.7 * 745), tracker.Rate, 6);
				// The half hour is counted at the rate in force at its start, which is the
				// air-flow one and not the one selected before the second record. So the total is
				// rate × 0.5 h.
				Assert.Equal(byAirFlow / 2, tracker.Total, 6);
			}
			finally
			{
				// The connection is closed before the simulator it talks to is stopped.
				connection.Disconnect();
				simulator.Stop();
			}
		}
	}
}
