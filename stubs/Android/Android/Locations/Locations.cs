// Stand-in for Android.Locations (Mono.Android): a location manager whose "gps" provider follows the simulated drive.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.OS;

namespace Android.Locations
{
	public class Location : Java.Lang.Object
	{
		public Location(string provider) { Provider = provider; }
		public string Provider { get; }
		public double Latitude { get; set; }
		public double Longitude { get; set; }
		public double Altitude { get; set; }
		public float Bearing { get; set; }
		public float Speed { get; set; }
		public float Accuracy { get; set; }
		public long Time { get; set; }
		/// <summary>
		/// Always true here, unlike Android, where each Has… is false until that value has been
		/// set.
		/// </summary>
		public bool HasSpeed => true;
		public bool HasBearing => true;
		public bool HasAltitude => true;
		public bool HasAccuracy => true;
		public float DistanceTo(Location dest)
		{
			double r = 6371000, dLat = (dest.Latitude - Latitude) * Math.PI / 180, dLon = (dest.Longitude - Longitude) * Math.PI / 180;
			double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(Latitude * Math.PI / 180) * Math.Cos(dest.Latitude * Math.PI / 180) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
			return (float)(2 * r * Math.Asin(Math.Sqrt(a)));
		}
	}

	public interface ILocationListener : Android.Runtime.IJavaObject
	{
		void OnLocationChanged(Location location);
		void OnProviderDisabled(string provider);
		void OnProviderEnabled(string provider);
		void OnStatusChanged(string provider, Availability status, Bundle extras);
	}

	public enum Availability { OutOfService = 0, TemporarilyUnavailable = 1, Available = 2 }
	public enum Accuracy { NoRequirement = 0, Fine = 1, Coarse = 2, Low = 1, Medium = 2, High = 3 }
	public enum Power { NoRequirement = 0, Low = 1, Medium = 2, High = 3 }

	public class Criteria : Java.Lang.Object
	{
		public Accuracy Accuracy { get; set; }
		public bool AltitudeRequired { get; set; }
		public bool BearingRequired { get; set; }
		public bool SpeedRequired { get; set; }
		public bool CostAllowed { get; set; }
		public Power PowerRequirement { get; set; }
	}

	public class LocationManager : Java.Lang.Object
	{
		public const string GpsProvider = "gps", NetworkProvider = "network", PassiveProvider = "passive", FusedProvider = "fused";
		internal static readonly LocationManager Instance = new LocationManager();
		readonly Dictionary<ILocationListener, Timer> listeners = new Dictionary<ILocationListener, Timer>();

		public IList<string> AllProviders => new[] { GpsProvider, PassiveProvider };
		public string GetBestProvider(Criteria criteria, bool enabledOnly) => GpsProvider;
		public bool IsProviderEnabled(string provider) => provider == GpsProvider || provider == PassiveProvider;
		public Location GetLastKnownLocation(string provider) => Android.Host.SimulatedDrive.Location(provider);

		public void RequestLocationUpdates(string provider, long minTimeMs, float minDistanceM, ILocationListener listener)
		{
			RemoveUpdates(listener);
			// minDistanceM is ignored and updates come at least 200 ms apart; Android also filters
			// updates by distance.
			long period = Math.Max(200, minTimeMs);
			lock (listeners)
				listeners[listener] = new Timer(_ => Looper.MainLooper.Enqueue(() => listener.OnLocationChanged(Android.Host.SimulatedDrive.Location(provider)), 0), null, 0, period);
		}

		public void RemoveUpdates(ILocationListener listener)
		{
			lock (listeners)
				if (listeners.Remove(listener, out var timer)) timer.Dispose();
		}
	}
}
