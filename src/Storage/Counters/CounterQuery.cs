/*
 * Defines a module scanner for counter requests that keeps its request and a set of message
 * strings. The strings are read once from the string table in the static constructor. Failures are
 * reported through a nested exception whose message is built from a status value.
 */
namespace Storage.Counters
{
    using App;

    internal class CounterQuery : Common.Base.ModuleScanner
    {
        private static readonly string ActuatorsCheckActuatorsTestFailure;
        private static readonly string ManeuverSteepnessSpecificationsFields;
        private static readonly string SubscribeCurrentGearValues;
        private static readonly string ManeuverSteepnessMeasuredValue;
        private static readonly string TestFinalized;
        private static readonly string ECUTimeoutStepFmt;
        private static readonly string TestAborted;
        private readonly CounterCommands.CounterRequest _testDrive_Wheel_1;
        /// <summary>
        /// Passes every argument to the ModuleScanner base and also keeps its own reference to the
        /// request.
        /// </summary>
        internal CounterQuery(int[] moduleIds, string name, CounterCommands.CounterRequest request, Common.Base.IRecordStore store, Reporting.StatusNotifier notifier) : base(moduleIds, name, request, store, notifier)
        {
            _testDrive_Wheel_1 = request;
        }
        /// <summary>
        /// Runs once before the class is first used; the fields are readonly, so these are their
        /// only values.
        /// </summary>
        static CounterQuery()
        {
            ActuatorsCheckActuatorsTestFailure = (string)StringTable.acov();
            ManeuverSteepnessSpecificationsFields = (string)StringTable.acow();
            SubscribeCurrentGearValues = (string)StringTable.acox();
            ManeuverSteepnessMeasuredValue = (string)StringTable.acoy();
            TestFinalized = (string)StringTable.acoz();
            ECUTimeoutStepFmt = (string)StringTable.acpa();
            TestAborted = (string)StringTable.acpb();
        }
        private class CounterQueryException : System.Exception
        {
            /// <summary>
            /// Formats the status into the shared aagm format string, the same one that the other
            /// query exceptions use.
            /// </summary>
            internal CounterQueryException(CounterSpecs.CounterStatus status) : base(string.Format((string)StringTable.aagm(), (object)status))
            {
            }
        }
    }
}
