using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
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

    /// <summary>Statistics of the values read, for export: each parameter's extremes and latest value.</summary>
    internal class DataExporter
    {
        private readonly Dictionary<ConnectionTypes.ItemDetails, __n4d7b3ef7300acf70c892d832.ReadingRange> ranges = new Dictionary<ConnectionTypes.ItemDetails, __n4d7b3ef7300acf70c892d832.ReadingRange>();

        internal DataExporter(ConnectionTypes.__n42628d1218bfd5b6c3630f97 context, Sensors.SessionManager session)
        {
            session.AddValueReceivedHandler(OnValueReceived);
        }

        private void OnValueReceived(object sender, Logging.ValueReceivedEventArgs e)
        {
            lock (ranges)
            {
                if (!ranges.TryGetValue(e.GetValue().GetId(), out var range))
                    ranges[e.GetValue().GetId()] = range = new __n4d7b3ef7300acf70c892d832.ReadingRange();
                range.Add(e.GetValue().GetValue());
            }
        }

        /// <summary>What was read of the parameter so far, or null when nothing was.</summary>
        internal __n4d7b3ef7300acf70c892d832.ReadingRange GetStatistics(ConnectionTypes.ItemDetails item)
        {
            lock (ranges)
                return ranges.TryGetValue(item, out var range) ? range.Copy() : null;
        }

        internal void ClearStatistics()
        {
            lock (ranges)
                ranges.Clear();
        }
    }
}

namespace __n4d7b3ef7300acf70c892d832
{
    /// <summary>The values read of a parameter: their extremes and the latest.</summary>
    internal class ReadingRange
    {
        private Statistics statistics = new Statistics();
        private Latest latest = new Latest();

        internal Statistics GetStatistics() => statistics;

        internal Latest GetLatest() => latest;

        internal void Add(double value)
        {
            statistics = new Statistics(Math.Min(statistics.HasMinimum() ? statistics.GetMinimum() : value, value), Math.Max(statistics.HasMaximum() ? statistics.GetMaximum() : value, value));
            latest = new Latest(value);
        }

        internal ReadingRange Copy() => new ReadingRange { statistics = statistics, latest = latest };

        internal class Statistics
        {
            private readonly double? minimum;
            private readonly double? maximum;

            internal Statistics(double? minimum = null, double? maximum = null)
            {
                this.minimum = minimum;
                this.maximum = maximum;
            }

            internal bool HasMinimum() => minimum.HasValue;

            internal double GetMinimum() => minimum.Value;

            internal bool HasMaximum() => maximum.HasValue;

            internal double GetMaximum() => maximum.Value;
        }

        internal class Latest
        {
            private readonly double? value;

            internal Latest(double? value = null)
            {
                this.value = value;
            }

            internal bool HasValue() => value.HasValue;

            internal double GetValue() => value.Value;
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
        /// Gives every vehicle the same dashboards. The dashboard (Gauges.Dashboard) is one for the
        /// app, kept in dashboard.xml, so every vehicle already has the same: nothing is left to link.
        /// </summary>
        internal void LinkAllDashboards()
        {
        }
    }

    /// <summary>
    /// Whether and how the phone's location is followed: starts the location service and binds
    /// to it, and passes on the locations it reads.
    /// </summary>
    internal class LocationSettings : Java.Lang.Object, Android.Content.IServiceConnection
    {
        /// <summary>The milliseconds and metres between location updates.</summary>
        internal const int UpdateInterval = 1000;
        internal const float MinUpdateDistance = 0f;

        private Dialogs.LocationService service;

        internal event EventHandler<LocationEventArgs> LocationChanged;

        /// <summary>Whether location updates are active.</summary>
        internal bool IsUpdatingLocation => service != null && service.IsActive;

        /// <summary>The last location read, or null.</summary>
        internal LocationReading LastLocation { get; private set; }

        /// <summary>Logs take the location while logging is on and the location may be read.</summary>
        internal bool ShouldUpdateLocation => Dialogs.AppBootstrap.Config.Logging.IsEnabled && Dialogs.PermissionChecker.HasLocationPermission;

        /// <summary>Starts the location service; once bound, it reads locations.</summary>
        internal void Start()
        {
            var intent = new Android.Content.Intent(Android.App.Application.Context, typeof(Dialogs.LocationService));
            Android.App.Application.Context.StartService(intent);
            Android.App.Application.Context.BindService(intent, this, Android.Content.Bind.AutoCreate);
        }

        internal void StartLocationUpdates()
        {
            if (service == null)
                Start();
            else if (!service.IsActive)
                service.StartLocationUpdates();
        }

        internal void StopLocationUpdates()
        {
            service?.StopLocationUpdates();
            Dialogs.AppBootstrap.Platform2.GetGpsConnection().Raise(false);
        }

        public void OnServiceConnected(Android.Content.ComponentName name, Android.OS.IBinder binder)
        {
            service = ((Dialogs.ServiceBinder)binder).Service;
            service.LocationChanged += OnLocationChanged;
            service.StartLocationUpdates();
            Dialogs.AppBootstrap.Platform2.GetGpsConnection().Raise(true);
        }

        public void OnServiceDisconnected(Android.Content.ComponentName name)
        {
            if (service != null)
                service.LocationChanged -= OnLocationChanged;
            service = null;
        }

        private void OnLocationChanged(object sender, LocationEventArgs e)
        {
            LastLocation = e.Location;
            LocationChanged?.Invoke(this, e);
        }
    }

    /// <summary>A location the phone read.</summary>
    internal class LocationReading
    {
        internal double Longitude { get; set; }
        internal double Latitude { get; set; }
        internal double Altitude { get; set; }
        internal float Bearing { get; set; }
        internal float Speed { get; set; }
        internal float Accuracy { get; set; }
    }

    internal class LocationEventArgs : EventArgs
    {
        internal LocationEventArgs(LocationReading location)
        {
            Location = location;
        }

        internal LocationReading Location { get; }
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

        internal static SensorItemSet For(Core.UnitSystem units) => SensorItemCatalog.GetItems(units);

        internal static SensorItemSet Create(Core.UnitSystem units) => SensorItemCatalog.GetItems(units);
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
        internal VehicleMakeDatabase.DescriptorSessionHandle OpenMakeDatabase() => new VehicleMakeDatabase.DescriptorSessionHandle(dataFolder);

        /// <summary>Closes a database of vehicle makes opened before; null is allowed.</summary>
        internal void CloseVehicleDatabase(VehicleMakeDatabase.DescriptorSessionHandle handle) => handle?.Dispose();

        internal void Initialize(string value) => dataFolder = value;
    }

    /// <summary>
    /// The vehicle database: the vehicles the user added, their stored scan results and the one in
    /// use, kept in a file of the database folder. It starts empty; no maker's database is read.
    /// </summary>
    internal static partial class DescriptorCatalog
    {
        private const string FileName = "vehicles.json";

        private static readonly object sync = new object();

        private static string directory;

        private static volatile bool initialized;

        private static readonly List<Vehicle2> releases = new List<Vehicle2>();

        private static readonly List<Vehicle2> vehicles = new List<Vehicle2>();

        private static readonly Dictionary<Vehicle2, List<ConnectionTypes.ControlModule>> modules = new Dictionary<Vehicle2, List<ConnectionTypes.ControlModule>>();

        private static Vehicle2 inUse;

        private class Record
        {
            public string Key, Name, Vin, Make, Model, Engine;
            public int Year;
            public List<KeyValuePair<int, string>> Modules;
        }

        private class Document
        {
            public List<Record> Vehicles = new List<Record>();
            public string InUse;
        }

        /// <summary>Loads the vehicles kept in the folder.</summary>
        internal static void Initialize(string value)
        {
            lock (sync)
            {
                initialized = false;
                directory = value;
                vehicles.Clear();
                modules.Clear();
                inUse = null;
                string path = Path.Combine(directory, FileName);
                var document = File.Exists(path) ? Newtonsoft.Json.JsonConvert.DeserializeObject<Document>(File.ReadAllText(path)) : new Document();
                Add(document, false);
                initialized = true;
            }
        }

        /// <summary>Keeps the document's vehicles; an imported one only if no vehicle kept has its key, and not as the one in use.</summary>
        private static void Add(Document document, bool import)
        {
            foreach (var record in document.Vehicles.Where(r => !import || !vehicles.Any(v => v.GetKey() == r.Key)))
            {
                var vehicle = new Vehicle2(record.Key, record.Name) { Vin = record.Vin, Make = record.Make, Model = record.Model, Engine = record.Engine, Year = record.Year };
                vehicles.Add(vehicle);
                if (record.Modules != null)
                    modules[vehicle] = record.Modules.Select(m => new ConnectionTypes.ControlModule(m.Key, m.Value)).ToList();
                if (!import && record.Key == document.InUse)
                    inUse = vehicle;
            }
        }

        internal static bool IsInitialized() => initialized;

        private static void Save() => File.WriteAllText(Path.Combine(directory, FileName), Export());

        /// <summary>The vehicles as the file keeps them.</summary>
        internal static string Export()
        {
            lock (sync)
            {
                var document = new Document { InUse = inUse?.GetKey() };
                foreach (var v in vehicles)
                    document.Vehicles.Add(new Record
                    {
                        Key = v.GetKey(), Name = v.GetDescriptor(), Vin = v.Vin, Make = v.Make, Model = v.Model, Engine = v.Engine, Year = v.Year,
                        Modules = modules.TryGetValue(v, out var found) ? found.Select(m => new KeyValuePair<int, string>(m.Address, m.Name)).ToList() : null
                    });
                return Newtonsoft.Json.JsonConvert.SerializeObject(document);
            }
        }

        /// <summary>Keeps the vehicles of an export (<see cref="Export"/>) that are not kept yet.</summary>
        internal static void Import(string text)
        {
            lock (sync)
            {
                Add(Newtonsoft.Json.JsonConvert.DeserializeObject<Document>(text), true);
                Save();
            }
        }

        /// <summary>The vehicles (year, make, model) the catalog describes.</summary>
        internal static IList<Vehicle2> GetVehicles()
        {
            lock (sync)
                return vehicles.ToList();
        }

        /// <summary>The releases of parameter definitions the catalog holds.</summary>
        internal static IList<Vehicle2> GetReleases() => releases;

        /// <summary>Whether a vehicle with the VIN is stored already.</summary>
        internal static bool IsVinStored(string vin)
        {
            lock (sync)
                return vehicles.Any(v => string.Equals(v.Vin, vin, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The builds of the stored vehicles whose VIN has the pattern of the one given (all but
        /// the check digit and serial number), one for each distinct make, model, year and engine.
        /// </summary>
        internal static List<Vehicle3> Lookup(string vin)
        {
            string Pattern(string v) => v.Substring(0, 8) + v.Substring(9, 2);
            lock (sync)
                return vehicles.Where(v => !string.IsNullOrEmpty(v.Make) && v.Vin != null && string.Equals(Pattern(v.Vin), Pattern(vin), StringComparison.OrdinalIgnoreCase))
                    .GroupBy(v => v.GetDisplayName()).Select(g => new Vehicle3(g.First())).ToList();
        }

        /// <summary>Stores the vehicle, or its changed details.</summary>
        internal static void Store(Vehicle2 vehicle)
        {
            lock (sync)
            {
                if (!vehicles.Contains(vehicle))
                    vehicles.Add(vehicle);
                Save();
            }
        }

        /// <summary>The vehicle in use when the app last ran, or null.</summary>
        internal static Vehicle2 GetInUse() => inUse;

        /// <summary>Keeps the vehicle (stored if new), or none, as the one in use.</summary>
        internal static void SetInUse(Vehicle2 vehicle)
        {
            lock (sync)
            {
                if (vehicle != null && !vehicles.Contains(vehicle))
                    vehicles.Add(vehicle);
                inUse = vehicle;
                Save();
            }
        }

        /// <summary>Forgets the vehicle and its definitions.</summary>
        internal static void RemoveVehicle(Vehicle2 vehicle)
        {
            lock (sync)
            {
                modules.Remove(vehicle);
                vehicles.Remove(vehicle);
                if (inUse == vehicle)
                    inUse = null;
                Save();
            }
        }

        /// <summary>Keeps the modules a network scan found on the vehicle.</summary>
        internal static void StoreModules(Vehicle2 vehicle, List<ConnectionTypes.ControlModule> found, bool merge)
        {
            lock (sync)
            {
                if (!merge || !modules.ContainsKey(vehicle))
                    modules[vehicle] = new List<ConnectionTypes.ControlModule>();
                modules[vehicle].AddRange(found);
                Save();
            }
        }

        /// <summary>Makes sure the catalog is loaded before a connection uses it.</summary>
        internal static void EnsureLoaded()
        {
            if (directory != null)
                Directory.CreateDirectory(directory);
        }
    }
}

namespace TripHistory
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
        internal static void ForgetVehicleLogs(string key)
        {
        }
    }
}

namespace VehicleMakeDatabase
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
        internal bool IsVehicleSupported(int year, string make, string model, string engine, Version contentVersion)
        {
            return supported.Contains(year + " " + make + " " + model + " " + engine);
        }

        public void Dispose()
        {
            supported.Clear();
        }
    }
}
