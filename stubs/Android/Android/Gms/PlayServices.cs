// Stand-in for Google Play services (Xamarin.GooglePlayServices.*): availability, fused location following the simulated drive, map model types.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;

namespace Android.Gms.Common
{
	public static class ConnectionResult
	{
		public const int Success = 0, ServiceMissing = 1, ServiceDisabled = 3, ServiceInvalid = 9;
	}

	public class GoogleApiAvailability : Java.Lang.Object
	{
		public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();
		public int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.Success;
		public bool IsUserResolvableError(int errorCode) => false;
		public string GetErrorString(int errorCode) => errorCode == ConnectionResult.Success ? "SUCCESS" : "SERVICE_MISSING";
	}
}

namespace Android.Gms.Common.Apis
{
	public class ApiException : Java.Lang.Exception
	{
		public ApiException(string message) : base(message) { }
		public int StatusCode => 0;
	}
}

namespace Android.Gms.Location
{
	public static class LocationServices
	{
		public static FusedLocationProviderClient GetFusedLocationProviderClient(Context context) => new FusedLocationProviderClient();
	}

	public class LocationRequest : Java.Lang.Object
	{
		public const int PriorityHighAccuracy = 100, PriorityBalancedPowerAccuracy = 102, PriorityLowPower = 104;
		public static LocationRequest Create() => new LocationRequest();
		public int Priority { get; private set; } = PriorityBalancedPowerAccuracy;
		public long Interval { get; private set; } = 3600000;
		public LocationRequest SetPriority(int priority) { Priority = priority; return this; }
		public LocationRequest SetInterval(long millis) { Interval = millis; return this; }
		public LocationRequest SetFastestInterval(long millis) => this;
	}

	public abstract class LocationCallback : Java.Lang.Object
	{
		public virtual void OnLocationResult(LocationResult result) { }
		public virtual void OnLocationAvailability(LocationAvailability locationAvailability) { }
	}

	public class LocationResult : Java.Lang.Object
	{
		internal LocationResult(Android.Locations.Location location) { Locations = new List<Android.Locations.Location> { location }; LastLocation = location; }
		public IList<Android.Locations.Location> Locations { get; }
		public Android.Locations.Location LastLocation { get; }
	}

	public class LocationAvailability : Java.Lang.Object
	{
		public bool IsLocationAvailable => true;
	}

	public class FusedLocationProviderClient : Java.Lang.Object
	{
		static readonly Dictionary<LocationCallback, Timer> callbacks = new Dictionary<LocationCallback, Timer>();

		public Task<Android.Locations.Location> GetLastLocationAsync() => Task.FromResult(Android.Host.SimulatedDrive.Location("fused"));

		public Task RequestLocationUpdatesAsync(LocationRequest request, LocationCallback callback) => RequestLocationUpdates(request, callback, null);

		public Task RequestLocationUpdates(LocationRequest request, LocationCallback callback, Looper looper)
		{
			RemoveLocationUpdates(callback);
			long period = Math.Max(200, request.Interval);
			lock (callbacks)
				callbacks[callback] = new Timer(_ => Looper.MainLooper.Enqueue(() => callback.OnLocationResult(new LocationResult(Android.Host.SimulatedDrive.Location("fused"))), 0), null, 0, period);
			return Task.CompletedTask;
		}

		public Task RemoveLocationUpdates(LocationCallback callback)
		{
			lock (callbacks) if (callbacks.Remove(callback, out var t)) t.Dispose();
			return Task.CompletedTask;
		}

		public Task RemoveLocationUpdatesAsync(LocationCallback callback) => RemoveLocationUpdates(callback);
	}
}

namespace Android.Gms.Maps.Model
{
	public class LatLng : Java.Lang.Object
	{
		public LatLng(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
		public double Latitude { get; }
		public double Longitude { get; }
	}

	public class Polyline : Java.Lang.Object
	{
		public IList<LatLng> Points { get; set; } = new List<LatLng>();
		public void Remove() { }
	}
}
