using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using App.Location;

namespace Protocol
{
    /// <summary>
    /// The data logs: where they are kept, and their deletion.
    /// </summary>
    internal class DurationFormatter
    {
        private readonly string dataFolder;

        internal DurationFormatter(string dataFolder, ConnectionTypes.__n42628d1218bfd5b6c3630f97 context, Sensors.SessionManager session, ConnectionTypes.DistanceFormatter sync, ErrorReporter reporter, ISettingsSource settings)
        {
            this.dataFolder = dataFolder;
        }

        /// <summary>Takes up the settings again after the vehicle in use changed.</summary>
        internal void Refresh()
        {
        }

        internal void Stop()
        {
        }

        /// <summary>Deletes the logs in the folder.</summary>
        internal void __n307dc3e6c5e4a45422df2128(string folder)
        {
            if (folder != null && Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder))
                    File.Delete(file);
            }
        }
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
        Standard,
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
        Automatic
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
        }

        /// <summary>The file the conversation with the adapter is logged to.</summary>
        internal string LogFilePath => Path.Combine(dataFolder, "communication.log");

        /// <summary>Logs one line of the conversation with the adapter.</summary>
        internal void cZa(string text, bool isDebugMessage)
        {
            File.AppendAllText(LogFilePath, text + Environment.NewLine);
        }

        internal void Load()
        {
        }

        /// <summary>The releases of parameter definitions the adapter settings refer to; none yet.</summary>
        internal IEnumerable<Tuple<string, string, string>> GetReleaseMap() => Enumerable.Empty<Tuple<string, string, string>>();
    }
}
