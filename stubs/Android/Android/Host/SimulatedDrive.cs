// Part of the Android stand-in: a small simulated drive (a loop around a start point at varying speed) that location and motion sensors read.
using System;
using System.Diagnostics;

namespace Android.Host
{
	static class SimulatedDrive
	{
		public const double StartLatitude = 47.3769, StartLongitude = 8.5417, Radius = 400, Altitude = 410;
		const double MeanSpeed = 12, SpeedSwing = 8, Period = 60;
		static readonly Stopwatch clock = Stopwatch.StartNew();

		public static double Seconds => clock.Elapsed.TotalSeconds;
		public static double Speed(double t) => MeanSpeed + SpeedSwing * Math.Sin(2 * Math.PI * t / Period);
		public static double Acceleration(double t) => SpeedSwing * 2 * Math.PI / Period * Math.Cos(2 * Math.PI * t / Period);
		public static double Distance(double t) => MeanSpeed * t + SpeedSwing * Period / (2 * Math.PI) * (1 - Math.Cos(2 * Math.PI * t / Period));
		static double Angle(double t) => Distance(t) / Radius;

		public static (double lat, double lon, double bearing, double speed) Position(double t)
		{
			double a = Angle(t);
			double north = Radius * Math.Sin(a), east = Radius * (1 - Math.Cos(a));
			double lat = StartLatitude + north / 111320.0;
			double lon = StartLongitude + east / (111320.0 * Math.Cos(StartLatitude * Math.PI / 180));
			double bearing = (a * 180 / Math.PI) % 360;
			return (lat, lon, bearing, Speed(t));
		}

		public static Android.Locations.Location Location(string provider)
		{
			double t = Seconds;
			var (lat, lon, bearing, speed) = Position(t);
			return new Android.Locations.Location(provider)
			{
				Latitude = lat, Longitude = lon, Bearing = (float)bearing, Speed = (float)speed, Altitude = Altitude, Accuracy = 5,
				Time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()
			};
		}

		public static float[] Reading(Android.Hardware.SensorType type)
		{
			double t = Seconds, v = Speed(t), yaw = Angle(t);
			switch (type)
			{
				case Android.Hardware.SensorType.Accelerometer:
				case Android.Hardware.SensorType.LinearAcceleration:
					double g = type == Android.Hardware.SensorType.Accelerometer ? 9.81 : 0;
					return new[] { (float)(v * v / Radius), (float)Acceleration(t), (float)g };
				case Android.Hardware.SensorType.Gyroscope: return new[] { 0f, 0f, (float)(v / Radius) };
				case Android.Hardware.SensorType.MagneticField: return new[] { (float)(22 * Math.Sin(-yaw)), (float)(22 * Math.Cos(-yaw)), -40f };
				case Android.Hardware.SensorType.Orientation: return new[] { (float)(yaw * 180 / Math.PI % 360), 0f, 0f };
				case Android.Hardware.SensorType.RotationVector: return new[] { 0f, 0f, (float)Math.Sin(-yaw / 2), (float)Math.Cos(-yaw / 2) };
				default: return new[] { 0f, 0f, 0f };
			}
		}
	}
}
