/*
 * Defines the report scan pieces. A scan module holds address, channel and mode settings. A scan
 * command records a device id, a command sign and whether its options are in extended mode. A
 * module scanner for metric requests has message strings and nested helpers. An observer on a
 * sized packet tracks ECU start and end times and a timeout flag.
 */
namespace Storage.Reports
{
    using App;

    public partial class ReportOptions : Common.Base.ScanModule
    {
        private Core.MacAddress Address;
        private bool IsEnabled;
        private bool IsPrimary;
        private ReportSpecs.MetricChannel Channel;
        private ReportSpecs.MetricChannel[] Channels;
        private bool IsFiltered;
        private ReportSpecs.MetricMode CurrentMode;
        public ReportOptions()
        {
        }
    }
    public class ReportEntity : Common.Base.ScanCommand
    {
        private readonly int CommandSign;
        private readonly bool IsExtended;
        private readonly byte DeviceId;
        internal ReportEntity(string name, string shortName, string description, int index, bool isEnabled, Core.PacketBase packet, Core.SignalLevel level, Core.MeasureUnit unit, Core.PercentScale scale, Core.DisplayFormat format, byte deviceId, ushort code, ReportOptions options, int commandSign) : base(name, shortName, description, index, isEnabled, packet, level, unit, scale, format, code, options)
        {
            DeviceId = deviceId;
            // IsExtended is worked out once from options.Mode at construction, so later mode
            // changes on the options do not alter it; a null options throws here.
            IsExtended = options.Mode == ReportSpecs.MetricMode.Extended;
            CommandSign = commandSign;
        }
    }
    internal class MetricQuery : Common.Base.ModuleScanner
    {
        private static readonly string Timeout;
        private static readonly string CommandFailed;
        private readonly ReportCommands.MetricRequest BluetoothExplicitPairCommand;
        /// <summary>
        /// Forwards all arguments to ModuleScanner and keeps its own reference to the metric
        /// request.
        /// </summary>
        internal MetricQuery(int[] moduleIds, string name, ReportCommands.MetricRequest request, Common.Base.IRecordStore store, Reporting.StatusNotifier notifier) : base(moduleIds, name, request, store, notifier)
        {
            BluetoothExplicitPairCommand = request;
        }
        static MetricQuery()
        {
            Timeout = (string)StringTable.acsu();
            CommandFailed = (string)StringTable.acsv();
        }
        private class MetricQueryException : System.Exception
        {
            /// <summary>
            /// Uses the shared aagm format string with the metric status as its only argument.
            /// </summary>
            internal MetricQueryException(ReportSpecs.MetricStatus status) : base(string.Format((string)StringTable.aagm(), (object)status))
            {
            }
        }
        /// <summary>
        /// The two thresholds are the adjacent integers 127 and 128, fixed when each nested class
        /// is first used.
        /// </summary>
        private static class Limits
        {
            internal static class LowBounds
            {
                internal static readonly int Threshold = 127;
            }
            internal static class HighBounds
            {
                internal static readonly int Threshold = 128;
            }
        }
    }
    internal class ReportObserver : Core.SizedPacketBase
    {
        private readonly ReportData.ReportReader Reader;
        private ReportEntity Entity;
        private double EcuStartTime;
        private double EcuEndTime;
        private bool EcuTimeoutFired;
        /// <summary>
        /// A null reader throws when Priority is read for the base call, before Reader is set.
        /// </summary>
        internal ReportObserver(ReportData.ReportReader reader) : base(reader.Priority)
        {
            Reader = reader;
        }
    }
}
