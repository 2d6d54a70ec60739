/*
 * Defines the listing scan pieces: a scan module with one monitor target, a scan command that adds
 * a parameter value, a module scanner for listing requests with message strings and nested error
 * types, and an observer on a sized packet. The query reads its strings once in its static
 * constructor and reports failures through an exception formatted from an error code.
 * OrderingQuery builds on this query.
 */
namespace Storage.Listings
{
    using App;

    public class ListingOptions : Common.Base.ScanModule
    {
        private Monitoring.MonitorTarget ClutchSafetySwitchReleaseTest;
    }
    public class ListingEntity : Common.Base.ScanCommand
    {
        private readonly Core.ParameterValue DeviceId;
        private int CommandSign;
        /// <summary>
        /// Both constructors forward everything except value to the base and store value in
        /// DeviceId; they differ only in taking a MeasureUnit or a ValueGroup.
        /// </summary>
        internal ListingEntity(string name, string shortName, string description, int index, bool isEnabled, Core.PacketBase packet, Core.SignalLevel level, Core.MeasureUnit unit, Core.PercentScale scale, Core.DisplayFormat format, ushort code, Common.Base.ScanModule module, Core.ParameterValue value) : base(name, shortName, description, index, isEnabled, packet, level, unit, scale, format, code, module)
        {
            DeviceId = value;
        }
        internal ListingEntity(string name, string shortName, string description, int index, bool isEnabled, Core.PacketBase packet, Core.SignalLevel level, Core.ValueGroup group, Core.PercentScale scale, Core.DisplayFormat format, ushort code, Common.Base.ScanModule module, Core.ParameterValue value) : base(name, shortName, description, index, isEnabled, packet, level, group, scale, format, code, module)
        {
            DeviceId = value;
        }
    }
    internal class ListingQuery : Common.Base.ModuleScanner
    {
        private static readonly string Timeout;
        private static readonly string CommandFailed;
        private static readonly string CommandRejected;
        private readonly ListingCommands.ListingRequest ClutchSafetySwitchReleaseCommand;
        /// <summary>
        /// Forwards all arguments to ModuleScanner and keeps its own reference to the request,
        /// which OrderingQuery also relies on through its base call.
        /// </summary>
        internal ListingQuery(int[] moduleIds, string name, ListingCommands.ListingRequest request, Common.Base.IRecordStore store, Reporting.StatusNotifier notifier) : base(moduleIds, name, request, store, notifier)
        {
            ClutchSafetySwitchReleaseCommand = request;
        }
        /// <summary>
        /// Runs once before ListingQuery or a derived class is first used, filling the three
        /// readonly message strings.
        /// </summary>
        static ListingQuery()
        {
            Timeout = (string)StringTable.acqx();
            CommandFailed = (string)StringTable.acqy();
            CommandRejected = (string)StringTable.acqz();
        }
        private class ListingQueryException : System.Exception
        {
            /// <summary>
            /// Uses the same aagm format string as the other query exceptions, with the error code
            /// as its only argument.
            /// </summary>
            internal ListingQueryException(Monitoring.ErrorCode code) : base(string.Format((string)StringTable.aagm(), (object)code))
            {
            }
        }
        /// <summary>
        /// Pairs an error text with a success flag, both fixed at construction.
        /// </summary>
        private class ListingPair
        {
            private readonly string CommandingError;
            private readonly bool CommandingSuccess;
            internal ListingPair(string commandingError, bool commandingSuccess)
            {
                CommandingError = commandingError;
                CommandingSuccess = commandingSuccess;
            }
        }
    }
    internal class ListingObserver : Core.SizedPacketBase
    {
        private readonly Diagnostics.IDiagnosticReader Reader;
        private ListingEntity Entity;
        private double Elapsed;
        public ListingObserver(Diagnostics.IDiagnosticReader reader) : base(reader.Priority)
        {
            Reader = reader;
            // Weight is set to 1 after the base constructor runs, unlike in CounterObserver,
            // DeviceObserver, ReportObserver and SessionObserver.
            Weight = 1d;
        }
    }
}
