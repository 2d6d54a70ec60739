using System.Collections.Generic;
using System.Linq;
using ConnectionTypes;

namespace WelmeBex.Mobile.Applications.Settings
{
    /// <summary>The service 01 parameters a vehicle supports, as its scan found them.</summary>
    internal static class PidSupport
    {
        /// <summary>The supported parameters of one range of 32 (01-20, 21-40, …).</summary>
        internal class SyncItem
        {
            private readonly List<ItemDetails> details;

            internal SyncItem(List<ItemDetails> details)
            {
                this.details = details;
            }

            internal List<ItemDetails> GetDetails() => details;

            /// <summary>The scan's parameters, one item per range that holds any, in order.</summary>
            internal static List<SyncItem> FromScan(IEnumerable<ItemDetails> supported) =>
                supported.GroupBy(item => (item.GetId() - 1) / 32).OrderBy(range => range.Key).Select(range => new SyncItem(range.OrderBy(item => item.GetId()).ToList())).ToList();
        }
    }
}
