using System;
using System.Collections.Generic;
using System.IO;

namespace ConnectionTypes
{
    /// <summary>
    /// The settings of a configuration file: one "name=value" pair a line. The two defaults are
    /// the configurations the app comes with.
    /// </summary>
    internal class ConfigData
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        internal string Kind { get; private set; }

        internal IReadOnlyDictionary<string, string> Values => values;

        /// <summary>The default configuration of the first kind.</summary>
        internal static ConfigData __n6cf5f9027676ce1c6f72e0f1() => new ConfigData { Kind = nameof(__n6cf5f9027676ce1c6f72e0f1) };

        /// <summary>The default configuration of the second kind, which also stands in when none can be read.</summary>
        internal static ConfigData __nb7cce6ff55fa5103f66201f9() => new ConfigData { Kind = nameof(__nb7cce6ff55fa5103f66201f9) };

        /// <summary>Reads a configuration file; a line that is no pair throws FormatException.</summary>
        internal static ConfigData ReadFromFile(string path)
        {
            var config = new ConfigData { Kind = path };
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.Trim().Length == 0)
                    continue;
                int equals = line.IndexOf('=');
                if (equals <= 0)
                    throw new FormatException(line);
                config.values[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
            }
            return config;
        }

        /// <summary>The configuration as it is used: a copy that later changes to this one don't reach.</summary>
        internal ConfigData CreateCopy()
        {
            var copy = new ConfigData { Kind = Kind };
            foreach (var pair in values)
                copy.values[pair.Key] = pair.Value;
            return copy;
        }
    }

    /// <summary>A control module of the vehicle, by its address.</summary>
    internal class Ecu
    {
        internal Ecu(int address)
        {
            Address = address;
        }

        internal int Address { get; }
    }

    /// <summary>
    /// Asks which control module to talk to when several answer: the modules and their names, and
    /// the one chosen.
    /// </summary>
    internal class SelectedEcuEventArgs : EventArgs
    {
        private readonly IDictionary<Ecu, string> ecus;

        internal SelectedEcuEventArgs(IDictionary<Ecu, string> ecus)
        {
            this.ecus = ecus;
        }

        internal Ecu Selected { get; private set; }

        internal IDictionary<Ecu, string> GetEcus() => ecus;

        internal void SelectEcu(Ecu ecu) => Selected = ecu;
    }

    /// <summary>Keeps a connection attempt from timing out while the user is asked.</summary>
    internal class Watchdog
    {
        internal DateTime LastKeepAlive { get; private set; } = DateTime.UtcNow;

        internal void KeepAlive(bool alive)
        {
            if (alive)
                LastKeepAlive = DateTime.UtcNow;
        }
    }
}

namespace ConnectionTypes
{
    /// <summary>How errors are told to the user.</summary>
    internal static partial class UserText
    {
        /// <summary>The message of the error and of each cause, a line each.</summary>
        internal static string GetFullMessage(Exception exception)
        {
            var lines = new List<string>();
            for (Exception e = exception; e != null; e = e.InnerException)
            {
                if (!string.IsNullOrEmpty(e.Message))
                    lines.Add(e.Message);
            }
            return string.Join(Environment.NewLine, lines);
        }
    }
}
