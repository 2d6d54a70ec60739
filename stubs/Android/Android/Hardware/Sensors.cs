// Stand-in for Android.Hardware sensors and USB (Mono.Android): motion sensors whose readings follow the simulated drive; the USB host's one attached device.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.OS;

namespace Android.Hardware
{
	public enum SensorType { Accelerometer = 1, MagneticField = 2, Orientation = 3, Gyroscope = 4, Gravity = 9, LinearAcceleration = 10, RotationVector = 11 }
	public enum SensorDelay { Fastest = 0, Game = 1, Ui = 2, Normal = 3 }
	public enum SensorStatus { Unreliable = 0, AccuracyLow = 1, AccuracyMedium = 2, AccuracyHigh = 3 }
	public enum Axis { X = 1, Y = 2, Z = 3, MinusX = 129, MinusY = 130, MinusZ = 131 }

	public class Sensor : Java.Lang.Object
	{
		internal Sensor(SensorType type) { Type = type; }
		public SensorType Type { get; }
		public string Name => "Simulated " + Type;
	}

	public class SensorEvent : Java.Lang.Object
	{
		internal SensorEvent(Sensor sensor, float[] values) { Sensor = sensor; Values = values; Timestamp = System.Environment.TickCount64 * 1000000L; }
		public Sensor Sensor { get; }
		public IList<float> Values { get; }
		public long Timestamp { get; }
		public SensorStatus Accuracy => SensorStatus.AccuracyHigh;
	}

	public interface ISensorEventListener : Android.Runtime.IJavaObject
	{
		void OnAccuracyChanged(Sensor sensor, SensorStatus accuracy);
		void OnSensorChanged(SensorEvent e);
	}

	public class SensorManager : Java.Lang.Object
	{
		public const float GravityEarth = 9.80665f;
		internal static readonly SensorManager Instance = new SensorManager();
		readonly Dictionary<(ISensorEventListener, SensorType), Timer> registered = new Dictionary<(ISensorEventListener, SensorType), Timer>();

		/// <summary>
		/// Every defined type gives a sensor here; Android gives null where the device has none.
		/// </summary>
		public Sensor GetDefaultSensor(SensorType type) => Enum.IsDefined(typeof(SensorType), type) ? new Sensor(type) : null;

		public bool RegisterListener(ISensorEventListener listener, Sensor sensor, SensorDelay delay)
		{
			if (sensor == null) return false;
			// Android's nominal periods are 0, 20, about 66.7 and 200 ms. Only the 200 ms for
			// Normal is the same here.
			int period = delay switch { SensorDelay.Fastest => 20, SensorDelay.Game => 50, SensorDelay.Ui => 100, _ => 200 };
			lock (registered)
			{
				if (registered.ContainsKey((listener, sensor.Type))) return true;
				registered[(listener, sensor.Type)] = new Timer(_ => Looper.MainLooper.Enqueue(() =>
				{
					lock (registered) if (!registered.ContainsKey((listener, sensor.Type))) return;
					listener.OnSensorChanged(new SensorEvent(sensor, Android.Host.SimulatedDrive.Reading(sensor.Type)));
				}, 0), null, period, period);
			}
			return true;
		}

		public void UnregisterListener(ISensorEventListener listener, Sensor sensor)
		{
			if (sensor == null) return;
			lock (registered) if (registered.Remove((listener, sensor.Type), out var t)) t.Dispose();
		}

		public void UnregisterListener(ISensorEventListener listener)
		{
			lock (registered)
				foreach (var key in new List<(ISensorEventListener, SensorType)>(registered.Keys))
					if (key.Item1 == listener && registered.Remove(key, out var t)) t.Dispose();
		}

		public static void GetRotationMatrixFromVector(float[] r, float[] rotationVector)
		{
			float x = rotationVector[0], y = rotationVector[1], z = rotationVector[2];
			float w = rotationVector.Length > 3 ? rotationVector[3] : (float)Math.Sqrt(Math.Max(0, 1 - x * x - y * y - z * z));
			float[] m = {
				1 - 2 * y * y - 2 * z * z, 2 * x * y - 2 * z * w, 2 * x * z + 2 * y * w,
				2 * x * y + 2 * z * w, 1 - 2 * x * x - 2 * z * z, 2 * y * z - 2 * x * w,
				2 * x * z - 2 * y * w, 2 * y * z + 2 * x * w, 1 - 2 * x * x - 2 * y * y };
			if (r.Length == 9) Array.Copy(m, r, 9);
			else { Array.Clear(r, 0, r.Length); for (int i = 0; i < 3; i++) for (int j = 0; j < 3; j++) r[i * 4 + j] = m[i * 3 + j]; r[15] = 1; }
		}

		public static float[] GetOrientation(float[] r, float[] values)
		{
			int w = r.Length == 16 ? 4 : 3;
			values[0] = (float)Math.Atan2(r[1], r[w + 1]);
			values[1] = (float)Math.Asin(-r[2 * w + 1]);
			values[2] = (float)Math.Atan2(-r[2 * w], r[2 * w + 2]);
			return values;
		}

		public static bool RemapCoordinateSystem(float[] inR, Axis x, Axis y, float[] outR)
		{
			if (x == Axis.X && y == Axis.Y) { Array.Copy(inR, outR, inR.Length); return true; }
			int w = inR.Length == 16 ? 4 : 3;
			int xi = ((int)x & 3) - 1, yi = ((int)y & 3) - 1, zi = 3 - xi - yi;
			if (xi == yi) return false;
			float sx = ((int)x & 0x80) != 0 ? -1 : 1, sy = ((int)y & 0x80) != 0 ? -1 : 1;
			float sz = ((xi + 1) % 3 == yi ? 1 : -1) * sx * sy;
			for (int row = 0; row < 3; row++)
			{
				outR[row * w + 0] = sx * inR[row * w + xi];
				outR[row * w + 1] = sy * inR[row * w + yi];
				outR[row * w + 2] = sz * inR[row * w + zi];
			}
			return true;
		}
	}
}

namespace Android.Hardware.Usb
{
	// One attached device, the simulated adapter's FTDI USB serial chip (Com.Ftdi.J2xx's stand-in
	// links it to the simulator); a test or try detaches it by setting OBD_USB_DETACHED.
	public class UsbManager : Java.Lang.Object
	{
		internal static readonly UsbDevice Simulator = new UsbDevice(0x0403, 0x6015, "/dev/bus/usb/001/002", "OBDII USB", "OBD00001");

		public IDictionary<string, UsbDevice> DeviceList => System.Environment.GetEnvironmentVariable("OBD_USB_DETACHED") != null
			? new Dictionary<string, UsbDevice>()
			: new Dictionary<string, UsbDevice> { [Simulator.DeviceName] = Simulator };
		/// <summary>
		/// Always false here, so permission is never reported as granted.
		/// </summary>
		public bool HasPermission(UsbDevice device) => false;
	}

	public class UsbDevice : Java.Lang.Object
	{
		internal UsbDevice(int vendorId, int productId, string deviceName, string productName, string serialNumber)
		{
			VendorId = vendorId; ProductId = productId; DeviceName = deviceName; ProductName = productName; SerialNumber = serialNumber;
		}

		public int VendorId { get; }
		public int ProductId { get; }
		public string DeviceName { get; }
		public string ProductName { get; }
		public string SerialNumber { get; }
	}
}
