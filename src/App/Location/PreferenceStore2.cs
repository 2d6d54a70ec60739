/*
 * Groups the app's preference sections over a single SharedPreferences instance, and moves their
 * values to and from an XML file or a flat list. Each section supplies PreferenceEntry objects,
 * each with a name, a string getter and a string setter. Saving writes a root element with a
 * version attribute, then one element per section, then one child per entry. Loading walks the
 * same layout and calls each matching setter. ExportEntries flattens the same five sections into
 * (section, name, value) rows. AdvancedSection is exposed but is not part of saving, loading or
 * export.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Text;
using System.IO;
using Android.Content;
using AndroidX.Preference;

namespace App.Location
{
    partial class PreferenceStore2
    {
        readonly PreferenceStore general;
        readonly ConnectionPreferences connection;
        readonly PreferenceSettings protocol;
        readonly ConfigFileStore logging;
        readonly DevicePreferences device;
        readonly AdvancedPreferences advanced;

        internal PreferenceStore GeneralSection => general;

        internal ConnectionPreferences ConnectionSection => connection;

        internal PreferenceSettings ProtocolSection => protocol;

        internal ConfigFileStore LoggingSection => logging;

        internal DevicePreferences DeviceSection => device;

        internal AdvancedPreferences AdvancedSection => advanced;

        /// <summary>
        /// FileMode.Create truncates any existing file at path.
        /// </summary>
        internal void SaveToFile(string path)
        {
            using FileStream stream = new FileStream(path, FileMode.Create);

            XmlTextWriter writer = new XmlTextWriter(stream, Encoding.UTF8);
            writer.Formatting = System.Xml.Formatting.Indented;
            writer.Indentation = 2;
            // With namespace support off, the writer does no namespace handling for entry names.
            writer.Namespaces = false;

            //Write some content such as the current setting

            writer.WriteStartDocument();

            writer.WriteStartElement(StringTable.TextAt23592Len22());
            // The version is written but LoadFromFile never reads or checks it.
            writer.WriteAttributeString(StringTable.DecodeText109(), formatVersion);

            writer.WriteStartElement(StringTable.GeneralSectionName());
            WriteEntries(writer, GeneralSection.BuildItems());
            writer.WriteEndElement();

            writer.WriteStartElement(StringTable.ConnectionSectionName());
            WriteEntries(writer, ConnectionSection.BuildItems());
            writer.WriteEndElement();

            writer.WriteStartElement(StringTable.ProtocolSectionName());
            WriteEntries(writer, ProtocolSection.CreateEntries());
            writer.WriteEndElement();

            writer.WriteStartElement(StringTable.ReadText1814Len10());
            WriteEntries(writer, LoggingSection.BuildItems());
            writer.WriteEndElement();

            writer.WriteStartElement(StringTable.DeviceSectionName());
            WriteEntries(writer, DeviceSection.BuildItems());
            writer.WriteEndElement();

            writer.WriteEndElement();
            // Close flushes the writer's buffered output before the using statement disposes the
            // stream.
            writer.Close();
        }

        /// <summary>
        /// Each entry becomes an element named by entry.Name, whose text is the getter's string;
        /// the writer escapes characters that are special in XML.
        /// </summary>
        static void WriteEntries(XmlWriter writer, IList<PreferenceEntry> entries)
        {
            foreach(PreferenceEntry entry in entries)
            {
                writer.WriteStartElement(entry.Name);
                writer.WriteString(entry.Getter.Invoke());
                writer.WriteEndElement();
            }
        }

        internal void LoadFromFile(string path)
        {
            using FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read);
            XmlDocument document = new XmlDocument();
            // A null resolver stops the document from fetching external entities or DTDs while
            // loading.
            document.XmlResolver = null;
            document.Load(stream);
            // The indexer returns the first child element with that name, or null; a file with
            // another root changes no settings.
            var root = document[StringTable.TextAt23592Len22()];
            if(root is not null)
            {
                var generalNode = root[StringTable.GeneralSectionName()];
                // Each section is optional, so a file missing a section leaves those preferences
                // as they are.
                if(generalNode is not null)
                {
                    ReadEntries(generalNode, GeneralSection.BuildItems());
                }
                var connectionNode = root[StringTable.ConnectionSectionName()];
                if(connectionNode is not null)
                {
                    ReadEntries(connectionNode, ConnectionSection.BuildItems());
                }
                var protocolNode = root[StringTable.ProtocolSectionName()];
                if(protocolNode is not null)
                {
                    ReadEntries(protocolNode, ProtocolSection.CreateEntries());
                }
                var loggingNode = root[StringTable.ReadText1814Len10()];
                if(loggingNode is not null)
                {
                    ReadEntries(loggingNode, LoggingSection.BuildItems());
                }
                var deviceNode = root[StringTable.DeviceSectionName()];
                if(deviceNode is not null)
                {
                    ReadEntries(deviceNode, DeviceSection.BuildItems());
                }
            }
        }

        /// <summary>
        /// Children with no matching entry are ignored, and if a name repeats, each later child
        /// calls the setter again, so the last value wins.
        /// </summary>
        static void ReadEntries(XmlNode section, IList<PreferenceEntry> entries)
        {
            foreach(XmlNode child in section.ChildNodes)
            {
                try
                {
                    // If two entries share a name, only the first one is set.
                    var entry = entries.Where(item => item.Name == child.Name).FirstOrDefault();
                    if (entry is not null)
                    {
                        // A setter that throws, for example on unparsable text, skips only that
                        // child; the loop goes on with the remaining children.
                        entry.Setter.Invoke(child.InnerText);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Rows follow the same section order as the file: general, connection, protocol, logging,
        /// device.
        /// </summary>
        internal IList<Tuple<string, string, string>> ExportEntries()
        {
            List<Tuple<string, string, string>> result = new List<Tuple<string, string, string>>();
            result.AddRange(CollectEntries(StringTable.GeneralSectionName(), GeneralSection.BuildItems()));
            result.AddRange(CollectEntries(StringTable.ConnectionSectionName(), ConnectionSection.BuildItems()));
            result.AddRange(CollectEntries(StringTable.ProtocolSectionName(), ProtocolSection.CreateEntries()));
            result.AddRange(CollectEntries(StringTable.ReadText1814Len10(), LoggingSection.BuildItems()));
            result.AddRange(CollectEntries(StringTable.DeviceSectionName(), DeviceSection.BuildItems()));
            return result;
        }

        static IList<Tuple<string, string, string>> CollectEntries(string section, IList<PreferenceEntry> entries)
        {
            // Capacity is preset to the entry count, since exactly one row is added per entry.
            var rows = new List<Tuple<string, string, string>>(entries.Count);
            foreach (PreferenceEntry entry in entries)
            {
                rows.Add(new Tuple<string, string, string>(section, entry.Name, entry.Getter.Invoke()));
            }
            return rows;
        }

        internal PreferenceStore2(Context context)
        {
            // Every section wraps the same default shared preferences for this context.
            var preferences = PreferenceManager.GetDefaultSharedPreferences(context);
            general = new PreferenceStore(preferences);
            connection = new ConnectionPreferences(preferences);
            protocol = new PreferenceSettings(preferences);
            logging = new ConfigFileStore(preferences);
            device = new DevicePreferences(preferences);
            advanced = new AdvancedPreferences(preferences);
        }

        static readonly string formatVersion;

        /// <summary>
        /// The version string is set once per process, before any instance is used.
        /// </summary>
        static PreferenceStore2() => formatVersion = StringTable.DecodeText016();
    }
}
