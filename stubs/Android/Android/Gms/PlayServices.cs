// Stand-in for Google Play services (Xamarin.GooglePlayServices.*): availability, fused location following the simulated drive, map model types, and the map (kept polylines, markers and camera, told as text).
using System;
using System.Collections.Generic;
using System.Linq;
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
		/// <summary>
		/// Always Success here, whatever the device; Play services reports the actual state.
		/// </summary>
		public int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.Success;
		public bool IsUserResolvableError(int errorCode) => false;
		/// <summary>
		/// Any code other than Success gives SERVICE_MISSING here, unlike Play services, which
		/// names each code.
		/// </summary>
		public string GetErrorString(int errorCode) => errorCode == ConnectionResult.Success ? "SUCCESS" : "SERVICE_MISSING";
	}
}

namespace Android.Gms.Common.Apis
{
	public class ApiException : Java.Lang.Exception
	{
		public ApiException(string message) : base(message) { }
		/// <summary>
		/// Always 0 here, unlike Play services, where it carries the failure's status.
		/// </summary>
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
		/// <summary>
		/// The fastest interval is ignored here.
		/// </summary>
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

		/// <summary>
		/// The looper is ignored here: results always go to the main looper. Play services uses the
		/// looper it is given.
		/// </summary>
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
		internal Maps.GoogleMap Map { get; set; }
		public IList<LatLng> Points { get; set; } = new List<LatLng>();
		public int Color { get; set; }
		public float Width { get; set; }
		public void Remove() => Map?.Polylines.Remove(this);
	}

	public class PolylineOptions : Java.Lang.Object
	{
		internal readonly List<LatLng> points = new List<LatLng>();
		internal int color = unchecked((int)0xFF000000);
		internal float width = 10f;
		public PolylineOptions Add(params LatLng[] values) { points.AddRange(values); return this; }
		public PolylineOptions InvokeColor(int value) { color = value; return this; }
		public PolylineOptions InvokeWidth(float value) { width = value; return this; }
	}

	public class Marker : Java.Lang.Object
	{
		internal Maps.GoogleMap Map { get; set; }
		public LatLng Position { get; set; }
		public string Title { get; set; }
		public void Remove() => Map?.Markers.Remove(this);
	}

	public class MarkerOptions : Java.Lang.Object
	{
		internal LatLng position;
		internal string title;
		public MarkerOptions SetPosition(LatLng value) { position = value; return this; }
		public MarkerOptions SetTitle(string value) { title = value; return this; }
	}
}

namespace Android.Gms.Maps
{
	using Android.Gms.Maps.Model;

	public interface IOnMapReadyCallback
	{
		void OnMapReady(GoogleMap googleMap);
	}

	public class CameraUpdate : Java.Lang.Object
	{
		internal LatLng Target { get; set; }
		internal float? Zoom { get; set; }
	}

	public static class CameraUpdateFactory
	{
		public static CameraUpdate NewLatLng(LatLng target) => new CameraUpdate { Target = target };
		public static CameraUpdate NewLatLngZoom(LatLng target, float zoom) => new CameraUpdate { Target = target, Zoom = zoom };
	}

	public class UiSettings : Java.Lang.Object
	{
		public bool CompassEnabled { get; set; }
		public bool ZoomControlsEnabled { get; set; }
		public bool MyLocationButtonEnabled { get; set; }
	}

	/// <summary>The map: keeps the polylines, markers and camera it is given, and tells them as text.</summary>
	public class GoogleMap : Java.Lang.Object
	{
		public const int MapTypeNormal = 1;
		public const int MapTypeSatellite = 2;
		public readonly List<Polyline> Polylines = new List<Polyline>();
		public readonly List<Marker> Markers = new List<Marker>();
		public UiSettings UiSettings { get; } = new UiSettings();
		public bool MyLocationEnabled { get; set; }
		public int MapType { get; set; } = MapTypeNormal;
		public LatLng CameraTarget { get; private set; }
		public float CameraZoom { get; private set; }

		public Polyline AddPolyline(PolylineOptions options)
		{
			var line = new Polyline { Map = this, Points = new List<LatLng>(options.points), Color = options.color, Width = options.width };
			Polylines.Add(line);
			return line;
		}

		public Marker AddMarker(MarkerOptions options)
		{
			var marker = new Marker { Map = this, Position = options.position, Title = options.title };
			Markers.Add(marker);
			return marker;
		}

		public void MoveCamera(CameraUpdate update)
		{
			CameraTarget = update.Target ?? CameraTarget;
			CameraZoom = update.Zoom ?? CameraZoom;
		}

		/// <summary>
		/// Moves at once here, with no animation.
		/// </summary>
		public void AnimateCamera(CameraUpdate update) => MoveCamera(update);

		public void Clear()
		{
			Polylines.Clear();
			Markers.Clear();
		}

		static string Point(LatLng p) => p == null ? "-" : $"({p.Latitude:0.00000}, {p.Longitude:0.00000})";

		/// <summary>What the map shows: each polyline's point count, first and last point and colour, the markers, the camera.</summary>
		public override string ToString()
		{
			var lines = new List<string> { $"map ({(MapType == MapTypeSatellite ? "satellite" : "normal")}): {Polylines.Count} polyline(s), {Polylines.Sum(l => l.Points.Count)} point(s)" };
			foreach (var l in Polylines.Where(l => l.Points.Count > 0).GroupBy(l => l.Color))
				lines.Add($"  #{(uint)l.Key:X8}: {l.Count()} line(s), first {Point(l.First().Points[0])}, last {Point(l.Last().Points[l.Last().Points.Count - 1])}");
			foreach (var m in Markers)
				lines.Add($"  marker {m.Title} {Point(m.Position)}");
			lines.Add($"  camera {Point(CameraTarget)} zoom {CameraZoom:0}");
			return string.Join(System.Environment.NewLine, lines);
		}
	}

	/// <summary>The view that holds a map; the map is handed out when asked for.</summary>
	public class MapView : Android.Views.View
	{
		public MapView(Context context) : base(context) { }
		public MapView(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) { }
		public GoogleMap Map { get; } = new GoogleMap();
		public void OnCreate(Bundle savedInstanceState) { }
		public void OnResume() { }
		public void OnPause() { }
		public void OnDestroy() { }
		public void GetMapAsync(IOnMapReadyCallback callback) => new Handler(Looper.MainLooper).Post(() => callback.OnMapReady(Map));
	}
}
