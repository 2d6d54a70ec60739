using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using Core;

namespace ConnectionTypes
{
    /// <summary>
    /// The monitor status (service 01, PID 01) of each module that answered: warning lamp,
    /// stored code count and readiness monitors.
    /// </summary>
    internal class MonitorStatus : IEnumerable<MonitorGroup>
    {
        /// <summary>
        /// One group per answer that carried all four data bytes, in the order the answers came.
        /// </summary>
        private readonly List<MonitorGroup> groups;

        /// <summary>
        /// The caller's list is kept as is, so later changes to it show through every query here.
        /// </summary>
        internal MonitorStatus(List<MonitorGroup> groups)
        {
            this.groups = groups;
        }

        /// <summary>Reads each answer's data bytes (A, B, C, D after 41 01).</summary>
        internal static MonitorStatus Parse(IEnumerable<byte[]> messages) =>
            new MonitorStatus(messages.Where(m => m.Length >= 6).Select(m => new MonitorGroup((uint)(m[2] << 24 | m[3] << 16 | m[4] << 8 | m[5]))).ToList());

        /// <summary>
        /// An answer shorter than 6 bytes is dropped in Parse, so a module that answered short
        /// counts as no data.
        /// </summary>
        internal bool IsDataValid() => groups.Count > 0;

        /// <summary>
        /// One module with the lamp on is enough to report it on.
        /// </summary>
        internal bool IsMILOn() => groups.Any(g => g.Entry.MilOn);

        /// <summary>
        /// Counts are summed over modules. Example: modules reporting 2 and 1 give 3.
        /// </summary>
        internal int GetNumberOfStoredCodes() => groups.Sum(g => g.Entry.CodeCount);

        /// <summary>Ready when no module has more monitors incomplete than the standard allows.</summary>
        internal bool IsReady(Vehicle2 standard) => groups.All(g => g.GetTestStatuses().Count(t => t.GetStatus() == ReadinessItem.StatusValue.Incomplete) <= standard.Allowed);

        /// <summary>
        /// Each group is written as its whole 32-bit word in decimal, which FromXmlNode parses back
        /// with the culture it is given. Both sides should get the same culture.
        /// </summary>
        internal void WriteXml(XmlWriter writer, CultureInfo culture)
        {
            foreach (MonitorGroup group in groups)
                writer.WriteElementString("Status", group.Word.ToString(culture));
        }

        /// <summary>
        /// Only direct Status children are read, in document order. Text that is not a number, or
        /// that is out of range for uint, throws from uint.Parse. No Status children gives no
        /// groups.
        /// </summary>
        internal static MonitorStatus FromXmlNode(XmlNode node, CultureInfo culture) =>
            new MonitorStatus(node.SelectNodes("Status").Cast<XmlNode>().Select(n => new MonitorGroup(uint.Parse(n.InnerText, culture))).ToList());

        public IEnumerator<MonitorGroup> GetEnumerator() => groups.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>One module's monitor status.</summary>
    internal class MonitorGroup
    {
        /// <summary>
        /// The word holds the data bytes high to low. Example: A=81, B=07, C=65, D=00 gives
        /// 0x81076500.
        /// </summary>
        internal MonitorGroup(uint word)
        {
            // The raw word is kept so that WriteXml can store it unchanged.
            Word = word;
            Entry = new TroubleCodeEntry(word);
        }

        internal uint Word { get; }

        internal TroubleCodeEntry Entry { get; }

        /// <summary>The module's number among those that answered, from 1.</summary>
        internal int GetTestIndex(int index) => index + 1;

        internal MonitorGroup GetData() => this;

        /// <summary>
        /// Yields one item per entry in Entry.Monitors.Complete. True maps to Complete and false to
        /// Incomplete, and IsReady counts the Incomplete ones.
        /// </summary>
        internal IEnumerable<ReadinessItem> GetTestStatuses() =>
            Entry.Monitors.Complete.Select(p => new ReadinessItem(EnumDisplay.GetDisplayName(p.Key), p.Value ? ReadinessItem.StatusValue.Complete : ReadinessItem.StatusValue.Incomplete));
    }

    internal class ReadinessItem
    {
        internal enum StatusValue
        {
            Complete,
            Incomplete
        }

        private readonly string name;
        private readonly StatusValue status;

        internal ReadinessItem(string name, StatusValue status)
        {
            this.name = name;
            this.status = status;
        }

        internal string GetName() => name;

        internal StatusValue GetStatus() => status;
    }

    internal static class EnumText
    {
        internal static string ToText(object value) => EnumDisplay.GetDisplayName(value);
    }

    /// <summary>A readiness standard: how many monitors may be incomplete for a vehicle to pass.</summary>
    internal class Vehicle2
    {
        internal enum Standard
        {
            AllMonitors,
            OneIncomplete,
            TwoIncomplete
        }

        private readonly Standard standard;

        /// <summary>
        /// Nothing ties allowed to standard here. The pairs come from MonitorStatuses.
        /// </summary>
        internal Vehicle2(Standard standard, int allowed)
        {
            this.standard = standard;
            Allowed = allowed;
        }

        /// <summary>
        /// IsReady compares with &lt;=. Example: with 1, a module with one incomplete monitor
        /// passes and one with two fails.
        /// </summary>
        internal int Allowed { get; }

        internal string GetName() => EnumDisplay.GetDisplayName(standard);

        /// <summary>Whether every monitor must have completed.</summary>
        internal bool AllSet() => Allowed == 0;
    }

    internal static class MonitorStatuses
    {
        /// <summary>
        /// The same list instance is handed to every caller, so a change made by one caller is seen
        /// by all.
        /// </summary>
        private static readonly List<Vehicle2> statuses = new List<Vehicle2>
        {
            new Vehicle2(Vehicle2.Standard.AllMonitors, 0),
            new Vehicle2(Vehicle2.Standard.OneIncomplete, 1),
            new Vehicle2(Vehicle2.Standard.TwoIncomplete, 2)
        };

        internal static List<Vehicle2> GetSupportedStatuses() => statuses;
    }
}
