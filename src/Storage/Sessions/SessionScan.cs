/*
 * Defines the session scan pieces. A scan module holds a session item, an address, a location and
 * an optional module index. A module scanner for session requests has nested helper types. A scan
 * command keeps its record and item, and an observer tracks ECU start and end times and a timeout
 * flag. The scanner reads its message strings once in its static constructor and reports failures
 * through an exception formatted from a session status.
 */
namespace Storage.Sessions
{
    using App;

    public class SessionRecord : Common.Base.ScanModule
    {
        private SessionSpecs.SessionItem Item;
        private Core.MacAddress Address;
        private SessionData.SessionLocation Location;
        /// <summary>
        /// Nullable, so a missing module index can be told apart from index 0.
        /// </summary>
        private System.Nullable<int> ModuleIndex;
        public SessionRecord()
        {
        }
    }
    internal class SessionQuery : Common.Base.ModuleScanner
    {
        private static readonly string Timeout;
        private static readonly string CommandFailed;
        private readonly SessionCommands.SessionRequest GenericTestCommand;
        /// <summary>
        /// Forwards all arguments to ModuleScanner and keeps its own reference to the session
        /// request.
        /// </summary>
        internal SessionQuery(int[] moduleIds, string name, SessionCommands.SessionRequest request, Common.Base.IRecordStore store, Reporting.StatusNotifier notifier) : base(moduleIds, name, request, store, notifier)
        {
            GenericTestCommand = request;
        }
        /// <summary>
        /// Runs once before SessionQuery is first used, filling its two readonly message strings.
        /// </summary>
        static SessionQuery()
        {
            Timeout = (string)StringTable.acsj();
            CommandFailed = (string)StringTable.acsk();
        }
        /// <summary>
        /// Wraps one session item; as an ILabeled it fits the item list that SessionGroup takes.
        /// </summary>
        private class SessionItemEntry : Common.Base.ILabeled
        {
            private readonly SessionSpecs.SessionItem DiagnosticCategory;
            internal SessionItemEntry(SessionSpecs.SessionItem item)
            {
                DiagnosticCategory = item;
            }
        }
        private class SessionGroup : Common.Base.ScanGroup
        {
            private readonly string FinalCommandResult;
            /// <summary>
            /// The items go to the ScanGroup base; only the final command result text is kept here.
            /// </summary>
            internal SessionGroup(string finalCommandResult, System.Collections.Generic.List<Common.Base.ILabeled> items) : base(items)
            {
                FinalCommandResult = finalCommandResult;
            }
        }
        private class SessionFlags
        {
            private bool ActuatorsCheckActuatorsModuleResult;
        }
        private class SessionException : System.Exception
        {
            /// <summary>
            /// Uses the shared aagm format string with the session status as its only argument.
            /// </summary>
            internal SessionException(SessionSpecs.SessionStatus status) : base(string.Format((string)StringTable.aagm(), (object)status))
            {
            }
        }
    }
    public class SessionEntity : Common.Base.ScanCommand
    {
        private readonly SessionRecord Record;
        private readonly SessionSpecs.SessionItem Item;
        private readonly byte DeviceId;
        /// <summary>
        /// Unlike the other scan commands, both constructors keep the record here as well as
        /// passing it to the base; they differ only in taking a MeasureUnit or a ValueGroup.
        /// </summary>
        internal SessionEntity(string name, string shortName, string description, int index, bool isEnabled, Core.PacketBase packet, Core.SignalLevel level, Core.MeasureUnit unit, Core.PercentScale scale, Core.DisplayFormat format, byte deviceId, ushort code, SessionRecord record, SessionSpecs.SessionItem item) : base(name, shortName, description, index, isEnabled, packet, level, unit, scale, format, code, record)
        {
            DeviceId = deviceId;
            Record = record;
            Item = item;
        }
        internal SessionEntity(string name, string shortName, string description, int index, bool isEnabled, Core.PacketBase packet, Core.SignalLevel level, Core.ValueGroup group, Core.PercentScale scale, Core.DisplayFormat format, byte deviceId, ushort code, SessionRecord record, SessionSpecs.SessionItem item) : base(name, shortName, description, index, isEnabled, packet, level, group, scale, format, code, record)
        {
            DeviceId = deviceId;
            Record = record;
            Item = item;
        }
    }
    internal class SessionObserver : Core.SizedPacketBase
    {
        private readonly SessionData.SessionReader GenericTestCommandResult;
        private SessionEntity GenericTest;
        private double EcuStartTime;
        private double EcuEndTime;
        private bool EcuTimeoutFired;
        /// <summary>
        /// A null reader throws when Priority is read for the base call, before
        /// GenericTestCommandResult is set.
        /// </summary>
        internal SessionObserver(SessionData.SessionReader reader) : base(reader.Priority)
        {
            GenericTestCommandResult = reader;
        }
    }
}
