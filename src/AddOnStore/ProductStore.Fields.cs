using System.Collections.Generic;
using System.Linq;
using AdapterLicensing;
using __n4d7b3ef7300acf70c892d832;

namespace AddOnStore
{
    internal partial class ProductStore
    {
        /// <summary>
        /// The first part of every product id; product ids are this prefix, a separator and the
        /// feature's own id.
        /// </summary>
        private static readonly string ProductPrefix;
        private static readonly string BillingConnectionFailedMessage;

        private readonly BillingService billingService;
        private readonly PurchaseStore purchaseStore;
        private ILicensingProvider licensingProvider;

        /// <summary>
        /// The eligible adapters' licences, assigned on the main thread only; null until the
        /// licensing provider first answers.
        /// </summary>
        private IList<SyncReport> licenseInformation;
        private bool hasNonEligibleRegisteredAdapters;
        private bool hasNonEligibleConnectedAdapters;

        /// <summary>Verified purchases by product id, replaced whole on each reload.</summary>
        private Dictionary<string, VerifiedPurchase> persistedPurchases;

        /// <summary>Product ids whose verification the server did not accept yet.</summary>
        private List<string> pendingFeatures;
        private readonly object pendingLock;

        /// <summary>The products the billing store lists, by product id, with their server versions.</summary>
        private Dictionary<string, ProductItem> products;
        private Dictionary<string, string> sharedDatabaseVersions;
        private List<ProductGroupSnapshot> productGroups;

        private List<ProductGroup> addOns;
        private readonly object addOnsLock;
    }
}

namespace AddOnStore
{
    internal partial class ProductStore
    {
        /// <summary>
        /// The licensed add-on features, as the entries of an error report: each feature under its
        /// identifier.
        /// </summary>
        internal IList<StoreEntry> GetEntries()
        {
            return (licenseInformation ?? new List<SyncReport>())
                .SelectMany(report => report.Entries)
                .Select(entry => new StoreEntry { MapKey = entry.Identifier, ItemType = nameof(ProductStore) })
                .ToList();
        }
    }

    /// <summary>An entry of the store in an error report.</summary>
    internal class StoreEntry
    {
        internal string MapKey { get; set; }
        internal string ItemType { get; set; }
        internal string MR { get; set; }
        internal string UOM { get; set; }
    }
}
