/*
 * Extends the listing query, passing every argument through and adding one message string that is
 * read once from the string table.
 */
namespace Storage.Ordering
{
    using App;

    internal class OrderingQuery : Storage.Listings.ListingQuery
    {
        private static readonly string InvalidActuatorPayloadLengthErrFmt;
        internal OrderingQuery(int[] moduleIds, string name, ListingCommands.ListingRequest request, Common.Base.IRecordStore store, Reporting.StatusNotifier notifier) : base(moduleIds, name, request, store, notifier)
        {
        }
        static OrderingQuery()
        {
            InvalidActuatorPayloadLengthErrFmt = (string)StringTable.acsd();
        }
    }
}
