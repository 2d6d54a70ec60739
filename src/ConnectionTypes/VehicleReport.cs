using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;
using AdapterProtocol;
using Core;
using Packets;

namespace ConnectionTypes
{
    /// <summary>The buttons of a dialog, as its click arguments number them.</summary>
    internal enum DialogButton
    {
        Positive = -1,
        Negative = -2,
        Neutral = -3
    }

    /// <summary>
    /// What service 09 tells about the vehicle: identification, calibrations, in-use counters and
    /// the other info types.
    /// </summary>
    internal class VehicleReport
    {
        private readonly VehicleInfo info;
        private readonly TrackingCounterList counters;
        private readonly InfoTypeList infoTypes;

        internal VehicleReport(VehicleInfo info, TrackingCounterList counters, InfoTypeList infoTypes)
        {
            this.info = info;
            this.counters = counters;
            this.infoTypes = infoTypes;
        }

        internal VehicleInfo GetVehicleInfo() => info;

        internal TrackingCounterList GetTrackingCounters() => counters;

        internal InfoTypeList GetInfoTypes() => infoTypes;

        // The status scan knows the parts under these names.
        internal VehicleInfo GetSummary() => info;

        internal TrackingCounterList GetCounts() => counters;

        internal InfoTypeList GetDetails() => infoTypes;

        /// <summary>Reads every info type the vehicle says it supports.</summary>
        internal static VehicleReport Read(AdapterSession session)
        {
            // The 00 answer is a bitmap in bytes 2 to 5. Bit i, counted from the top bit of byte 2
            // + i / 8, marks info type i + 1. Example: byte 2 = 0x54 sets i = 1, 3 and 5, which
            // gives types 02, 04 and 06. The answers of all modules are united. Answers shorter
            // than 6 bytes add nothing.
            var supported = new HashSet<int>();
            foreach (byte[] message in Ask(session, 0x00))
                if (message.Length >= 6)
                    supported.UnionWith(Enumerable.Range(0, 32).Where(i => (message[2 + i / 8] & 0x80 >> i % 8) != 0).Select(i => i + 1));

            // The VIN stays null when type 02 is not supported.
            string vin = supported.Contains(0x02) ? session.ReadVin() : null;
            var calibrationIds = new List<CalibrationItem>();
            var cvns = new List<CalibrationItem>();
            var trackers = new List<TrackingCounter>();
            // Each ID is 16 ASCII bytes, starting at offset 3, with trailing NULs and spaces
            // removed. A tail shorter than 16 bytes is dropped. Example: a 35-byte answer gives
            // the IDs at 3 to 18 and at 19 to 34.
            if (supported.Contains(0x04))
                foreach (byte[] message in Ask(session, 0x04))
                    for (int i = 3; i + 16 <= message.Length; i += 16)
                        calibrationIds.Add(new CalibrationItem(string.Empty, Encoding.ASCII.GetString(message, i, 16).TrimEnd('\0', ' ')));
            // Each CVN is 4 bytes written as uppercase hex. Example: 12 AB 00 FF gives "12AB00FF".
            if (supported.Contains(0x06))
                foreach (byte[] message in Ask(session, 0x06))
                    for (int i = 3; i + 4 <= message.Length; i += 4)
                        cvns.Add(new CalibrationItem(string.Empty, Convert.ToHexString(message, i, 4)));
            // Values are big-endian pairs matched to Names by position, and each answer starts
            // again at the first name. Example: 01 2C gives 300. Pairs beyond the 20 names are
            // ignored. Module is left empty, so GroupByModule puts all of these counters under one
            // key.
            if (supported.Contains(0x08))
                foreach (byte[] message in Ask(session, 0x08))
                    for (int i = 3, n = 0; i + 2 <= message.Length && n < TrackingCounter.Names.Length; i += 2, n++)
                        trackers.Add(new TrackingCounter(string.Empty, TrackingCounter.Names[n], message[i] << 8 | message[i + 1]));
            // The module's name (info type 0A): its acronym, a dash and its name, grouped under the acronym.
            var categories = new List<InfoCategory>();
            if (supported.Contains(0x0A))
                foreach (byte[] message in Ask(session, 0x0A))
                    if (message.Length > 3)
                    {
                        // Only the first dash splits, so later dashes stay in the name. Example:
                        // "ECM-Engine-Control" gives module "ECM" and the text
                        // "ECM-Engine-Control". Without a dash the text is just the module.
                        string[] name = Encoding.ASCII.GetString(message, 3, message.Length - 3).Split('-', 2);
                        string module = name[0].Trim('\0', ' ');
                        string text = module + (name.Length > 1 ? "-" + name[1].Trim('\0', ' ') : string.Empty);
                        categories.Add(new InfoCategory(module, new List<InfoItem> { new InfoItem(new InfoDefinition(EcuName), text) }));
                    }
            return new VehicleReport(new VehicleInfo(vin, calibrationIds, cvns), new TrackingCounterList(trackers), new InfoTypeList(categories));
        }

        /// <summary>The info type's name in SAE J1979.</summary>
        private const string EcuName = "ECUNAME";

        private const int Timeout = 5000;

        /// <summary>
        /// An unanswered info type gives an empty list, so the report goes on without it. Any other
        /// exception passes through.
        /// </summary>
        private static List<byte[]> Ask(AdapterSession session, byte infoType)
        {
            try
            {
                return session.Request(new AckMessage(infoType), Timeout);
            }
            catch (NoDataReceivedException)
            {
                return new List<byte[]>();
            }
        }

        /// <summary>
        /// Vin is always written, and a null VIN is written as empty. Deserialize turns empty back
        /// into null.
        /// </summary>
        internal void Serialize(XmlWriter writer, CultureInfo culture)
        {
            writer.WriteStartElement("Vin");
            writer.WriteString(info.GetVin() ?? string.Empty);
            writer.WriteEndElement();
            WriteItems(writer, "CalibrationId", info.GetCalibrationIds());
            WriteItems(writer, "Cvn", info.GetCalibrationVerificationNumbers());
            foreach (IGrouping<string, InfoCategory> group in infoTypes.GroupByCategory())
                foreach (InfoItem item in group.SelectMany(c => c.GetItems()))
                {
                    writer.WriteStartElement("Info");
                    writer.WriteAttributeString("Category", group.Key);
                    writer.WriteAttributeString("Name", item.GetDefinition().GetName());
                    // FormatValue ignores the units and the width here and returns the stored
                    // text.
                    writer.WriteString(item.FormatValue(UnitSystem.Primary, 0));
                    writer.WriteEndElement();
                }
            foreach (TrackingCounter counter in counters.Items)
            {
                writer.WriteStartElement("Counter");
                writer.WriteAttributeString("Module", counter.Module);
                writer.WriteAttributeString("Name", counter.GetName());
                // Deserialize parses this text with int.Parse and its culture, so both sides need
                // the same culture.
                writer.WriteString(counter.GetValue().ToString(culture));
                writer.WriteEndElement();
            }
        }

        private static void WriteItems(XmlWriter writer, string name, IEnumerable<CalibrationItem> items)
        {
            foreach (CalibrationItem item in items)
            {
                writer.WriteStartElement(name);
                writer.WriteAttributeString("Module", item.GetModule());
                writer.WriteString(item.GetValue());
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// A missing Module attribute becomes empty through the constructors. A missing Name stays
        /// null. Counter text that is not a number throws. Each Info element becomes its own
        /// category holding one item, and GroupByCategory merges them again by name.
        /// </summary>
        internal static VehicleReport Deserialize(XmlNode node, CultureInfo culture)
        {
            List<CalibrationItem> Items(string name) => node.SelectNodes(name).Cast<XmlNode>()
                .Select(n => new CalibrationItem(n.Attributes["Module"]?.Value, n.InnerText)).ToList();
            string vin = node.SelectSingleNode("Vin")?.InnerText;
            var counters = node.SelectNodes("Counter").Cast<XmlNode>()
                .Select(n => new TrackingCounter(n.Attributes["Module"]?.Value, n.Attributes["Name"]?.Value, int.Parse(n.InnerText, culture))).ToList();
            return new VehicleReport(new VehicleInfo(string.IsNullOrEmpty(vin) ? null : vin, Items("CalibrationId"), Items("Cvn")),
                new TrackingCounterList(counters), new InfoTypeList(node.SelectNodes("Info").Cast<XmlNode>()
                    .Select(n => new InfoCategory(n.Attributes["Category"]?.Value, new List<InfoItem> { new InfoItem(new InfoDefinition(n.Attributes["Name"]?.Value), n.InnerText) })).ToList()));
        }
    }

    internal class VehicleInfo
    {
        private readonly string vin;
        private readonly List<CalibrationItem> calibrationIds;
        private readonly List<CalibrationItem> cvns;

        internal VehicleInfo(string vin, List<CalibrationItem> calibrationIds, List<CalibrationItem> cvns)
        {
            this.vin = vin;
            this.calibrationIds = calibrationIds;
            this.cvns = cvns;
        }

        internal string GetVin() => vin;

        internal List<CalibrationItem> GetCalibrationIds() => calibrationIds;

        internal List<CalibrationItem> GetCalibrationVerificationNumbers() => cvns;

        internal string GetText() => vin;

        internal List<CalibrationItem> GetItems() => calibrationIds;

        internal List<CalibrationItem> GetExtraItems() => cvns;
    }

    /// <summary>A calibration id or verification number and the module that gave it.</summary>
    internal class CalibrationItem
    {
        private readonly string module;
        private readonly string value;

        internal CalibrationItem(string module, string value)
        {
            // GetModule never returns null, so WriteItems always has an attribute value to write.
            this.module = module ?? string.Empty;
            this.value = value;
        }

        internal string GetModule() => module;

        internal string GetValue() => value;
    }

    /// <summary>An in-use performance tracking counter (service 09, info type 08).</summary>
    internal class TrackingCounter
    {
        /// <summary>The counters in the order service 09 sends them (SAE J1979).</summary>
        internal static readonly string[] Names =
        {
            "OBDCOND", "IGNCNTR", "CATCOMP1", "CATCOND1", "CATCOMP2", "CATCOND2", "O2SCOMP1", "O2SCOND1", "O2SCOMP2", "O2SCOND2",
            "EGRCOMP", "EGRCOND", "AIRCOMP", "AIRCOND", "EVAPCOMP", "EVAPCOND", "SO2SCOMP1", "SO2SCOND1", "SO2SCOMP2", "SO2SCOND2"
        };

        private readonly string name;
        private readonly int value;

        internal TrackingCounter(string module, string name, int value)
        {
            Module = module ?? string.Empty;
            this.name = name;
            this.value = value;
        }

        internal string Module { get; }

        internal string GetName() => name;

        internal int GetValue() => value;
    }

    internal class TrackingCounterList
    {
        internal TrackingCounterList(List<TrackingCounter> items)
        {
            Items = items;
        }

        internal List<TrackingCounter> Items { get; }

        internal int GetCount() => Items.Count;

        internal IEnumerable<IGrouping<string, TrackingCounter>> GroupByModule() => Items.GroupBy(c => c.Module);
    }

    /// <summary>The info types beyond the ones the report names, grouped by their category.</summary>
    internal class InfoTypeList
    {
        private readonly List<InfoCategory> categories;

        internal InfoTypeList(List<InfoCategory> categories)
        {
            this.categories = categories;
        }

        /// <summary>
        /// A category with an empty item list does not count.
        /// </summary>
        internal bool HasItems() => categories.Any(c => c.GetItems().Count > 0);

        internal bool HasData() => HasItems();

        /// <summary>
        /// Groups keep the order in which each category first appears.
        /// </summary>
        internal IEnumerable<IGrouping<string, InfoCategory>> GroupByCategory() => categories.GroupBy(c => c.Category);
    }

    internal class InfoCategory
    {
        private readonly List<InfoItem> items;

        internal InfoCategory(string category, List<InfoItem> items)
        {
            Category = category;
            this.items = items;
        }

        internal string Category { get; }

        internal List<InfoItem> GetItems() => items;
    }

    internal class InfoDefinition
    {
        private readonly string name;

        internal InfoDefinition(string name)
        {
            this.name = name;
        }

        internal string GetName() => name;
    }

    internal class InfoItem
    {
        private readonly InfoDefinition definition;
        private readonly string value;

        internal InfoItem(InfoDefinition definition, string value)
        {
            this.definition = definition;
            this.value = value;
        }

        internal InfoDefinition GetDefinition() => definition;

        internal string FormatValue(UnitSystem units, int width) => value;
    }
}
