using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using ErrorEventArgs = Reporting.ErrorEventArgs;

namespace Mapping
{
    /// <summary>The kinds of map the workspace offers.</summary>
    internal static class MapCatalog
    {
        internal static void RegisterDefaults()
        {
        }
    }
}

namespace Trips
{
    /// <summary>The figures a trip is summed up by.</summary>
    internal static class TripCatalog
    {
        internal static void RegisterDefaults()
        {
        }
    }

    /// <summary>Statistics of the values read, for export.</summary>
    internal class DataExporter
    {
        internal DataExporter(ConnectionTypes.__n42628d1218bfd5b6c3630f97 context, Sensors.SessionManager session)
        {
        }
    }
}

namespace TripTracking
{
    /// <summary>How long a stop may last for the trip to go on after it.</summary>
    internal enum ContinuationTime
    {
        None = 0,
        OneMinute = 1,
        FiveMinutes = 5,
        FifteenMinutes = 15,
        ThirtyMinutes = 30,
        OneHour = 60
    }

    /// <summary>Follows the trips the vehicle makes.</summary>
    internal static class TripMonitor
    {
        private static ContinuationTime continuationTime;
        private static string databaseDirectory;
        private static EventHandler<ErrorEventArgs> failureHandlers;

        internal static void Initialize(ConnectionTypes.__n42628d1218bfd5b6c3630f97 context, Sensors.SessionManager session, ConnectionTypes.DistanceFormatter sync, Location2.LocationSettings tracker, Dialogs.VehicleCache engine)
        {
        }

        internal static void SetContinuationTime(ContinuationTime value) => continuationTime = value;

        internal static void SetDatabaseDirectory(string value) => databaseDirectory = value;

        internal static void AddFailureHandler(EventHandler<ErrorEventArgs> handler) => failureHandlers += handler;
    }
}

namespace Location2
{
    /// <summary>The dashboards and other places of the workspace, kept in the data folder.</summary>
    internal class LocationStore
    {
        private readonly string dataFolder;

        internal LocationStore(string dataFolder, string databaseDirectory, Dialogs.VehicleCache engine, App.Location.ErrorReporter reporter)
        {
            this.dataFolder = dataFolder;
        }

        internal void Initialize()
        {
        }

        /// <summary>
        /// Gives every vehicle the same dashboards. The dashboards are kept by the dashboard screens,
        /// which are not in the build yet: until they are, there are none to link.
        /// </summary>
        internal void LinkAllDashboards()
        {
        }
    }

    /// <summary>Whether and how the phone's location is followed.</summary>
    internal class LocationSettings : Java.Lang.Object, Android.Locations.ILocationListener
    {
        /// <summary>The location is followed while data logging is on: the logs record where they were taken.</summary>
        internal bool ShouldUpdateLocation => Dialogs.AppBootstrap.Config.Device.IsEnabled;

        /// <summary>The last location the phone reported.</summary>
        internal Android.Locations.Location LastLocation { get; private set; }

        private static Android.Locations.LocationManager Manager =>
            (Android.Locations.LocationManager)Android.App.Application.Context.GetSystemService(Android.Content.Context.LocationService);

        internal void StartLocationUpdates() => Manager.RequestLocationUpdates(Android.Locations.LocationManager.GpsProvider, 1000, 0, this);

        internal void StopLocationUpdates() => Manager.RemoveUpdates(this);

        public void OnLocationChanged(Android.Locations.Location location) => LastLocation = location;

        public void OnProviderDisabled(string provider) { }

        public void OnProviderEnabled(string provider) { }

        public void OnStatusChanged(string provider, Android.Locations.Availability status, Android.OS.Bundle extras) { }
    }
}

namespace Sync
{
    /// <summary>Synchronizes the data with the user's cloud storage, when signed in.</summary>
    internal static class SyncManager
    {
        internal static void Initialize()
        {
        }
    }
}

namespace Sensors
{
    /// <summary>The sensors the user defined, kept in the database folder.</summary>
    internal static class SensorCatalog
    {
        internal static void Load(string directory)
        {
        }
    }
}

namespace App.Location
{
    /// <summary>The colour sets of the gauges, kept in a folder.</summary>
    internal static class ColorCatalog
    {
        private static string directory;

        internal static void Initialize(string value) => directory = value;
    }
}

namespace __n4a64a107f0cb32536e5bce6c
{
    /// <summary>The vehicle makes and models the app knows.</summary>
    internal class DescriptorService
    {
        private static readonly DescriptorService instance = new DescriptorService();
        private string dataFolder;

        internal static DescriptorService GetInstance() => instance;

        internal static DescriptorService __nda4d3da1daaceba9b7263545() => instance;

        private readonly List<string>[] families = { new List<string>(), new List<string>(), new List<string>() };

        // Whether the make belongs to the first, second or third family of enhanced add-ons; the
        // families come with the vehicle database, which holds none yet.
        internal bool __ne2ee9cbda7717001c3d506e4(string make) => families[0].Contains(make);

        internal bool __n44c2bfa7ad82befcf4a38863(string make) => families[1].Contains(make);

        internal bool __n140b5c5f161d4b22f81bf4f1(string make) => families[2].Contains(make);

        /// <summary>Opens the database of vehicle makes.</summary>
        internal __ne52d9c508c502347344d8c07.DescriptorSessionHandle __n08fe39aaa59d1893525724c4() => new __ne52d9c508c502347344d8c07.DescriptorSessionHandle(dataFolder);

        /// <summary>Closes a database of vehicle makes opened before; null is allowed.</summary>
        internal void __nfbb9bf39e2b58253c7944052(__ne52d9c508c502347344d8c07.DescriptorSessionHandle handle) => handle?.Dispose();

        internal void Initialize(string value) => dataFolder = value;
    }

    /// <summary>The parameter definitions of each vehicle.</summary>
    internal static class DescriptorCatalog
    {
        private static string directory;

        private static readonly List<Vehicle2> releases = new List<Vehicle2>();

        internal static void Initialize(string value) => directory = value;

        /// <summary>Whether the catalog knows where its definitions are kept.</summary>
        internal static bool IsInitialized() => directory != null;

        private static readonly List<Vehicle2> vehicles = new List<Vehicle2>();

        /// <summary>The vehicles (year, make, model) the catalog describes.</summary>
        internal static IList<Vehicle2> __n5d99171015bafa41c08f0dd4() => vehicles;

        /// <summary>The releases of parameter definitions the catalog holds.</summary>
        internal static IList<Vehicle2> GetReleases() => releases;

        private static readonly Dictionary<Vehicle2, List<ConnectionTypes.__ne0fa6656b6f3a42dd4a4783b>> modules = new Dictionary<Vehicle2, List<ConnectionTypes.__ne0fa6656b6f3a42dd4a4783b>>();

        /// <summary>Forgets the definitions of the vehicle.</summary>
        internal static void __n3f59c9fcbc6fa168b9e4f7c7(Vehicle2 vehicle)
        {
            lock (modules)
                modules.Remove(vehicle);
        }

        /// <summary>Keeps the modules a network scan found on the vehicle.</summary>
        internal static void __n661a4250e8ba1549e074aad1(Vehicle2 vehicle, List<ConnectionTypes.__ne0fa6656b6f3a42dd4a4783b> found, bool merge)
        {
            lock (modules)
            {
                if (!merge || !modules.ContainsKey(vehicle))
                    modules[vehicle] = new List<ConnectionTypes.__ne0fa6656b6f3a42dd4a4783b>();
                modules[vehicle].AddRange(found);
            }
        }

        /// <summary>Makes sure the catalog is loaded before a connection uses it.</summary>
        internal static void __nb33928aec9b154c1bf787d7c()
        {
            if (directory != null)
                Directory.CreateDirectory(directory);
        }
    }
}

namespace __nab897fbdedfa502b2d839b6a
{
    /// <summary>The names of the data log files.</summary>
    internal class LogFileName
    {
        private static string directory;

        private static readonly Dictionary<string, LogFileName> cache = new Dictionary<string, LogFileName>();

        private DateTime start;
        private DateTime end;
        private double distance;
        private bool locationMissing;

        internal static void Load(string value) => directory = value;

        /// <summary>
        /// Reads a log file's name: start and end (yyyyMMddHHmmss), distance in km, and "n" when
        /// the log has no location, each after an underscore; null for any other name.
        /// </summary>
        internal static LogFileName Parse(string fileName)
        {
            lock (cache)
            {
                if (cache.TryGetValue(fileName, out var known))
                    return known;
                var parts = Path.GetFileNameWithoutExtension(fileName).Split('_');
                LogFileName parsed = null;
                if (parts.Length >= 3 &&
                    DateTime.TryParseExact(parts[0], "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out var start) &&
                    DateTime.TryParseExact(parts[1], "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out var end) &&
                    double.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out var distance))
                    parsed = new LogFileName { start = start, end = end, distance = distance, locationMissing = parts.Length > 3 && parts[3] == "n" };
                cache[fileName] = parsed;
                return parsed;
            }
        }

        internal static void ClearCache(string fileName)
        {
            lock (cache)
                cache.Remove(fileName);
        }

        internal DateTime GetStartTime() => start;

        internal DateTime GetEndTime() => end;

        internal TimeSpan GetDuration() => end - start;

        internal double GetDistance() => distance;

        internal bool IsLocationMissing() => locationMissing;

        /// <summary>Forgets the log names of the vehicle key.</summary>
        internal static void __n2169a4a162e4f9b724d8abb3(string key)
        {
        }
    }

    /// <summary>The trips of each vehicle.</summary>
    internal static class __nc555eab45d08845ae9f10d45
    {
        /// <summary>Forgets the trips of the vehicle.</summary>
        internal static void __n2169a4a162e4f9b724d8abb3(__n4a64a107f0cb32536e5bce6c.Vehicle2 vehicle)
        {
        }
    }
}

namespace __ne52d9c508c502347344d8c07
{
    /// <summary>
    /// An open database of vehicle makes: which vehicles an add-on's content supports.
    /// </summary>
    internal class DescriptorSessionHandle : IDisposable
    {
        private readonly string folder;
        private readonly HashSet<string> supported = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        internal DescriptorSessionHandle(string folder)
        {
            this.folder = folder;
        }

        /// <summary>Whether the content of the version supports the vehicle.</summary>
        internal bool __nfdf386a5bf4569d61013cdfe(int year, string make, string model, string engine, Version contentVersion)
        {
            return supported.Contains(year + " " + make + " " + model + " " + engine);
        }

        public void Dispose()
        {
            supported.Clear();
        }
    }
}
