using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using App.Location;

namespace Protocol
{
    /// <summary>
    /// The data logs: where they are kept, and their deletion.
    /// </summary>
    internal partial class DurationFormatter : SelectionConfiguration
    {
        private readonly string dataFolder;
        private readonly ISettingsSource settings;
        private readonly Sensors.SessionManager session;

        internal DurationFormatter(string dataFolder, ConnectionTypes.__n42628d1218bfd5b6c3630f97 context, Sensors.SessionManager session, ConnectionTypes.DistanceFormatter sync, ErrorReporter reporter, ISettingsSource settings)
        {
            this.dataFolder = dataFolder;
            this.settings = settings;
            this.session = session;
            this.reporter = reporter;
            context.GetConnection().AddConnectionChangedHandler(OnConnectionChanged);
        }

        private readonly ErrorReporter reporter;

        /// <summary>With logging control Automatic, a log starts when the connection opens with a vehicle in use, and ends with it.</summary>
        private void OnConnectionChanged(object sender, ConnectionTypes.ConnectionChangedEventArgs e)
        {
            try
            {
                if (settings.Sensor != LogKind.Automatic)
                    return;
                if (!e.IsConnected())
                    DisableLogging();
                else if (settings.Location != null)
                    EnableLogging();
            }
            catch (Exception ex)
            {
                reporter.LogException(ex);
            }
        }

        internal bool IsLoggingEnabled() => settings.IsEnabled;

        private App.Reporting.DisplayOptions logFormat;

        private string LoggingConfigurationPath => Path.Combine(dataFolder, "logging_format.json");

        /// <summary>How times and numbers are written into the logs (kept in the data folder).</summary>
        internal App.Reporting.DisplayOptions GetLogFormat() =>
            logFormat ??= File.Exists(LoggingConfigurationPath) ? ReadLogFormat() : new App.Reporting.DisplayOptions();

        private App.Reporting.DisplayOptions ReadLogFormat()
        {
            var saved = Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(LoggingConfigurationPath));
            return new App.Reporting.DisplayOptions(saved["TimeFormat"].ToObject<App.Reporting.DisplayOptions.TimeFormat>(), saved["NumberOfDecimals"].ToObject<App.Reporting.DisplayOptions.NumberOfDecimals>());
        }

        internal void SetLogFormat(App.Reporting.DisplayOptions value) => logFormat = value;

        internal void SaveLoggingConfiguration() =>
            File.WriteAllText(LoggingConfigurationPath, Newtonsoft.Json.JsonConvert.SerializeObject(new { TimeFormat = GetLogFormat().GetTimeFormat(), NumberOfDecimals = GetLogFormat().GetNumberOfDecimals() }));

        internal bool IsLoggingActive() => session.IsLogging;

        private PersistentItemList items;

        /// <summary>The logged items, kept in the data folder; the standard items until others are chosen.</summary>
        private PersistentItemList Items()
        {
            if (items == null)
            {
                string folder = Path.Combine(dataFolder, "logging");
                Directory.CreateDirectory(folder);
                items = new PersistentItemList(folder);
                if (!items.Load())
                {
                    var standard = ConnectionTypes.ItemDetails.GetStandardItems();
                    items.AddItem(new Logging.SensorItem(standard.Primary));
                    items.AddItem(new Logging.SensorItem(standard.Secondary));
                }
            }
            return items;
        }

        public void AddItem(Logging.ListItem item)
        {
            Items().AddItem(item);
            Items().Save();
        }

        public bool ContainsItem(Logging.ListItem item) => Items().ContainsItem(item);

        public void RemoveItem(Logging.ListItem item)
        {
            Items().RemoveItem(item);
            Items().Save();
        }

        public void ClearItems()
        {
            Items().Clear();
            Items().Save();
        }

        /// <summary>Starts a log of the logged items in the folder of the vehicle in use.</summary>
        internal void EnableLogging()
        {
            session.StartLogging(new DataLog(settings.DataPath, GetLogFormat(), (LoggingInterval)settings.MaxLevel, Items().GetPids(), settings.Location?.GetTripTotals()));
        }

        internal void DisableLogging() => session.StopLogging();

        internal static string Format(TimeSpan duration) => ((int)duration.TotalHours) + duration.ToString(@"\:mm\:ss");

        /// <summary>
        /// The log files in the vehicle's folder (the key), newest first: count of them from the
        /// first on.
        /// </summary>
        internal List<LogFile> ListLogFiles(string vehicleKey, int first, int count)
        {
            if (string.IsNullOrEmpty(vehicleKey) || !Directory.Exists(vehicleKey))
                return new List<LogFile>();
            return Directory.GetFiles(vehicleKey, "*", SearchOption.AllDirectories)
                .OrderByDescending(File.GetLastWriteTimeUtc)
                .Skip(first).Take(count)
                .Select(path => new LogFile(path)).ToList();
        }

        /// <summary>
        /// What a log's row shows: the start time and duration of a parsed name, else the file's
        /// name and size.
        /// </summary>
        internal LogFileInfo GetLogFileInfo(LogFile file, TripHistory.LogFileName fileName)
        {
            if (fileName == null)
                return new LogFileInfo(file, null, file.GetName(), file.GetFileSize());
            return new LogFileInfo(file, fileName, fileName.GetStartTime().ToString(), Format(fileName.GetDuration()));
        }

        /// <summary>Takes up the settings again after the vehicle in use changed.</summary>
        internal void Refresh()
        {
        }

        internal void Stop()
        {
        }

        /// <summary>Deletes the logs in the folder.</summary>
        internal void DeleteLogs(string folder)
        {
            if (folder != null && Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder))
                    File.Delete(file);
            }
        }
    }

    /// <summary>A data log file of a vehicle.</summary>
    internal class LogFile
    {
        private readonly string path;

        internal LogFile(string path)
        {
            this.path = path;
        }

        internal string GetPath() => path;

        internal string GetName() => Path.GetFileNameWithoutExtension(path);

        /// <summary>The size of the file, for showing.</summary>
        internal string GetFileSize() => new FileInfo(path).Length + " B";
    }

    /// <summary>
    /// How a data log writes times and values: those of its items. It also reads what the trip
    /// monitor figures the distance from: the vehicle's trip totals give the distance driven while
    /// logging.
    /// </summary>
    internal class DataLog : Logging.PidRequirements
    {
        private readonly string folder;
        private readonly App.Reporting.DisplayOptions format;
        private readonly TimeSpan interval;
        private readonly ConnectionTypes.ItemDetails[] items;
        private readonly ConnectionTypes.ItemDetails[] required;
        private readonly Dictionary<ConnectionTypes.ItemDetails, DateTime> written = new Dictionary<ConnectionTypes.ItemDetails, DateTime>();
        private readonly DateTime start = DateTime.Now;
        private readonly string path;
        private readonly ConnectionTypes.MetricSource totals;
        private readonly double startDistance;
        private bool located;
        private StreamWriter writer;

        internal DataLog(string folder, App.Reporting.DisplayOptions format, LoggingInterval interval, ConnectionTypes.ItemDetails[] items, ConnectionTypes.MetricSource totals)
        {
            this.folder = folder;
            this.format = format;
            this.interval = TimeSpan.FromMilliseconds((int)interval);
            this.items = items;
            required = items.Concat(TripTracking.TripMonitor.Requirements.RequiredPids).Distinct().ToArray();
            this.totals = totals;
            startDistance = totals?.GetDistance() ?? 0d;
            Directory.CreateDirectory(folder);
            path = Path.Combine(folder, Name(start));
            writer = new StreamWriter(path);
        }

        public ConnectionTypes.ItemDetails[] RequiredPids => required;

        /// <summary>A log's items stay as they began.</summary>
        public event EventHandler RequiredPIDsChanged { add { } remove { } }

        internal string GetPath() => path;

        /// <summary>The file's name: its start and end, the distance driven (km) and whether it holds a location ("y") or not ("n").</summary>
        private string Name(DateTime end) => string.Join("_", start.ToString("yyyyMMddHHmmss"), end.ToString("yyyyMMddHHmmss"),
            ((totals?.GetDistance() ?? 0d) - startDistance).ToString("0.###", CultureInfo.InvariantCulture), located ? "y" : "n") + ".csv";

        internal void Write(IEnumerable<ConnectionTypes.SensorValueItem> values)
        {
            lock (written)
            {
                if (writer == null)
                    return;
                foreach (ConnectionTypes.SensorValueItem value in values)
                {
                    if (!items.Contains(value.GetId()) || written.TryGetValue(value.GetId(), out DateTime last) && value.GetTime() - last < interval)
                        continue;
                    written[value.GetId()] = value.GetTime();
                    located |= value.GetId() is Location2.GpsItem;
                    writer.WriteLine(Line(value));
                }
                writer.Flush();
            }
        }

        /// <summary>Closes the file and names it by its end.</summary>
        /// <summary>A value's line: its time (seconds since the start, or the date and time), its name and its value.</summary>
        private string Line(ConnectionTypes.SensorValueItem value)
        {
            DateTime at = value.GetTime();
            string when = format.GetTimeFormat() == App.Reporting.DisplayOptions.TimeFormat.Seconds
                ? (at - start).TotalSeconds.ToString("F3", CultureInfo.InvariantCulture)
                : at.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            var decimals = format.GetNumberOfDecimals();
            string number = decimals == App.Reporting.DisplayOptions.NumberOfDecimals.Auto ? value.GetValue().ToString(CultureInfo.InvariantCulture) : value.GetValue().ToString("F" + (int)decimals, CultureInfo.InvariantCulture);
            return when + "," + value.Name + "," + number;
        }

        internal void Close()
        {
            lock (written)
            {
                writer?.Dispose();
                writer = null;
            }
            string closed = Path.Combine(folder, Name(DateTime.Now));
            if (closed != path)
                File.Move(path, closed);
        }
    }

    /// <summary>A log file with what its row shows.</summary>
    internal class LogFileInfo
    {
        private readonly LogFile file;
        private readonly TripHistory.LogFileName fileName;
        private readonly string name;
        private readonly string subtitle;

        internal LogFileInfo(LogFile file, TripHistory.LogFileName fileName, string name, string subtitle)
        {
            this.file = file;
            this.fileName = fileName;
            this.name = name;
            this.subtitle = subtitle;
        }

        internal LogFile GetFile() => file;

        internal TripHistory.LogFileName GetFileName() => fileName;

        internal string GetName() => name;

        internal string GetSubtitle() => subtitle;

        /// <summary>A log whose file is marked read-only.</summary>
        internal bool IsReadOnly() => (File.GetAttributes(file.GetPath()) & FileAttributes.ReadOnly) != 0;
    }

    /// <summary>What the logging settings say to the logs.</summary>
    internal interface ISettingsSource
    {
        bool IsEnabled { get; }
        ItemCollection Items { get; }
        LogKind Sensor { get; }
        int MaxLevel { get; }
        string DataPath { get; }
        bool HasLocalStore { get; }
        __n4a64a107f0cb32536e5bce6c.Vehicle2 Location { get; }
    }

    /// <summary>Which values are logged.</summary>
    internal enum ItemCollection
    {
        Manual,
        OBDLink
    }

    /// <summary>How often values are logged, in milliseconds.</summary>
    internal enum LoggingInterval
    {
        Fastest = 0,
        Tenth = 100,
        Quarter = 250,
        Half = 500,
        Second = 1000
    }

    /// <summary>Whether logging starts by itself or by hand.</summary>
    internal enum LogKind
    {
        Manual,
        Automatic,
        None
    }

    /// <summary>
    /// The adapter's command settings and the adapter the app last used, kept in the data folder.
    /// </summary>
    internal class LogWriter
    {
        private readonly string dataFolder;

        internal LogWriter(string dataFolder)
        {
            this.dataFolder = dataFolder;
            CommandSettings = new AdapterCommandSettings(Path.Combine(dataFolder, "adapter_commands.json"));
        }

        /// <summary>The commands the adapter is started and driven with (the advanced settings).</summary>
        internal AdapterCommandSettings CommandSettings { get; }

        /// <summary>Closes the open adapter, so that the next connection uses the changed settings.</summary>
        internal void CloseAdapter()
        {
            if (Dialogs.AppBootstrap.Database.IsConnected())
                Dialogs.AppBootstrap.Preferences.DisconnectAsync().Wait();
        }

        /// <summary>The adapter the app is connected to.</summary>
        internal ConnectionTypes.DeviceConnection Adapter => Dialogs.AppBootstrap.Database.GetAdapter();

        /// <summary>Resets the adapter, so that it takes the settings written to it, and closes the connection its reset ends.</summary>
        internal void ResetAdapter()
        {
            Adapter.Session?.Reset();
            CloseAdapter();
        }

        /// <summary>The file the conversation with the adapter is logged to.</summary>
        internal string LogFilePath => Path.Combine(dataFolder, "communication.log");

        /// <summary>Logs one line of the conversation with the adapter, while its traffic is logged (the advanced settings).</summary>
        internal void LogAdapterTraffic(string text, bool isDebugMessage)
        {
            if (CommandSettings.GetAllowLoggingAdapterTraffic())
                File.AppendAllText(LogFilePath, text + Environment.NewLine);
        }

        internal void Load()
        {
        }

        /// <summary>The releases of parameter definitions the adapter settings refer to; none yet.</summary>
        internal IEnumerable<Tuple<string, string, string>> GetReleaseMap() => Enumerable.Empty<Tuple<string, string, string>>();
    }
}

namespace Protocol
{
    /// <summary>How a vehicle is named on screen.</summary>
    internal static class VehicleFormatter
    {
        internal static string GetDescription(__n4a64a107f0cb32536e5bce6c.Vehicle2 vehicle) => vehicle.GetDescriptor();
    }

    /// <summary>The keys of the values an activity is started with.</summary>
    internal static class ExtraKeys
    {
        internal const string Arguments = nameof(Arguments);
        internal const string FilePath = nameof(FilePath);
    }
}

// The extension methods of the dialogs (SingleChoiceDialog names the namespace; none is called yet).
namespace WelmeBex.Mobile.Utilities.Extensions
{
}
