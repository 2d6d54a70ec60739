/*
 * Sells and licenses add-ons. It queries the in-app billing store for products, keeps verified
 * purchase records in a PurchaseStore, tracks adapter licenses from an ILicensingProvider, decides
 * how a purchase request is answered, and runs content downloads for owned products. The
 * constructor points BillingContext.Current at this instance and loads the feature definitions,
 * and Initialize reloads the persisted purchases. QueryPurchases loads devices and, once the
 * device database is synced, QueryAvailableProducts fills products, sharedDatabaseVersions and
 * productGroups; LoadProducts then turns the groups into the view models held in addOns.
 * licenseInformation is assigned on the main thread, addOns is built under addOnsLock and
 * pendingFeatures is replaced under pendingLock. Billing and licensing calls run on background
 * threads, and many results are posted back to the main thread before events are raised.
 */
using AdapterLicensing;
using Android.Content;
using Dialogs;
using WelmeBex.Resources.OBDLink;
using Plugin.InAppBilling;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using __n4a64a107f0cb32536e5bce6c;
using __n4d7b3ef7300acf70c892d832;
using __nafd335e41d3bbca938bfd9e1;
using VehicleMakeDatabase;

namespace AddOnStore
{
    /// <summary>
    /// Manages user purchases of features, products, or add-ons through In-App purchase and Grandfathering
    /// products.
    /// </summary>
    internal partial class ProductStore : DownloadUpdatesHandler, IDownloadObserver, ILicenseStatusProvider
    {
        /// <summary>
        /// Feature definitions taken from ProductTextCache.AllFeatures in the constructor.
        /// FindFeature, BuildProductGroups, AddFeatureProductIds and the download helpers search it
        /// by product id. DoesProductIdentifierUseSharedDatabase, GetDownloadStatuses and
        /// GetAllProductIdentifiers enumerate it without a null check, so it must be set before
        /// they run.
        /// </summary>
        internal List<FeatureDefinition> Entitlements { get; set; }

        #region Feature Methods
        /// <summary>
        /// Gets whether any adapter license has a remaining count.
        /// </summary>
        internal bool HasActiveAdapters
        {
            // A license counts as active when its Total is above zero. Before any license
            // information arrives (licenseInformation is null) the result is false.
            // licenseInformation is assigned only inside main-thread callbacks from
            // RefreshLicensingProvider, RestoreLicensesAsync and RequestFreeAddOn.
            get => licenseInformation?.Any(x => x.Total > 0) ?? false;
        }

        /// <summary>
        /// Returns exactly the same value as HasActiveAdapters. Licenses whose Total has dropped to
        /// zero do not count, even if they still list entries.
        /// </summary>
        internal bool HasOwnedAdapters => HasActiveAdapters;

        /// <summary>
        /// Gets whether the available products have been queried.
        /// </summary>
        internal bool IsInitialized { get; private set; }

        /// <summary>
        /// Prices are hidden until the billing store has answered: before that they are not the
        /// store's current ones.
        /// </summary>
        internal bool ArePricesHidden => !IsInitialized;

        /// <summary>
        /// Determines if a device has a feature from the set of features.
        /// </summary>
        /// <returns>True if the device identifier has a feature in the set.</returns>
        internal bool HasLicensedFeature(int deviceManufacturerIdentifier, string adapterIdentifier)
        {
            // Passes normalAdapter as false, so every choice returned for the manufacturer and
            // adapter is considered, not only the filtered ones.
            return HasFeature(deviceManufacturerIdentifier, adapterIdentifier);
        }

        internal bool HasFeatureOrRequestable(int deviceManufacturerIdentifier, string adapterIdentifier)
        {
            // Passes normalAdapter as true, so only choices whose Identifier contains the string
            // table suffix are considered. AddFeatureProductIds and GetBaseProductId append the
            // same suffix.
            return HasFeature(deviceManufacturerIdentifier, adapterIdentifier, true);
        }

        /// <summary>
        /// Gets the candidate choices from ProductTextCache through GetFeatureList and returns true
        /// when at least one passes IsFeatureAvailable, which means it has a persisted purchase or
        /// an adapter license entry. A null list, or a list emptied by the suffix filter, gives
        /// false.
        /// </summary>
        private bool HasFeature(int deviceManufacturerIdentifier, string adapterIdentifier, bool normalAdapter = false)
        {
            var features = GetFeatureList(deviceManufacturerIdentifier, adapterIdentifier);
            if (normalAdapter && features != null)
            {
                // The filter builds a new list and leaves the cache's list unchanged. If no
                // identifier contains the suffix, the list is empty and the method returns false.
                features = features.Where(x => x.Identifier.Contains((string)App.StringTable.TextAt13058Len8())).ToList();
            }

            if (features != null && features.Count > 0 && features.Any(IsFeatureAvailable))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Asks DownloadFactory for the server-side content version of each product. Ids are sent
        /// without the store prefix, and the prefix is put back on the returned ids so the keys
        /// match the billing product ids used in products and sharedDatabaseVersions. A null reply,
        /// or any exception (which is logged), gives null. CreateListings treats null as having no
        /// versions.
        /// </summary>
        private Dictionary<string, string> GetServerVersions(IEnumerable<string> productIdentifiers)
        {
            try
            {
                // The Select runs lazily, but ToList forces it here, so a null id in
                // productIdentifiers leads to an empty string from RemoveProductPrefix instead of
                // an exception.
                global::b.BillingQueryResult paymentList = DownloadFactory.QueryVersions(productIdentifiers.Select(x => RemoveProductPrefix(x)).ToList());
                if (paymentList != null)
                {
                    Dictionary<string, string> dictionary = new Dictionary<string, string>();
                    foreach (var payment in paymentList.GetItems())
                    {
                        string productId = AddProductPrefix(payment.GetProductId());
                        // When the server returns the same product more than once, the first
                        // version seen is kept and later ones are ignored.
                        if (!dictionary.ContainsKey(productId))
                        {
                            dictionary.Add(productId, payment.GetVersion());
                        }
                    }

                    return dictionary;
                }
            }
            catch (System.Exception e)
            {
                AppBootstrap.ErrorReporter.LogException(e);
            }

            return null;
        }

        /// <summary>
        /// Holds for a persisted purchase stored under the full, prefixed id, or for an adapter
        /// license entry whose identifier equals the id with the prefix removed. Either source
        /// alone is enough.
        /// </summary>
        internal bool IsOwnedOrLicensed(string productIdentifier)
        {
            return IsPurchased(productIdentifier) || IsFeatureOwned(productIdentifier);
        }

        /// <summary>
        /// A product id listed by no feature definition is treated as not for sale.
        /// </summary>
        private bool IsForSale(string productIdentifier)
        {
            FeatureDefinition feature = FindFeature(productIdentifier);
            return feature != null && feature.IsForSale;
        }

        /// <summary>
        /// Lists, as display strings from ToString, each license that carries this feature. The
        /// result is null while licenseInformation is null. BuildDownloadDescription calls this
        /// only after IsFeatureOwned has returned true, and that requires licenseInformation to
        /// have been non-null at that moment.
        /// </summary>
        internal List<string> GetCompatibleAdapterNames(string productIdentifier)
        {
            string featureIdentifier = RemoveProductPrefix(productIdentifier);
            return licenseInformation?.Where(x => x.Entries.Any(f => f.Identifier == featureIdentifier))
                    .Select(x => x.ToString())
                    .ToList();
        }

        /// <summary>
        /// Looks only at adapter licenses; billing purchases are checked separately by IsPurchased.
        /// </summary>
        internal bool IsFeatureOwned(string productIdentifier)
        {
            return HasFeatureEntitlement(productIdentifier);
        }

        /// <summary>
        /// Applies to content reached through a license: the product must be licensed and marked
        /// owned, and must not have come from a billing purchase.
        /// </summary>
        internal bool CanDownload(ProductItem productViewModel)
        {
            return HasFeatureEntitlement(productViewModel.ProductId) && productViewModel.IsOwned && !productViewModel.IsPurchased;
        }

        /// <summary>
        /// Restoring needs the license, ownership and a valid signature together. A product that is
        /// licensed but not owned, or whose signature is invalid, falls to NeedsUpdate instead.
        /// </summary>
        internal bool CanRestore(ProductItem productViewModel)
        {
            return HasFeatureEntitlement(productViewModel.ProductId) && productViewModel.IsOwned && productViewModel.IsSignatureValid;
        }

        /// <summary>
        /// True for a licensed product that is either not owned or has an invalid signature. For an
        /// unlicensed product the result is false whatever the view model says.
        /// </summary>
        internal bool NeedsUpdate(ProductItem productViewModel)
        {
            bool isFeature = HasFeatureEntitlement(productViewModel.ProductId);
            return (isFeature && (!productViewModel.IsOwned || !productViewModel.IsSignatureValid));
        }

        /// <summary>
        /// Returns true when at least one license still has a remaining count and does not already
        /// include this feature. Such a license is what ShowFreeAddOnDialog offers to the user.
        /// </summary>
        internal bool HasEligibleAdapters(string featureIdentifier)
        {
            var information = licenseInformation;
            if (information != null)
            {
                List<SyncReport> eligibleLicenseInformation = GetEligibleLicenses(information, featureIdentifier);
                if (eligibleLicenseInformation != null && eligibleLicenseInformation.Count > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns false for products that require an adapter license. For other products it
        /// returns the flag last cached by RefreshLicensingProvider, so the value can lag behind
        /// the provider until the next refresh.
        /// </summary>
        private bool HasNonEligibleConnectedAdapters(string productIdentifier)
        {
            return !RequiresAdapterLicense(productIdentifier) && hasNonEligibleConnectedAdapters;
        }

        internal bool HasNonEligibleRegisteredAdapters(string productIdentifier)
        {
            // Same pattern as HasNonEligibleConnectedAdapters, using the registered-adapter flag
            // cached by RefreshLicensingProvider.
            return !RequiresAdapterLicense(productIdentifier) && hasNonEligibleRegisteredAdapters;
        }

        /// <summary>
        /// Keeps licenses that have a remaining count and do not yet list the feature. Example for
        /// feature x: license A with Total 2 and entries [x], license B with Total 1 and no
        /// entries, and license C with Total 0 give [B]. A null input gives an empty list, not
        /// null.
        /// </summary>
        private List<SyncReport> GetEligibleLicenses(IList<SyncReport> licensingInformation, string productIdentifier)
        {
            if (licensingInformation != null)
            {
                string featureIdentifier = RemoveProductPrefix(productIdentifier);
                return licensingInformation.Where(x => x.Total > 0 && x.Entries.All(f => f.Identifier != featureIdentifier)).ToList();
            }

            return new List<SyncReport>();
        }

        /// <summary>
        /// Fails only when the product requires an adapter license and no license information is
        /// known. In that case both out strings are filled with text for the purchase message. On
        /// success both are empty.
        /// </summary>
        private bool CanPurchase(string productIdentifier, out string failureReason, out string recoverabilitySuggestion)
        {
            failureReason = string.Empty;
            recoverabilitySuggestion = string.Empty;

            // Check for MX+ required
            if (RequiresAdapterLicense(productIdentifier) && (licenseInformation == null || licenseInformation.Count == 0))
            {
                failureReason = Strings.OBDLinkMxPlusRequiredText;
                recoverabilitySuggestion = Strings.ProductCannotBePurchasedWithoutConnectingMxPlusText;
                return false;
            }

            return true;
        }

        /// <summary>
        /// A product with no commerce status is logged and treated as requiring an adapter license.
        /// Otherwise the product requires one when its status equals GroupOne, GroupTwo or
        /// GroupThree.
        /// </summary>
        private bool RequiresAdapterLicense(string productIdentifier)
        {
            CommerceStatus commerceStatus = ProductTextCache.GetCommerceStatus(productIdentifier);
            if (commerceStatus == null)
            {
                AppBootstrap.ErrorReporter.LogInfo((string)App.StringTable.TextAt4926Len90() + productIdentifier + (string)App.StringTable.TextAt24466Len2());
            }

            return (commerceStatus == null) || (commerceStatus.Status == ProductTextCache.GroupOne) || (commerceStatus.Status == ProductTextCache.GroupTwo) || (commerceStatus.Status == ProductTextCache.GroupThree);
        }

        /// <summary>
        /// Sets the licensing provider that this store uses to get licensing information and to request
        /// add-on activation.
        /// </summary>
        /// <param name="provider"></param>
        internal void UpdateLicenseInformation(ILicensingProvider provider)
        {
            // The provider must be set before RefreshLicensingProvider, RestoreLicensesAsync,
            // RequestFreeAddOn, StartFeatureDownload and GetAdapterLicenseItems run, because they
            // call it without a null check.
            licensingProvider = provider;
            UpdateForLicensingInformation();
        }

        private void UpdateForLicensingInformation()
        {
            // The provider is queried on a background thread, and RefreshLicensingProvider posts
            // the resulting license list back to the main thread.
            BackgroundRunner.Run(RefreshLicensingProvider);
        }

        /// <summary>
        /// Compares the prefix-stripped id with every entry of every license. It returns false
        /// while licenseInformation is null, and also for ids too short to hold the prefix, because
        /// those strip to an empty string.
        /// </summary>
        protected bool HasFeatureEntitlement(string productIdentifier)
        {
            string featureIdentifier = RemoveProductPrefix(productIdentifier);
            return licenseInformation?.Any(x => x.Entries.Any(f => f.Identifier == featureIdentifier)) ?? false;
        }
        #endregion

        #region Private and Protected Product Retrieval and Persistence Methods
        /// <summary>
        /// Restores licenses through the provider and then reports the outcome. The finally block
        /// posts the state update and the LicenseRestored event even when the provider throws. In
        /// that case succeeded is false and the information is null, which also clears
        /// licenseInformation, and the exception still reaches the caller.
        /// </summary>
        private async Task RestoreLicensesAsync()
        {
            bool succeeded = false;
            IList<SyncReport> updatedInformation = null;

            try
            {
                // ConfigureAwait(false) lets the continuation run off the UI thread. That is why
                // the field update and the event are posted back through RunOnMainThread.
                succeeded = await licensingProvider.RestoreAllLicensesAsync().ConfigureAwait(false);
                updatedInformation = licensingProvider.GetEligibleAdapterLicenseInformation();
            }
            finally
            {
                BackgroundRunner.RunOnMainThread(() =>
                {
                    licenseInformation = updatedInformation;
                    RaiseLicenseRestored(new LicenseRestoredEventArgs(succeeded, updatedInformation));
                });
            }
        }

        /// <summary>
        /// Passed to FreeAddOnDialog as its callback for choosing a paid purchase. It raises a
        /// purchase message with Enabled set and no failure text.
        /// </summary>
        private void OnPurchaseSelected(string productIdentifier)
        {
            RaisePurchaseMessage(new ItemEventArgs(productIdentifier) { Enabled = true });
        }

        #region INotifyDownloadProgress
        /// <summary>
        /// Called when a download for a feature has been started.
        /// </summary>
        /// <param name="downloadProgress">The <see cref="DownloadProgress"/> instance representing the download.</param>
        public void OnDownloadStarted(DownloadProgress downloadProgress)
        {
            // Exceptions from DownloadStarted subscribers are logged through the billing service,
            // so they do not propagate back into the download that reported progress.
            try
            {
                RaiseDownloadStarted(new DownloadEventArgs(downloadProgress));
            }
            catch (System.Exception e)
            {
                billingService.LogException(e);
            }
        }

        /// <summary>
        /// Called when a feature download has progressed.
        /// </summary>
        /// <param name="downloadProgress">The <see cref="DownloadProgress"/> instance representing the download.</param>
        public void OnDownloadUpdated(DownloadProgress downloadProgress)
        {
            // Same protection as OnDownloadStarted, for progress updates.
            try
            {
                RaiseDownloadUpdated(new DownloadEventArgs(downloadProgress));
            }
            catch (System.Exception e)
            {
                billingService.LogException(e);
            }
        }
        #endregion

        /// <summary>
        /// Prefers the loaded view model's IsCached flag. Before the products are loaded, it falls
        /// back to the first feature definition that lists the exact product id, and an unknown id
        /// gives false.
        /// </summary>
        public bool DoesProductIdentifierUseSharedDatabase(string productIdentifier)
        {
            ProductViewModel productViewModel = GetProductViewModel(productIdentifier);
            if (productViewModel != null && productViewModel.Item != null)
            {
                return productViewModel.Item.IsCached;
            }
            else
            {
                // Product is not loaded yet, get metadata for the product from the all features list.
                foreach (FeatureDefinition feature in Entitlements)
                {
                    if (feature.ProductIds.Contains(productIdentifier))
                    {
                        return feature.UsesSharedDatabase;
                    }
                }
            }

            // Could not find the product identifier.
            return false;
        }

        /// <summary>
        /// Stops only downloads in the Running state; downloads that have not started or have
        /// finished are left as they are.
        /// </summary>
        public void StopDownload(string productIdentifier)
        {
            ProductViewModel productViewModel = GetProductViewModel(productIdentifier);
            if (productViewModel != null && productViewModel.Downloads != null)
            {
                foreach (DownloadProgress download in productViewModel.Downloads)
                {
                    if (download.State == OperationState.Running)
                    {
                        download.StopDownload();
                    }
                }
            }
        }

        /// <summary>
        /// Calls StopDownload on every download whatever its state. An exception is logged and ends
        /// the whole loop, so view models after the failing one are not visited.
        /// </summary>
        internal void StopDownloads(List<ProductViewModel> productViewModelList)
        {
            try
            {
                foreach (ProductViewModel productViewModel in productViewModelList)
                {
                    if (productViewModel.Downloads != null)
                    {
                        foreach (DownloadProgress download in productViewModel.Downloads)
                        {
                            download.StopDownload();
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                billingService.LogException(e);
            }
        }

        /// <summary>
        /// Proceeds when there is no download list, when the list is empty, or when any download is
        /// in a state other than Running, NotStarted or Cancelled, such as Completed. Example:
        /// [Running, Completed] proceeds because of the Completed entry, while [Running, Cancelled]
        /// does not. A live connection shows the disconnect prompt instead of starting anything.
        /// </summary>
        private void StartSharedDatabaseDownload(ProductViewModel productViewModel)
        {
            List<DownloadProgress> downloads = productViewModel != null ? productViewModel.Downloads : null;
            if (downloads == null || downloads.Count == 0
                    || downloads.Any(x => x.State != OperationState.Running && x.State != OperationState.NotStarted && x.State != OperationState.Cancelled))
            {
                if (AppBootstrap.Platform2.GetConnection().IsConnectingOrConnected())
                {
                    ShowDisconnectRequired();
                }
                else
                {
                    BackgroundRunner.Run(() =>
                    {
                        // The plan is computed on a background thread, and RunDownloadPlan is
                        // posted back to the main thread, where it replaces the view models'
                        // Downloads lists.
                        List<DownloadPlan> entries = GetDownloadEntries(productViewModel.Item.ProductId);
                        // Find returns null when no entry is primary. RunDownloadPlan then skips
                        // the shared download and only handles the individual entries.
                        DownloadPlan sharedDatabaseDownload = entries.Find(x => x.IsPrimary);
                        List<DownloadPlan> purchasedDownloads = entries.Where(x => x.IsPurchased).ToList();
                        // Comped entries are licensed but not purchased. An entry that is both
                        // purchased and licensed goes only to the purchased list.
                        List<DownloadPlan> compedDownloads = entries.Where(x => x.IsLicensed && !x.IsPurchased).ToList();
                        BackgroundRunner.RunOnMainThread(() => RunDownloadPlan(sharedDatabaseDownload, purchasedDownloads, compedDownloads));
                    });
                }
            }
        }

        /// <summary>
        /// When the shared database needs an update, one FeatureDownload is created for every
        /// purchased and comped product id and is placed in each affected view model's list.
        /// Non-primary entries that need their own update also get an individual download.
        /// Purchased content uses FeatureDownloader.Instance and comped content uses the licensing
        /// provider. The shared download is started last, after every view model already holds it.
        /// </summary>
        private void RunDownloadPlan(DownloadPlan sharedDatabaseDownload, List<DownloadPlan> purchasedDownloads, List<DownloadPlan> compedDownloads)
        {
            FeatureDownload sharedDownload = null;
            if (sharedDatabaseDownload != null && sharedDatabaseDownload.NeedsUpdate)
            {
                List<string> productIds = purchasedDownloads.Select(x => x.ProductId).ToList();
                productIds.AddRange(compedDownloads.Select(x => x.ProductId).ToList());
                sharedDownload = new FeatureDownload(billingService, productIds, this, FeatureDownloader.Instance);
            }

            foreach (DownloadPlan download in purchasedDownloads)
            {
                // && binds tighter than ||, so this reads as sharedDownload != null ||
                // (NeedsUpdate && !IsPrimary).
                if (sharedDownload != null || download.NeedsUpdate && !download.IsPrimary)
                {
                    ProductViewModel productViewModel = GetProductViewModel(download.ProductId);
                    // Replaces any earlier download list, so the view model tracks only the
                    // downloads created by this plan.
                    productViewModel.Downloads = new List<DownloadProgress>();
                    if (sharedDownload != null)
                    {
                        productViewModel.Downloads.Add(sharedDownload);
                    }

                    if (download.NeedsUpdate && !download.IsPrimary)
                    {
                        StartDownload(download.ProductId, productViewModel, FeatureDownloader.Instance);
                    }
                }
            }

            foreach (DownloadPlan download in compedDownloads)
            {
                if (sharedDownload != null || download.NeedsUpdate && !download.IsPrimary)
                {
                    ProductViewModel productViewModel = GetProductViewModel(download.ProductId);
                    productViewModel.Downloads = new List<DownloadProgress>();
                    if (sharedDownload != null)
                    {
                        productViewModel.Downloads.Add(sharedDownload);
                    }

                    // The individual download uses the view model's own item id and the licensing
                    // provider as its downloader.
                    if (download.NeedsUpdate)
                    {
                        StartDownload(productViewModel.Item.ProductId, productViewModel, licensingProvider);
                    }
                }
            }

            if (sharedDownload != null)
            {
                // Started with the primary product id, although the FeatureDownload was created
                // with the list of dependent product ids.
                sharedDownload.Start(sharedDatabaseDownload.ProductId);
            }
        }

        /// <summary>
        /// Builds one status per product id tied to this product. The primary entry's key is the
        /// product reduced to its base id, with the prefix put back. Purchased ids of the same
        /// feature whose records are valid are added next, then licensed ids. For example, a
        /// stripped id "abc.3" has base "abc" plus the suffix. An id that does not split into
        /// exactly two pieces has an empty base id.
        /// </summary>
        internal Dictionary<string, DownloadStatus> GetDownloadStatuses(string productIdentifier)
        {
            Dictionary<string, DownloadStatus> result = new Dictionary<string, DownloadStatus>();
            string baseProductId = GetBaseProductId(RemoveProductPrefix(productIdentifier));
            string androidProductId = AddProductPrefix(baseProductId);
            string featureVersion = BillingContext.Current.GetInstalledVersion(androidProductId);

            result.Add(androidProductId, new DownloadStatus
            {
                IsPrimary = true,
                Version = featureVersion,
                IsPurchased = IsPurchased(androidProductId),
                IsLicensed = IsFeatureOwned(baseProductId)
            });

            // The feature is matched with the caller's raw productIdentifier, not the primary id
            // built above.
            FeatureDefinition matchingFeature = Entitlements.FirstOrDefault(x => x.ProductIds.Contains(productIdentifier));
            if (matchingFeature != null)
            {
                // Only purchases whose persisted record is marked IsValid are included, and the
                // primary id is never added a second time.
                foreach (string dbProductId in GetValidPurchaseIds())
                {
                    if (matchingFeature.ProductIds.Contains(dbProductId) && !result.ContainsKey(dbProductId))
                    {
                        string featureVersion2 = BillingContext.Current.GetInstalledVersion(dbProductId);

                        result.Add(dbProductId, new DownloadStatus
                        {
                            IsPrimary = false,
                            Version = featureVersion2,
                            IsPurchased = true
                        });
                    }
                }

                // IsFeatureOwned strips the prefix itself, so the feature's prefixed product ids
                // can be checked directly against the license entries.
                var nonPrefixedProductIds = matchingFeature.ProductIds.Where(IsFeatureOwned)
                                                               .ToList();

                foreach (string nonPrefixedProductId in nonPrefixedProductIds)
                {
                    if (!result.ContainsKey(nonPrefixedProductId))
                    {
                        string featureVersion3 = BillingContext.Current.GetInstalledVersion(nonPrefixedProductId);

                        result.Add(nonPrefixedProductId, new DownloadStatus
                        {
                            IsPrimary = false,
                            Version = featureVersion3,
                            IsPurchased = false,
                            IsLicensed = true
                        });
                    }
                    else
                    {
                        // An id that is already present, whether primary or purchased, is only
                        // marked as licensed, so a product can be both purchased and licensed.
                        result[nonPrefixedProductId].IsLicensed = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the features that represent all of the products available.
        /// </summary>
        /// <param name="availableProductIds">The available product IDs so that new product IDs may be appended to it.</param>
        /// <returns></returns>
        private List<string> AddFeatureProductIds(List<string> availableProductIds)
        {
            var availableFeatureIds = Entitlements.Where(x => x.UsesSharedDatabase)
                                         .Select(x => x.Identifier.ToLower())
                                         .Distinct()
                                         .ToList();

            var allFeatureIds = new List<string>();
            foreach (string featureId in availableFeatureIds)
            {
                string feature = AddProductPrefix(featureId + (string)App.StringTable.TextAt13058Len8());
                if (!availableProductIds.Contains(feature))
                {
                    // Adding to the caller's list means that, in QueryAvailableProducts,
                    // GetServerVersions also asks for these feature ids.
                    availableProductIds.Add(feature);
                    allFeatureIds.Add(feature);
                }
            }

            return allFeatureIds;
        }

        /// <summary>
        /// Turns each download status into a plan entry. The update check applies only when at
        /// least one related product is purchased or licensed (sharedDatabasePriceLoaded). An entry
        /// with no installed version needs an update under that condition. Otherwise the versions
        /// are compared when both the product list and the shared-database versions are known.
        /// Entries that pass neither check are left out of the result.
        /// </summary>
        internal List<DownloadPlan> GetDownloadEntries(string productIdentifier)
        {
            var result = new List<DownloadPlan>();
            var productIdToFeatures = GetDownloadStatuses(productIdentifier);
            bool sharedDatabasePriceLoaded = productIdToFeatures.Any(x => x.Value.IsPurchased || x.Value.IsLicensed);

            foreach (var kvp in productIdToFeatures)
            {
                string dbProductIdentifier = kvp.Key;

                // When sharedDatabasePriceLoaded is false, an uninstalled entry falls through to
                // the version check below, where updateAvailable is also false.
                if (string.IsNullOrEmpty(kvp.Value.Version) && sharedDatabasePriceLoaded)
                {
                    result.Add(new DownloadPlan
                    {
                        ProductId = dbProductIdentifier,
                        IsPrimary = kvp.Value.IsPrimary,
                        IsPurchased = kvp.Value.IsPurchased,
                        IsLicensed = kvp.Value.IsLicensed,
                        NeedsUpdate = true
                    });

                    continue;
                }

                // HasVersionInformation must come first: HasVersion and GetAvailableVersion index
                // the dictionaries without checking them for null.
                if (HasVersionInformation() && HasVersion(dbProductIdentifier))
                {
                    Version latestVersion;
                    // Version.TryParse leaves the out value null when the text is null, empty or
                    // not a version.
                    Version.TryParse(kvp.Value.Version, out latestVersion);

                    Version availableVersion;
                    Version.TryParse(GetAvailableVersion(dbProductIdentifier), out availableVersion);

                    // Example: installed 1.2 and available 1.3 means an update is needed.
                    // Installed 1.3 and available 1.3 means none is. An unparsable value on either
                    // side counts as an update, as long as something related is purchased or
                    // licensed.
                    bool updateAvailable = sharedDatabasePriceLoaded && (latestVersion == null || availableVersion == null || availableVersion > latestVersion);

                    result.Add(new DownloadPlan
                    {
                        ProductId = dbProductIdentifier,
                        IsPrimary = kvp.Value.IsPrimary,
                        IsPurchased = kvp.Value.IsPurchased,
                        IsLicensed = kvp.Value.IsLicensed,
                        NeedsUpdate = updateAvailable
                    });
                }
            }

            return result;
        }

        /// <summary>
        /// With a download list, the button shows only when every download is cancelled or in some
        /// other state that is not Running, NotStarted or Completed, and the item is restorable. An
        /// empty list satisfies All. Without a list, being restorable or passing CanDownload on
        /// AppBootstrap.Index is enough.
        /// </summary>
        internal bool CanShowDownload(ProductViewModel productViewModel)
        {
            if (productViewModel.Downloads != null)
            {
                // None of the product's downloads is running, waiting or completed.
                return productViewModel.Downloads.All(x => x.State != OperationState.Running && x.State != OperationState.NotStarted && x.State != OperationState.Completed)
                        && productViewModel.Item.IsRestorable;
            }

            // The product has no downloads yet.
            return productViewModel.Item.IsRestorable || AppBootstrap.Index.CanDownload(productViewModel.Item);
        }

        /// <summary>
        /// Filters the group's products through CanShowDownload. If any of them uses cached
        /// content, a single download request is made for the first product in the filtered list;
        /// otherwise each product is requested separately.
        /// </summary>
        internal void ProcessDownloadQueue(ProductGroup addOnViewModels)
        {
            if (addOnViewModels != null)
            {
                var allProducts = addOnViewModels.ProductsById.Values.Where(x => AppBootstrap.Index.CanShowDownload(x)).ToList();
                if (allProducts.Any(x => x.Item.IsCached))
                {
                    // Indexing [0] is safe because Any has just found at least one element.
                    AppBootstrap.Index.HandleDownloadRequest(allProducts[0].Item.ProductId);
                }
                else
                {
                    foreach (ProductViewModel productViewModel in allProducts)
                    {
                        AppBootstrap.Index.HandleDownloadRequest(productViewModel.Item.ProductId);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same gate on existing downloads as StartSharedDatabaseDownload. Cached content
        /// takes the shared-database path. Any other content gets a fresh list and a single
        /// download through the licensing provider. Only InvalidOperationException is caught and
        /// logged.
        /// </summary>
        private void StartFeatureDownload(string productIdentifier, ProductViewModel productViewModel)
        {
            try
            {
                var downloads = productViewModel != null ? productViewModel.Downloads : null;
                if (downloads == null || downloads.Count == 0
                        || downloads.Any(x => x.State != OperationState.Running && x.State != OperationState.NotStarted && x.State != OperationState.Cancelled))
                {
                    if (productViewModel.Item.IsCached)
                    {
                        StartSharedDatabaseDownload(productViewModel);
                    }
                    else
                    {
                        // The list is created before StartDownload, because StartDownload adds to
                        // productViewModel.Downloads without a null check.
                        productViewModel.Downloads = new List<DownloadProgress>();
                        StartDownload(productIdentifier, productViewModel, licensingProvider);
                    }
                }
            }
            catch (InvalidOperationException e)
            {
                billingService.LogException(e);
            }
        }

        /// <summary>
        /// The download is added to the view model before Start, so the progress callbacks that
        /// arrive through OnDownloadStarted and OnDownloadUpdated can already find it in the list.
        /// </summary>
        private void StartDownload(string productIdentifier, ProductViewModel productViewModel, IFeatureDownloader product)
        {
            FeatureDownload download = new FeatureDownload(billingService, new List<string> { productIdentifier }, this, product);
            productViewModel.Downloads.Add(download);
            download.Start(productIdentifier);
        }

        /// <summary>
        /// Checks are made in this order: the user already holds a covering add-on; the purchase is
        /// blocked for lack of a license; a license can grant the add-on for free; no other
        /// adapters are registered; otherwise the billing purchase starts. The first check that
        /// applies decides the result.
        /// </summary>
        internal void RequestAddOnPurchase(string productIdentifier)
        {
            // Check for available additional devices.
            ParseProductIdentifier(productIdentifier, out int numDevices, out string featureIdentifier);
            // The number parsed from the id is passed as the manufacturer identifier. A value of
            // -1 (no number) skips this check.
            if (numDevices != -1 && HasFeatureOrRequestable(numDevices, featureIdentifier))
            {
                RaisePurchaseMessage(new ItemEventArgs(productIdentifier, WelmeBex.Resources.General.Strings.AllModelYearsAddOnsAlreadyPurchasedText,
                                     WelmeBex.Resources.General.Strings.AlreadyPurchasedAllAddOnThisAddOnNotRequiredText, false));
                return;
            }

            // Check for availability.
            if (!CanPurchase(productIdentifier, out string failureReason, out string recoverabilitySuggestion))
            {
                // Send message that add on is unavailable.
                RaisePurchaseMessage(new ItemEventArgs(productIdentifier, failureReason, recoverabilitySuggestion, false));
            }
            else if (HasEligibleAdapters(productIdentifier))
            {
                // Make the add-on available.
                ShowFreeAddOnDialog(productIdentifier);
            }
            else if (!HasNonEligibleRegisteredAdapters(productIdentifier))
            {
                // The default text says the add-on is no longer for sale. It is replaced with a
                // prompt to connect when the cached flag reports a connected adapter that is not
                // registered and not eligible.
                string suggestion = Strings.AddOnNoLongerForSaleText;
                if (HasNonEligibleConnectedAdapters(productIdentifier))
                {
                    suggestion = Strings.ConnectToOBDLinkDeviceAndVehicleToPurchaseAddOn;
                }

                // Send message that no add-ons are still available for sale.
                RaisePurchaseMessage(new ItemEventArgs(productIdentifier, Strings.AddOnUnavailableText, suggestion, false));
            }
            else
            {
                // Continue with the purchase flow (expected path).
                PurchaseProduct(productIdentifier);
            }
        }

        /// <summary>
        /// After the prefix is removed, the id is split on '.'. The first piece is the feature
        /// identifier and the second is parsed as a count. For example, "abc.2" gives "abc" and 2,
        /// while "abc.x" gives "abc" and -1. The id must contain at least one '.', because piece
        /// [1] is read without a length check.
        /// </summary>
        private void ParseProductIdentifier(string productIdentifier, out int numDevices, out string featureIdentifier)
        {
            var featureDevices = RemoveProductPrefix(productIdentifier).Split('.');
            featureIdentifier = featureDevices[0];

            if (!int.TryParse(featureDevices[1], out numDevices))
            {
                numDevices = -1;
            }
        }

        /// <summary>
        /// Runs the license request on a background thread and waits on .Result there. On success
        /// the license list is re-read and, on the main thread, stored, announced with
        /// ProductChanged and followed by a download request. When no add-ons remain, the user is
        /// told and the licenses are restored synchronously on the same worker. Any other error
        /// only shows the message from the result.
        /// </summary>
        private void RequestFreeAddOn(string productIdentifier, string serialNumber)
        {
            BackgroundRunner.Run(() =>
            {
                var requestResult = licensingProvider.RequestLicenseFeatureAsync(serialNumber, RemoveProductPrefix(productIdentifier)).Result;
                if (requestResult.Success)
                {
                    var updatedLicenseInformation = licensingProvider.GetEligibleAdapterLicenseInformation();
                    BackgroundRunner.RunOnMainThread(() =>
                    {
                        licenseInformation = updatedLicenseInformation;
                        RaiseProductChanged(new ProductEventArgs(productIdentifier));
                        HandleDownloadRequest(productIdentifier);
                    });
                    return;
                }

                if (requestResult.Error == global::d.AddOnError.NoRemainingAddOnsAvailable)
                {
                    BackgroundRunner.RunOnMainThread(() => RaisePurchaseMessage(new ItemEventArgs(productIdentifier, Strings.UnableToGetFreeAddOnText, requestResult.Message, false)));
                    RestoreLicensesAsync().Wait();
                    return;
                }

                BackgroundRunner.RunOnMainThread(() => RaisePurchaseMessage(new ItemEventArgs(productIdentifier, Strings.UnableToGetFreeAddOnText, requestResult.Message, false)));
            });
        }

        /// <summary>
        /// Subscribed to DeviceFileStore.StorageChanged in the constructor. Every storage change
        /// refreshes the license information in the background, and errors are logged.
        /// </summary>
        private void OnStorageChanged(object sender, System.EventArgs e)
        {
            try
            {
                UpdateForLicensingInformation();
            }
            catch (System.Exception ex)
            {
                AppBootstrap.ErrorReporter.LogException(ex);
            }
        }

        /// <summary>
        /// Returns the first feature whose ProductIds holds the exact id, compared
        /// case-sensitively. It returns null when Entitlements is null or no feature matches.
        /// </summary>
        private FeatureDefinition FindFeature(string productIdentifier)
        {
            var productFeatures = Entitlements;
            if (productFeatures != null)
            {
                return productFeatures.FirstOrDefault(x => x.ProductIds.Contains(productIdentifier));
            }

            return null;
        }

        /// <summary>
        /// Searches the groups in order and returns the first match. addOns is read into a local
        /// without taking addOnsLock, so a list being replaced by LoadProducts is not seen
        /// half-built.
        /// </summary>
        private ProductViewModel GetProductViewModel(string productIdentifier)
        {
            var groups = addOns;
            if (groups != null)
            {
                foreach (ProductGroup addOn in groups)
                {
                    if (addOn.ProductsById.ContainsKey(productIdentifier))
                    {
                        return addOn.ProductsById[productIdentifier];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// The first call builds the groups and view models from the snapshots. Later calls keep
        /// the existing view models and only recompute their supported vehicles, ignoring
        /// rawAddOnInformation. The vehicle database handle is closed in finally even when building
        /// fails. The method returns the addOns field after the lock is released.
        /// </summary>
        internal List<ProductGroup> LoadProducts(List<ProductGroupSnapshot> rawAddOnInformation)
        {
            var allMakes = DescriptorCatalog.GetVehicles();
            DescriptorSessionHandle vehicleMakeDb = null;

            try
            {
                vehicleMakeDb = DescriptorService.__nda4d3da1daaceba9b7263545().OpenMakeDatabase();
                lock (addOnsLock)
                {
                    if (addOns == null || addOns.Count == 0)
                    {
                        List<ProductGroup> raw = new List<ProductGroup>(rawAddOnInformation.Count);

                        foreach (ProductGroupSnapshot rawAddOn in rawAddOnInformation)
                        {
                            // ProductsById uses Dictionary.Add, so two products with the same
                            // ProductId in one snapshot throw an ArgumentException.
                            ProductGroup addOn = new ProductGroup { Name = rawAddOn.Token, Description = rawAddOn.OrderId, Products = new List<ProductViewModel>(rawAddOn.Products.Count), ProductsById = new Dictionary<string, ProductViewModel>(rawAddOn.Products.Count), Summary = rawAddOn.Receipt, UsesSharedDatabase = rawAddOn.IsConsumed };
                            foreach (ProductItem productViewModel in rawAddOn.Products)
                            {
                                ProductViewModel productViewModelLocal = new ProductViewModel(productViewModel);
                                addOn.Products.Add(productViewModelLocal);
                                addOn.ProductsById.Add(productViewModel.ProductId, productViewModelLocal);

                                var models = GetSupportedVehicles(allMakes, vehicleMakeDb, productViewModel);
                                productViewModelLocal.SupportedVehicles = models;
                            }

                            raw.Add(addOn);
                        }

                        addOns = raw;
                    }
                    else
                    {
                        foreach (ProductGroup addOn in addOns)
                        {
                            foreach (ProductViewModel productViewModel in addOn.Products)
                            {
                                var metaData = productViewModel.Item;

                                var models = GetSupportedVehicles(allMakes, vehicleMakeDb, metaData);
                                productViewModel.SupportedVehicles = models;
                            }
                        }
                    }
                }
            }
            finally
            {
                DescriptorService.__nda4d3da1daaceba9b7263545().CloseVehicleDatabase(vehicleMakeDb);
            }

            return addOns;
        }

        /// <summary>
        /// Returns the descriptors of the user's vehicles that this product covers. Vehicles must
        /// match the product metadata, belong to one of its manufacturers and be accepted by the
        /// make database at the content version. Vehicles whose manufacturer set names GroupOne,
        /// GroupTwo or GroupThree are also added through the matching DescriptorService check, with
        /// only the first group found applying. With no vehicles at all, the result is empty.
        /// </summary>
        private static List<string> GetSupportedVehicles(IList<Vehicle2> allMakes, DescriptorSessionHandle vehicleMakeDb, ProductItem metaData)
        {
            var models = new List<string>();
            if (allMakes.Count > 0)
            {
                var productMetadata = ProductTextCache.GetMetadata(metaData.ProductId);
                Version contentVersion;
                // The content version comes from the item's Signature. If the signature is not a
                // version, null is passed to IsVehicleSupported.
                Version.TryParse(metaData.Signature, out contentVersion);
                // Manufacturer names are lowercased with the invariant culture on both sides, so
                // the match ignores case.
                var manufacturers = new HashSet<string>(productMetadata.Manufacturers.Select(x => x.ToLowerInvariant()));

                var makes = allMakes.Where(x => productMetadata.Supports(x.__nf28a7ef78b1e6a3d720fff9d()) && manufacturers.Contains(x.__nf7671084eb62ff2ad534a1bf().ToLowerInvariant()))
                                    .Where(x => vehicleMakeDb.IsVehicleSupported(x.__nf28a7ef78b1e6a3d720fff9d(), x.__nf7671084eb62ff2ad534a1bf(), x.Model, x.Engine, contentVersion))
                                    .ToList();
                if (manufacturers.Contains(ProductTextCache.GroupOne.ToLowerInvariant()))
                {
                    makes.AddRange(allMakes.Where(x => productMetadata.Supports(x.__nf28a7ef78b1e6a3d720fff9d()) && DescriptorService.__nda4d3da1daaceba9b7263545().__ne2ee9cbda7717001c3d506e4(x.__nf7671084eb62ff2ad534a1bf())));
                }
                else if (manufacturers.Contains(ProductTextCache.GroupTwo.ToLowerInvariant()))
                {
                    makes.AddRange(allMakes.Where(x => productMetadata.Supports(x.__nf28a7ef78b1e6a3d720fff9d()) && DescriptorService.__nda4d3da1daaceba9b7263545().__n44c2bfa7ad82befcf4a38863(x.__nf7671084eb62ff2ad534a1bf())));
                }
                else if (manufacturers.Contains(ProductTextCache.GroupThree.ToLowerInvariant()))
                {
                    makes.AddRange(allMakes.Where(x => productMetadata.Supports(x.__nf28a7ef78b1e6a3d720fff9d()) && DescriptorService.__nda4d3da1daaceba9b7263545().__n140b5c5f161d4b22f81bf4f1(x.__nf7671084eb62ff2ad534a1bf())));
                }

                if (makes.Count > 0)
                {
                    models.AddRange(makes.Select(x => x.GetDescriptor()));
                }
            }

            return models;
        }

        /// <summary>
        /// Thin wrapper over ProductTextCache.GetFeature; it keeps no state of its own.
        /// </summary>
        internal static IChoice GetFeatureItem(int numDevices, string featureIdentifier)
        {
            return ProductTextCache.GetFeature(numDevices, featureIdentifier);
        }

        /// <summary>
        /// The returned list comes straight from the cache. HasFeature filters it into a new list
        /// and does not change it.
        /// </summary>
        internal static List<IChoice> GetFeatureList(int deviceManufacturerIdentifier, string adapterIdentifier)
        {
            return ProductTextCache.GetFeatures(deviceManufacturerIdentifier, adapterIdentifier);
        }

        internal List<string> GetAllProductIdentifiers()
        {
            // Flattens every feature's product ids in declaration order. An id listed by two
            // features appears twice.
            return Entitlements.Select(x => x).SelectMany(x => x.ProductIds).ToList();
        }

        /// <summary>
        /// Starts with the persisted billing purchases, then adds one unpurchased item per entry of
        /// every eligible license, read synchronously from the provider. The same feature on two
        /// licenses appears twice. persistedPurchases and licensingProvider must both be set first.
        /// </summary>
        internal List<InstalledFeature> GetAdapterLicenseItems()
        {
            var consumableProducts = GetPurchasedItems();

            var adapterLicensing = licensingProvider.GetEligibleAdapterLicenseInformation();
            foreach (var licenseInfo in adapterLicensing)
            {
                var adapterProducts = licenseInfo.Entries.Select(x => new InstalledFeature
                {
                    Identifier = x.Identifier,
                    IsPurchased = false,
                    Descriptor = BillingContext.Current.GetInstalledDescriptor(AddProductPrefix(x.Identifier)),
                    Version = BillingContext.Current.GetInstalledVersion(AddProductPrefix(x.Identifier))
                }).ToList();
                consumableProducts.AddRange(adapterProducts);
            }

            return consumableProducts;
        }

        /// <summary>
        /// Gets the message displayed to a user when they are prompted regarding a product.
        /// </summary>
        /// <param name="productViewModel">The product's view model.</param>
        /// <returns>The formatted message.</returns>
        internal static string BuildDownloadDescription(ProductViewModel productViewModel)
        {
            string separator = (string)App.StringTable.TextAt238Len2();
            StringBuilder message = new StringBuilder();
            message.AppendLine(productViewModel.Item.Description);
            message.AppendLine();

            if (productViewModel.Item.ProductId.Contains(separator + FeatureCodeOne.Code + separator) ||
                    productViewModel.Item.ProductId.Contains(separator + FeatureCodeTwo.Code + separator) ||
                    productViewModel.Item.ProductId.Contains(separator + FeatureCodeThree.Code + separator))
            {
                message.AppendLine(Strings.EnhancedTroubleCodesExplanationMessage);
            }
            else if (productViewModel.Item.ProductId.Contains(separator + GatewayFeatureCode.Code + separator))
            {
                message.AppendLine(WelmeBex.Resources.General.Strings.ClearingEnhancedCodesGatewayModuleNotPossibleWarningText);
            }
            else
            {
                message.AppendLine(WelmeBex.Resources.General.Strings.EnhancedDiagnosticsExplanationMessage);
            }

            message.AppendLine();
            var supportedVehicles = productViewModel.SupportedVehicles;
            // SupportedVehicles must already be set; LoadProducts fills it for every view model it
            // handles.
            if (supportedVehicles.Count == 0)
            {
                message.AppendLine(WelmeBex.Resources.General.Strings.YouHaveNoVehiclesSupportedByThisAddOnMessage);
            }
            else
            {
                message.AppendLine(WelmeBex.Resources.General.Strings.YouHaveTheFollowingVehiclesSupportedByThisAddOnText);
                foreach (var supportedVehicle in supportedVehicles)
                {
                    message.AppendLine();
                    message.Append((string)App.StringTable.TextAt24458Len8());
                    message.AppendLine(supportedVehicle);
                }
            }

            // If the product has compatible device adapters, include them in the message displayed to the user prompting purchase.
            if (!productViewModel.Item.IsBillingAvailable && AppBootstrap.Index.IsFeatureOwned(productViewModel.Item.ProductId))
            {
                List<string> compatibleDevices = AppBootstrap.Index.GetCompatibleAdapterNames(productViewModel.Item.ProductId);
                message.AppendLine();
                message.AppendLine();
                message.AppendLine(Strings.ThisAddOnWorksWithFollowingAdaptersText);
                foreach (var compatibleDevice in compatibleDevices)
                {
                    message.AppendLine();
                    message.Append((string)App.StringTable.TextAt24458Len8());
                    message.AppendLine(compatibleDevice);
                }
            }

            return message.ToString();
        }

        /// <summary>
        /// Drops ProductPrefix.Length + 1 characters without checking what they are. With a prefix
        /// of length n, an id of n + 1 characters or fewer, or a null id, gives an empty string,
        /// which no license entry or feature matches.
        /// </summary>
        internal static string RemoveProductPrefix(string productIdentifier)
        {
            int prefixLen = ProductPrefix.Length + 1;
            if (productIdentifier != null && productIdentifier.Length > prefixLen)
            {
                return productIdentifier.Substring(prefixLen);
            }

            return string.Empty;
        }

        internal static string AddProductPrefix(string productId)
        {
            // The format string comes from the string table, with ProductPrefix as argument 0 and
            // productId as argument 1.
            return string.Format((string)App.StringTable.TextAt4720Len14(), ProductPrefix, productId);
        }

        /// <summary>
        /// Only ids with exactly one '.' are accepted. The part before the dot gets the suffix
        /// appended, and anything else gives an empty string.
        /// </summary>
        internal static string GetBaseProductId(string productIdentifier)
        {
            string[] productPieces = productIdentifier.Split('.');
            if (productPieces != null && productPieces.Length == 2)
            {
                return productPieces[0] + (string)App.StringTable.TextAt13058Len8();
            }

            return string.Empty;
        }
        #endregion

        #region Private and Protected Event Dispatch Methods
        internal event EventHandler<ProductEventArgs> ProductChanged;

        /// <summary>
        /// Each Raise method copies the delegate into a local first, so a subscriber removing
        /// itself between the null check and the call cannot cause a NullReferenceException.
        /// Handlers run synchronously on the caller's thread.
        /// </summary>
        internal void RaiseProductChanged(ProductEventArgs e)
        {
            var handler = ProductChanged;
            handler?.Invoke(this, e);
        }

        /// <summary>
        /// Raised with failure and suggestion texts, or with Enabled set when the user picks a paid
        /// purchase in the free add-on dialog.
        /// </summary>
        internal event EventHandler<ItemEventArgs> PurchaseMessageRaised;

        internal void RaisePurchaseMessage(ItemEventArgs e)
        {
            var handler = PurchaseMessageRaised;
            handler?.Invoke(this, e);
        }

        /// <summary>
        /// Raised from OnDownloadStarted. Exceptions from handlers are logged there and are not
        /// rethrown.
        /// </summary>
        internal event EventHandler<DownloadEventArgs> DownloadStarted;

        internal void RaiseDownloadStarted(DownloadEventArgs e)
        {
            var handler = DownloadStarted;
            handler?.Invoke(this, e);
        }

        internal event EventHandler<DownloadEventArgs> DownloadUpdated;

        internal void RaiseDownloadUpdated(DownloadEventArgs e)
        {
            var handler = DownloadUpdated;
            handler?.Invoke(this, e);
        }

        /// <summary>
        /// Raised by NotifyEligibleAdapters just before the licenses are restored in the
        /// background.
        /// </summary>
        internal event EventHandler EligibilityChanged;

        internal void RaiseEligibilityChanged(System.EventArgs e)
        {
            var handler = EligibilityChanged;
            handler?.Invoke(this, e);
        }

        /// <summary>
        /// Raised on the main thread after RestoreLicensesAsync, including when the restore threw.
        /// </summary>
        internal event EventHandler<LicenseRestoredEventArgs> LicenseRestored;

        internal void RaiseLicenseRestored(LicenseRestoredEventArgs e)
        {
            var handler = LicenseRestored;
            handler?.Invoke(this, e);
        }
        #endregion

        #region ILicensingObserver
        internal bool HasProducts
        {
            // False until ReloadPersistedPurchases has run, and also when no purchases are
            // persisted.
            get => persistedPurchases != null ? persistedPurchases.Count > 0 : false;
        }

        /// <summary>
        /// The locks are created before anything else that could use them. BillingContext.Current
        /// is shared static state, so building a second store repoints it. The purchase store is
        /// initialized before Initialize reads from it. Subscribing to the static StorageChanged
        /// event keeps this instance referenced by that event.
        /// </summary>
        internal ProductStore(BillingService billingService, string applicationKey, string licenseKey, string storeName)
        {
            addOnsLock = new object();
            pendingLock = new object();

            this.billingService = billingService;
            BillingContext.Current.ApplicationKey = applicationKey;
            BillingContext.Current.LicenseKey = licenseKey;
            BillingContext.Current.Store = this;

            purchaseStore = new PurchaseStore(storeName);
            purchaseStore.Initialize();
            Entitlements = ProductTextCache.AllFeatures;

            DeviceFileStore.StorageChanged += new System.EventHandler(OnStorageChanged);
        }

        /// <summary>
        /// Initializes the store for use. This needs to be invoked before using it for
        /// license checking.
        /// </summary>
        internal void Initialize()
        {
            // Persisted purchases are loaded, raising ProductsLoaded, before the billing context
            // is refreshed, so license checks made during the refresh can see them.
            ReloadPersistedPurchases();
            BillingContext.Current.Refresh();
        }

        /// <summary>
        /// Returns null until QueryAvailableProducts has filled products, and for ids that the
        /// billing store did not return.
        /// </summary>
        internal ProductItem GetProduct(string productIdentifier)
        {
            ProductItem purchaseInformation = null;
            if (products != null && products.TryGetValue(productIdentifier, out purchaseInformation))
            {
                return purchaseInformation;
            }

            return null;
        }

        /// <summary>
        /// Loads the device files on a background thread; a failure is logged and does not stop the
        /// query. Only a synced device database leads to the product query, which runs on the main
        /// thread. Otherwise the optional callback runs on the main thread instead.
        /// </summary>
        internal void QueryPurchases(System.Action queryNotInitiatedAction = null)
        {
            BackgroundRunner.Run(() =>
            {
                try
                {
                    DeviceFileStore.LoadDevices(AppBootstrap.DataFolder, AppBootstrap.DatabaseDirectory);
                }
                catch (System.Exception e)
                {
                    AppBootstrap.ErrorReporter.LogException(e);
                }

                if (DeviceDatabase.IsSynced)
                {
                    BackgroundRunner.RunOnMainThread(QueryAvailableProducts);
                }
                else
                {
                    BackgroundRunner.RunOnMainThread(() =>
                    {
                        queryNotInitiatedAction?.Invoke();
                    });
                }
            });
        }

        private bool HasVersionInformation()
        {
            // Both dictionaries are filled by the same successful run of QueryAvailableProducts,
            // and both stay null until then.
            return products != null && sharedDatabaseVersions != null;
        }

        private bool HasVersion(string dbProductIdentifier)
        {
            // Product ids known to the billing store come first, then feature ids that have only a
            // server version.
            return products.ContainsKey(dbProductIdentifier) || sharedDatabaseVersions.ContainsKey(dbProductIdentifier);
        }

        /// <summary>
        /// The billing product's Signature wins over the server version. An id found in neither
        /// dictionary throws KeyNotFoundException, so HasVersion has to be checked first.
        /// </summary>
        private string GetAvailableVersion(string dbProductIdentifier)
        {
            if (!products.ContainsKey(dbProductIdentifier))
            {
                return sharedDatabaseVersions[dbProductIdentifier];
            }

            return products[dbProductIdentifier].Signature;
        }

        /// <summary>
        /// Replaces the version map completely. Each id must be a key in versions, because the
        /// indexer throws KeyNotFoundException for a missing one. The ids come from
        /// AddFeatureProductIds, and the same list also went to GetServerVersions.
        /// </summary>
        private void StoreSharedDatabaseVersions(List<string> shareDbIdentifiers, Dictionary<string, string> versions)
        {
            sharedDatabaseVersions = new Dictionary<string, string>();
            foreach (string productIdentifier in shareDbIdentifiers)
            {
                sharedDatabaseVersions.Add(productIdentifier, versions[productIdentifier]);
            }
        }

        /// <summary>
        /// For each feature, the product ids are joined with the returned listings and the
        /// ProductItems are looked up in productDictionary. Features with no matching listing are
        /// skipped. If this throws, one fallback group with empty Token and OrderId holds every
        /// listing instead. The productGroups field is set either way, and OnProductsQueried
        /// reports it.
        /// </summary>
        private List<ProductGroupSnapshot> BuildProductGroups(List<ProductListing> listings, Dictionary<string, ProductItem> productDictionary)
        {
            try
            {
                // Get all the features with purchase states / pricing.
                var result = new List<ProductGroupSnapshot>();
                foreach (FeatureDefinition feature in Entitlements)
                {
                    // The join follows the order of feature.ProductIds, and productDictionary is
                    // indexed without TryGetValue, so every listing's product id must be a key in
                    // it.
                    var featureSubscriptions = (from subscriptionProductId in feature.ProductIds
                                                join listing in listings on subscriptionProductId equals listing.ProductId
                                                select productDictionary[listing.Product.ProductId]).ToList();

                    if (featureSubscriptions != null && featureSubscriptions.Count > 0)
                    {
                        result.Add(new ProductGroupSnapshot(feature.Identifier, feature.Name, featureSubscriptions, feature.Description, feature.UsesSharedDatabase));
                    }
                }

                productGroups = result;
            }
            catch (System.Exception e)
            {
                var failedPurchaseInformation = new List<ProductGroupSnapshot>();

                // Token and OrderId are empty strings, not null, for the single fallback group.
                ProductGroupSnapshot failureInformation = new ProductGroupSnapshot
                {
                    Token = string.Empty,
                    OrderId = string.Empty,
                    Products = listings.Select(j => CreateProductItem(j)).ToList()
                };

                failedPurchaseInformation.Add(failureInformation);
                productGroups = failedPurchaseInformation;
                billingService.LogException(e);
            }

            return productGroups;
        }

        private void ReloadPersistedPurchases()
        {
            // ToDictionary throws ArgumentException if the store holds two records with the same
            // ProductIdentifier.
            var productIdToFeatures = purchaseStore.LoadAll().ToDictionary(x => x.ProductIdentifier, x => x);
            persistedPurchases = productIdToFeatures;
            // Raised after the field is replaced, so handlers already see the reloaded purchases.
            RaiseProductsLoaded(new ResultEventArgs());
        }

        /// <summary>
        /// Removes every local record whose product id is missing from the billing store's current
        /// purchased list, then reads the store again. Example: local [a, b] with billing [a]
        /// removes b and returns the re-read [a]. If nothing was removed, the first list is
        /// returned without a second read.
        /// </summary>
        private List<VerifiedPurchase> RemoveInvalidPurchases(List<string> validPurchaseProductIds)
        {
            bool updated = false;
            var persisted = purchaseStore.GetPersisted();
            foreach (VerifiedPurchase adapterFeature in persisted)
            {
                if (!validPurchaseProductIds.Contains(adapterFeature.ProductIdentifier))
                {
                    purchaseStore.Remove(adapterFeature);
                    updated = true;
                }
            }

            if (!updated)
            {
                return persisted;
            }

            return purchaseStore.GetPersisted();
        }

        /// <summary>
        /// Determines if a product identifier has a persisted purchase.
        /// </summary>
        /// <param name="productIdentifier">The product identifier.</param>
        /// <returns>True if the product identifier has a persisted purchase.</returns>
        private bool IsPurchased(string productIdentifier)
        {
            // Checks the full, prefixed product id, which is how SavePurchaseRecords keys records
            // from the billing product ids.
            return ContainsProduct(productIdentifier);
        }

        /// <summary>
        /// Determines if a product identifier has a persisted purchase.
        /// </summary>
        /// <param name="productIdentifier">The product identifier.</param>
        /// <returns>True if the product identifier has a persisted purchase.</returns>
        internal bool ContainsProduct(string productIdentifier)
        {
            return persistedPurchases?.ContainsKey(productIdentifier) ?? false;
        }

        /// <summary>
        /// pendingFeatures is only ever replaced as a whole, never changed in place, so copying the
        /// reference under the lock is enough for Contains to run safely outside it.
        /// </summary>
        internal bool IsPendingPurchase(string featureIdentifier)
        {
            List<string> features = null;
            lock (pendingLock)
            {
                features = pendingFeatures;
            }

            return features != null && features.Contains(featureIdentifier);
        }

        /// <summary>
        /// Gets the persisted <see cref="VerifiedPurchase"/> purchase record.
        /// </summary>
        /// <param name="productIdentifier"></param>
        /// <returns></returns>
        internal VerifiedPurchase GetCachedProduct(string productIdentifier)
        {
            var purchases = persistedPurchases;
            // Returns null when purchases have not been loaded yet, as well as for unknown ids.
            if (purchases != null && purchases.TryGetValue(productIdentifier, out VerifiedPurchase feature))
            {
                return feature;
            }

            return null;
        }

        private List<string> GetValidPurchaseIds()
        {
            var metaData = persistedPurchases;
            if (metaData != null)
            {
                // Keeps only records marked IsValid. GetDownloadStatuses uses them as the
                // purchased, non-primary entries.
                return metaData.Where(x => x.Value.IsValid).Select(x => x.Key).ToList();
            }

            return new List<string>(0);
        }

        /// <summary>
        /// Handles a request to download an add-on. Downloads the content of a purchase that belongs to this
        /// app, or starts the download of a licensed feature.
        /// </summary>
        internal void HandleDownloadRequest(string productIdentifier)
        {
            ProductViewModel productViewModel = GetProductViewModel(productIdentifier);
            if (productViewModel != null && productViewModel.Item.IsOwned)
            {
                Android.App.Activity activity = WelmeBex.Mobile.Applications.StaticApplication.CurrentActivity;
                if (activity != null)
                {
                    if (AppBootstrap.Platform2.GetConnection().IsConnectingOrConnected())
                    {
                        ShowDisconnectRequired();
                    }
                    else
                    {
                        // Check for downloads already in progress
                        var downloads = productViewModel != null ? productViewModel.Downloads : null;
                        if (downloads == null ||
                                downloads.Any(x => x.State != OperationState.Running && x.State != OperationState.NotStarted && x.State != OperationState.Cancelled))
                        {
                            // Get the most recent purchase information for the feature
                            var googlePlayPurchase = GetCachedProduct(productIdentifier);
                            // The record's PackageName must equal the running app's package name,
                            // so a purchase recorded for another package falls through to the
                            // license path.
                            if (googlePlayPurchase != null
                                    && googlePlayPurchase.PackageName == ((Context)activity).PackageName)
                            {
                                if (productViewModel.Item.IsCached)
                                {
                                    StartSharedDatabaseDownload(productViewModel);
                                }
                                else
                                {
                                    DownloadPurchasedFeature(activity, productIdentifier, googlePlayPurchase);
                                }
                            }
                            else if (HasFeatureEntitlement(productIdentifier))
                            {
                                // A licensed item that is not purchased, or is purchased with a
                                // valid signature, can download. A purchased item with an invalid
                                // signature instead gets its cached product texts cleared and
                                // reloaded in the background.
                                if (!productViewModel.Item.IsPurchased || productViewModel.Item.IsSignatureValid)
                                {
                                    StartFeatureDownload(productIdentifier, productViewModel);
                                }
                                else
                                {
                                    BackgroundRunner.Run(() =>
                                    {
                                        ProductTextCache.ClearCache();
                                        ProductTextCache.Reload();
                                    });
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Downloads a feature based upon a valid Google Play purchase receipt.
        /// </summary>
        /// <param name="initiatingContext">The context that requested the feature download.</param>
        /// <param name="pId">The product identifier string to download the feature for.</param>
        /// <param name="purchase">The Google Play purchase receipt associated with the product identifier.</param>
        private void DownloadPurchasedFeature(Context initiatingContext, string pId, VerifiedPurchase purchase)
        {
            var productViewModel = GetProductViewModel(pId);
            var downloads = productViewModel != null ? productViewModel.Downloads : null;
            if (downloads == null ||
                    downloads.Any(x => x.State != OperationState.Running && x.State != OperationState.NotStarted && x.State != OperationState.Cancelled))
            {
                if (AppBootstrap.Platform2.GetConnection().IsConnectingOrConnected())
                {
                    ShowDisconnectRequired();
                }
                else
                {
                    // Create and append the new download.
                    DownloadOperation download = new DownloadOperation(billingService, new List<string> { pId }, this);
                    productViewModel.Downloads = new List<DownloadProgress>(1) { download };
                    BeginPurchasedDownload(download, purchase);
                }
            }
        }

        /// <summary>
        /// Does nothing when no activity is shown. The confirm dialog's disconnect action shows a
        /// busy dialog, awaits the disconnect, logs any failure and then dismisses the busy dialog,
        /// ignoring errors while dismissing. The outer catch logs a failure in showing the busy
        /// dialog itself. No download is restarted afterwards, so the user has to request it again.
        /// </summary>
        private static void ShowDisconnectRequired()
        {
            var currentActivity = WelmeBex.Mobile.Applications.StaticApplication.CurrentActivity;
            if (currentActivity != null)
            {
                DialogHelper.ShowConfirmDialog(currentActivity, WelmeBex.Resources.General.Strings.MustDisconnectBeforeDownloadContentForProductText, WelmeBex.Resources.General.Strings.DownloadRequiresDisconnectText,
                            WelmeBex.Resources.General.Strings.OKText, WelmeBex.Resources.General.Strings.DisconnectText, null,
                            async () =>
                            {
                                try
                                {
                                    var dialog = DialogHelper.ShowBusyDialog(currentActivity, WelmeBex.Resources.General.Strings.DisconnectingEllipsisText, string.Empty, padad.ProgressStyle.Simple, null);
                                    try
                                    {
                                        await AppBootstrap.ConnectionService.DisconnectAsync();
                                    }
                                    catch (System.Exception ex)
                                    {
                                        AppBootstrap.ErrorReporter.LogException(ex);
                                    }
                                    finally
                                    {
                                        try
                                        {
                                            DialogHelper.DismissDialog(dialog);
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                                catch (System.Exception ex)
                                {
                                    AppBootstrap.ErrorReporter.LogException(ex);
                                }
                            });
            }
        }

        /// <summary>
        /// With no known licenses, nothing is raised and nothing is restored. Otherwise
        /// EligibilityChanged fires first, then the synchronous restore runs on a background thread
        /// and ends with LicenseRestored.
        /// </summary>
        internal void NotifyEligibleAdapters()
        {
            var information = licenseInformation;
            if (information != null && information.Count > 0)
            {
                RaiseEligibilityChanged(System.EventArgs.Empty);
                BackgroundRunner.Run(RestoreLicenses);
            }
        }

        /// <summary>
        /// Shows the free add-on dialog with the licenses that can grant this product, and with
        /// callbacks for a paid purchase, a free request and choosing a paid purchase. The dialog
        /// manager is disposed when Show returns.
        /// </summary>
        private void ShowFreeAddOnDialog(string productIdentifier)
        {
            var activity = WelmeBex.Mobile.Applications.StaticApplication.CurrentActivity;
            if (activity != null)
            {
                var information = licenseInformation;
                if (information != null)
                {
                    var featureLicensingInformation = GetEligibleLicenses(information, productIdentifier);
                    bool splitFeatureUpgrade = HasNonEligibleRegisteredAdapters(productIdentifier);
                    using (var dialogManager = new DialogManager(activity))
                    {
                        var prompt = new App.Dialogs.FreeAddOnDialog(featureLicensingInformation, productIdentifier, PurchaseProduct, RequestFreeAddOn, OnPurchaseSelected);
                        prompt.Show(dialogManager, splitFeatureUpgrade);
                    }
                }
            }
        }

        private List<InstalledFeature> GetPurchasedItems()
        {
            // persistedPurchases must be loaded, because Select is called on it without a null
            // check. Identifiers are stored without the prefix, while the installed descriptor and
            // version are looked up with the full key.
            var members = persistedPurchases.Select(x => new InstalledFeature
            {
                Identifier = RemoveProductPrefix(x.Key),
                IsPurchased = true,
                Descriptor = BillingContext.Current.GetInstalledDescriptor(x.Key),
                Version = BillingContext.Current.GetInstalledVersion(x.Key)
            }).ToList();
            return members;
        }

        /// <summary>
        /// Implements ILicenseStatusProvider. It is valid only when a billing purchase is persisted
        /// for the id; features held only through an adapter license are not counted.
        /// </summary>
        public LicenseStatus GetLicenseStatus(string productIdentifier)
        {
            var status = new LicenseStatus();
            status.SetValid(HasPurchase(productIdentifier));
            return status;
        }

        private bool HasPurchase(string productIdentifier)
        {
            var members = persistedPurchases;
            // Takes an id without the prefix and adds it before the lookup, unlike
            // ContainsProduct, which expects the prefixed id.
            return productIdentifier != null && members != null && members.ContainsKey(AddProductPrefix(productIdentifier));
        }

        internal event EventHandler StateChanged;

        internal void RaiseStateChanged(System.EventArgs e)
        {
            var handler = StateChanged;
            handler?.Invoke(this, e);
        }

        internal event EventHandler<PurchasesRestoredEventArgs> PurchasesUpdated;

        internal void RaisePurchasesUpdated(PurchasesRestoredEventArgs e)
        {
            var handler = PurchasesUpdated;
            handler?.Invoke(this, e);
        }

        internal event EventHandler<ResultEventArgs> ProductsLoaded;

        internal void RaiseProductsLoaded(ResultEventArgs e)
        {
            var handler = ProductsLoaded;
            handler?.Invoke(this, e);
        }

        internal event EventHandler<ProductIdsEventArgs> ProductsAvailable;

        protected void RaiseProductsAvailable(ProductIdsEventArgs e)
        {
            var handler = ProductsAvailable;
            handler?.Invoke(this, e);
        }

        internal event EventHandler<ProductIdsEventArgs> ProductsUnavailable;

        protected void RaiseProductsUnavailable(ProductIdsEventArgs e)
        {
            var handler = ProductsUnavailable;
            handler?.Invoke(this, e);
        }

        protected string ProductPanelName => App.Location.Panel.ComposedKey;

        /// <summary>
        /// Manages the search for available products.
        /// </summary>
        private void QueryAvailableProducts()
        {
            // Check if the query has already been performed.
            var groups = productGroups;
            // A previous successful query leaves productGroups filled, so this reports them again
            // without connecting to billing. A failed query leaves it unset, and the next call
            // queries again.
            if (groups != null && groups.Count > 0)
            {
                RaisePurchasesUpdated(new PurchasesRestoredEventArgs(true, groups));
                return;
            }

            // The billing instance is taken on the calling thread and shared by the background
            // work and its finally block.
            IInAppBilling billing = CrossInAppBilling.Current;
            BackgroundRunner.RunLongRunning(async () =>
            {
                try
                {
                    try
                    {
                        // ConnectAsync(true) returning false is logged and reported as a failed
                        // query. The finally block still calls DisconnectAsync.
                        if ((await billing.ConnectAsync(true).ConfigureAwait(false)) == false)
                        {
                            AppBootstrap.ErrorReporter.LogInfo(BillingConnectionFailedMessage);
                            BackgroundRunner.RunOnMainThread(OnProductsQueryFailed);
                            return;
                        }

                        var currentlyAvailableProductIdentifiers = GetAllProductIdentifiers();
                        var allProducts = new List<InAppBillingProduct>(currentlyAvailableProductIdentifiers.Count);

                        // The API has a 20 item limit for querying product information at once.
                        for (int index = 0; index < currentlyAvailableProductIdentifiers.Count; index += 20)
                        {
                            string[] itemsToQuery = currentlyAvailableProductIdentifiers.Skip(index).Take(20).ToArray();
                            var productInformation = await billing.GetProductInfoAsync(ItemType.InAppPurchase, itemsToQuery).ConfigureAwait(false);
                            // A null result for one batch is skipped, and the remaining batches
                            // are still queried.
                            if (productInformation != null)
                            {
                                allProducts.AddRange(productInformation);
                            }
                        }

                        // Only owned or licensed products that are also for sale decide which
                        // shared-database features and server versions are fetched. Listings and
                        // products are still built from every returned product.
                        var availableProductIds = allProducts.Select(x => x.ProductId).Where(IsAvailableProduct).ToList();
                        var availableFeaturesAndProducts = AddFeatureProductIds(availableProductIds);
                        var versions = GetServerVersions(availableProductIds);
                        var listings = CreateListings(allProducts, versions);

                        // Store an updated dictionary for the available products that were looked up.
                        products = listings.ToDictionary(x => x.Product.ProductId, ToProductItem);
                        // Products and versions are stored before BuildProductGroups runs, and
                        // BuildProductGroups reads the products dictionary passed to it.
                        StoreSharedDatabaseVersions(availableFeaturesAndProducts, versions);
                        BuildProductGroups(listings, products);
                        BackgroundRunner.RunOnMainThread(OnProductsQueried);
                    }
                    catch (InAppBillingPurchaseException e)
                    {
                        AppBootstrap.ErrorReporter.LogException(e);
                        // For ServiceUnavailable, this call also posts OnBillingServiceUnavailable
                        // to the main thread, which raises StateChanged.
                        GetPurchaseErrorMessage(e.PurchaseError, out string failureMessage, out string suggestion);
                        BackgroundRunner.RunOnMainThread(OnPurchaseQueryFailed);
                    }
                    catch (System.Exception e)
                    {
                        AppBootstrap.ErrorReporter.LogException(e);
                        BackgroundRunner.RunOnMainThread(OnProductQueryError);
                    }
                }
                finally
                {
                    try
                    {
                        // Disconnect errors are swallowed so they cannot replace the outcome
                        // already posted to the main thread.
                        await billing.DisconnectAsync().ConfigureAwait(false);
                    }
                    catch
                    {
                    }
                }
            });
        }

        /// <summary>
        /// With no matching feature, the product is treated as neither using the shared database
        /// nor being for sale.
        /// </summary>
        private ProductItem CreateProductItem(ProductListing listing)
        {
            FeatureDefinition feature = FindFeature(listing.ProductId);
            bool usesSharedDatabase = feature != null && feature.UsesSharedDatabase;
            bool isForSale = feature != null && feature.IsForSale;
            return new ProductItem(listing.Product, usesSharedDatabase, isForSale, listing.Version);
        }

        private List<ProductListing> CreateListings(List<InAppBillingProduct> allProducts, Dictionary<string, string> versions)
        {
            var listings = new List<ProductListing>(allProducts.Count);
            foreach (InAppBillingProduct product in allProducts)
            {
                string version = null;
                if (versions != null)
                {
                    // TryGetValue leaves version null for products the server did not report.
                    versions.TryGetValue(product.ProductId, out version);
                }

                listings.Add(new ProductListing(product, version));
            }

            return listings;
        }

        /// <summary>
        /// Connects, starts the billing purchase and reports the outcome. A completed purchase
        /// raises ProductChanged and then syncs every purchase. A deferred one raises
        /// PendingPurchasesReported. A null or other result, a failed connection and unexpected
        /// errors each raise a purchase message with no texts. Billing errors are turned into texts
        /// by GetPurchaseErrorMessage. The connection is closed in finally, ignoring errors.
        /// </summary>
        private void PurchaseProduct(string productIdentifier)
        {
            BackgroundRunner.RunLongRunning(async () =>
            {
                IInAppBilling billing = CrossInAppBilling.Current;
                try
                {
                    try
                    {
                        if ((await billing.ConnectAsync(true).ConfigureAwait(false)) == false)
                        {
                            AppBootstrap.ErrorReporter.LogInfo(BillingConnectionFailedMessage);
                            BackgroundRunner.RunOnMainThread(() => RaisePurchaseMessage(new ItemEventArgs(productIdentifier, null, null, false)));
                            return;
                        }

                        var purchase = await billing.PurchaseAsync(productIdentifier, ItemType.InAppPurchase, null, null).ConfigureAwait(false);
                        if (purchase != null && purchase.State == PurchaseState.Purchased)
                        {
                            BackgroundRunner.RunOnMainThread(() => RaiseProductChanged(new ProductEventArgs(purchase.ProductId)));
                            await SyncPurchasesAsync(billing).ConfigureAwait(false);
                        }
                        else if (purchase != null && purchase.State == PurchaseState.Deferred)
                        {
                            BackgroundRunner.RunOnMainThread(() => RaisePendingPurchases(new PendingPurchasesEventArgs(new List<string> { purchase.ProductId })));
                        }
                        else
                        {
                            BackgroundRunner.RunOnMainThread(() => RaisePurchaseMessage(new ItemEventArgs(productIdentifier, null, null, false)));
                        }
                    }
                    catch (InAppBillingPurchaseException purchaseEx)
                    {
                        BackgroundRunner.RunOnMainThread(() =>
                        {
                            // GetPurchaseErrorMessage runs inside this main-thread callback, so
                            // for ServiceUnavailable it posts one more callback. Its return value,
                            // true only for UserCancelled, is passed into the message.
                            bool deferred = GetPurchaseErrorMessage(purchaseEx.PurchaseError, out string failureMessage, out string suggestion);
                            RaisePurchaseMessage(new ItemEventArgs(productIdentifier, failureMessage, suggestion, deferred));
                        });

                        // AlreadyOwned triggers a sync so the local records pick up the existing
                        // purchase. User cancellations are not logged, and every other billing
                        // error is.
                        if (purchaseEx.PurchaseError == PurchaseError.AlreadyOwned)
                        {
                            try
                            {
                                await SyncPurchasesAsync(billing).ConfigureAwait(false);
                            }
                            catch (System.Exception e)
                            {
                                AppBootstrap.ErrorReporter.LogException(e);
                            }
                        }
                        else if (purchaseEx.PurchaseError != PurchaseError.UserCancelled)
                        {
                            AppBootstrap.ErrorReporter.LogException(purchaseEx);
                        }
                    }
                    catch (System.Exception e)
                    {
                        AppBootstrap.ErrorReporter.LogException(e);
                        BackgroundRunner.RunOnMainThread(() => RaisePurchaseMessage(new ItemEventArgs(productIdentifier, null, null, false)));
                    }
                }
                finally
                {
                    try
                    {
                        await billing.DisconnectAsync().ConfigureAwait(false);
                    }
                    catch
                    {
                    }
                }
            });
        }

        private void BeginPurchasedDownload(DownloadOperation download, VerifiedPurchase purchase)
        {
            Android.App.Activity activity = WelmeBex.Mobile.Applications.StaticApplication.CurrentActivity;
            if (activity != null)
            {
                // The download is identified by the stored product id, the running app's package
                // name and the purchase token from the record.
                download.BeginDownload(purchase.ProductIdentifier, ((Context)activity).PackageName, purchase.PurchaseToken);
            }
        }

        /// <summary>
        /// Connects and syncs purchases without querying products. Only a successful sync sets
        /// IsInitialized, and that also stops ArePricesHidden from hiding prices.
        /// </summary>
        internal void ReconnectBilling()
        {
            IInAppBilling billing = CrossInAppBilling.Current;
            BackgroundRunner.RunLongRunning(async () =>
            {
                try
                {
                    try
                    {
                        if ((await billing.ConnectAsync(true).ConfigureAwait(false)) == false)
                        {
                            AppBootstrap.ErrorReporter.LogInfo(BillingConnectionFailedMessage);
                            return;
                        }

                        // Before querying for available products, verify any pending purchases.
                        await SyncPurchasesAsync(billing).ConfigureAwait(false);
                        IsInitialized = true;
                    }
                    catch (System.Exception e)
                    {
                        AppBootstrap.ErrorReporter.LogException(e);
                    }
                }
                finally
                {
                    try
                    {
                        await billing.DisconnectAsync().ConfigureAwait(false);
                    }
                    catch
                    {
                    }
                }
            });
        }

        /// <summary>
        /// Reads the billing store's in-app purchases. Completed ones are keyed by ProductId
        /// together with this app's package name, and deferred ones are reported as pending. Any
        /// completed purchase not yet acknowledged is finalized. The completed set is then
        /// reconciled with local records. A null purchase list skips these steps and leaves a null
        /// dictionary for UpdatePersistedPurchases.
        /// </summary>
        private async Task SyncPurchasesAsync(IInAppBilling billing)
        {
            var packageName = ((Context)WelmeBex.Mobile.Applications.StaticApplication.Context).PackageName;
            var purchases = await billing.GetPurchasesAsync(ItemType.InAppPurchase).ConfigureAwait(false);
            var persistedPurchaseIdentifiers = purchases?.Where(x => x.State == PurchaseState.Purchased)
                                        .ToDictionary(x => x.ProductId, x => new PurchaseRecord(x) { PackageName = packageName });

            var pendingPurchases = purchases?.Where(x => x.State == PurchaseState.Deferred).Select(x => x.ProductId).ToList();
            if (pendingPurchases != null && pendingPurchases.Count > 0)
            {
                BackgroundRunner.RunOnMainThread(() => RaisePendingPurchases(new PendingPurchasesEventArgs(pendingPurchases)));
            }

            foreach (var purchase in purchases ?? Enumerable.Empty<InAppBillingPurchase>())
            {
                // A null IsAcknowledged is treated as not acknowledged, so such purchases are
                // finalized as well.
                if (!(purchase.IsAcknowledged ?? false) && purchase.State == PurchaseState.Purchased)
                {
                    await billing.FinalizePurchaseAsync(purchase.PurchaseToken).ConfigureAwait(false);
                }
            }

            UpdatePersistedPurchases(persistedPurchaseIdentifiers);
        }

        /// <summary>
        /// Local records missing from the billing list are removed first. Purchases with no local
        /// record, or with a record whose verification is not current, are submitted. If none need
        /// it, the in-memory purchases are reloaded only when their count differs from the store's.
        /// Example: billing [a] with local [a (current), c] removes c, submits nothing, and reloads
        /// because 1 differs from 2. A null dictionary only triggers the first load.
        /// </summary>
        private void UpdatePersistedPurchases(Dictionary<string, PurchaseRecord> persistedProducts)
        {
            if (persistedProducts != null)
            {
                var persisted = RemoveInvalidPurchases(persistedProducts.Select(x => x.Value.Purchase.ProductId).ToList()).ToDictionary(x => x.ProductIdentifier, x => x);
                var needsUpdatingPurchases = GetUnverifiedPurchases(persistedProducts, persisted);
                if (needsUpdatingPurchases != null && needsUpdatingPurchases.Count > 0)
                {
                    SubmitPurchases(needsUpdatingPurchases);
                }
                else
                {
                    if (persistedPurchases == null || persisted.Count != persistedPurchases.Count)
                    {
                        ReloadPersistedPurchases();
                    }
                }
            }
            else
            {
                if (persistedPurchases == null)
                {
                    ReloadPersistedPurchases();
                }
            }
        }

        /// <summary>
        /// ProductsAvailable is raised before submitting. A non-null reply saves the returned
        /// records and clears the pending list. A null reply marks those ids as pending and raises
        /// ProductsUnavailable. Purchases are reloaded either way, which raises ProductsLoaded.
        /// This runs on whatever thread called SyncPurchasesAsync.
        /// </summary>
        private void SubmitPurchases(List<global::b.BillingPurchase> needsUpdatePurchasesPayload)
        {
            var needsUpdateFeatures = needsUpdatePurchasesPayload.Select(x => x.GetProductId()).ToList();
            RaiseProductsAvailable(new ProductIdsEventArgs(needsUpdateFeatures));

            var purchaseRequests = DownloadFactory.SubmitPurchases(needsUpdatePurchasesPayload);
            if (purchaseRequests != null)
            {
                SavePurchaseRecords(purchaseRequests);
                lock (pendingLock)
                {
                    pendingFeatures = null;
                }
            }
            else
            {
                lock (pendingLock)
                {
                    pendingFeatures = needsUpdateFeatures;
                }

                RaiseProductsUnavailable(new ProductIdsEventArgs(needsUpdateFeatures));
            }

            ReloadPersistedPurchases();
        }

        private void SavePurchaseRecords(List<global::b.BillingPurchaseRecord> purchaseRequests)
        {
            // Each returned record is saved with the product id, token, package name and validity
            // reported by the server, and GetValidPurchaseIds later filters on that validity.
            var updatedSubscriptions = purchaseRequests.Select(x => new VerifiedPurchase
            {
                ProductIdentifier = x.GetProductId(),
                PurchaseToken = x.GetPurchaseToken(),
                PackageName = x.GetPackageName(),
                IsValid = x.IsValid()
            }).ToList();
            purchaseStore.SaveAll(updatedSubscriptions);
        }

        /// <summary>
        /// Maps a billing error to a failure text and a suggestion. Only BillingUnavailable and
        /// ItemUnavailable fill them. ServiceUnavailable posts a state-change event instead. The
        /// return value is true only for UserCancelled, and AlreadyOwned, NotOwned and unlisted
        /// errors leave both texts null.
        /// </summary>
        private bool GetPurchaseErrorMessage(PurchaseError err, out string failureMessage, out string suggestion)
        {
            bool deferredPurchasing = false;
            failureMessage = null;
            suggestion = null;

            switch (err)
            {
                case PurchaseError.BillingUnavailable:
                    failureMessage = WelmeBex.Resources.General.Strings.NotSupportedText;
                    suggestion = (string)App.StringTable.TextAt24306Len94();
                    break;

                case PurchaseError.ItemUnavailable:
                    failureMessage = WelmeBex.Resources.General.Strings.NotAvailableText;
                    suggestion = (string)App.StringTable.TextAt21396Len86();
                    break;

                case PurchaseError.ServiceUnavailable:
                    BackgroundRunner.RunOnMainThread(OnBillingServiceUnavailable);
                    break;

                case PurchaseError.UserCancelled:
                    deferredPurchasing = true;
                    break;

                case PurchaseError.AlreadyOwned:
                    break;

                case PurchaseError.NotOwned:
                    break;
            }

            return deferredPurchasing;
        }

        /// <summary>
        /// Selects billing purchases that have no local record, or whose record's
        /// IsVerificationCurrent is false. Example: billing [a, b] with local [a (current)] returns
        /// only b, converted by CreateBillingPurchase.
        /// </summary>
        private List<global::b.BillingPurchase> GetUnverifiedPurchases(Dictionary<string, PurchaseRecord> persistedProducts, Dictionary<string, VerifiedPurchase> persisted)
        {
            var needsUpdate = from persistedProduct in persistedProducts
                              where !persisted.TryGetValue(persistedProduct.Key, out VerifiedPurchase p) || !p.IsVerificationCurrent
                              select CreateBillingPurchase(persistedProduct);

            return needsUpdate.ToList();
        }

        /// <summary>
        /// Copies the billing purchase's payload, product id and token, together with the record's
        /// package name, country and order reference, into the request object. The purchase source
        /// comes from InstallSource.GetCurrent.
        /// </summary>
        private static global::b.BillingPurchase CreateBillingPurchase(KeyValuePair<string, PurchaseRecord> persistedProduct)
        {
            var purchase = new global::b.BillingPurchase();
            purchase.SetOrderReference(persistedProduct.Value.OrderReference);
            purchase.SetPayload(persistedProduct.Value.Purchase.Payload);
            purchase.SetPackageName(persistedProduct.Value.PackageName);
            purchase.SetProductId(persistedProduct.Value.Purchase.ProductId);
            purchase.SetPurchaseToken(persistedProduct.Value.Purchase.PurchaseToken);
            purchase.SetCountry(persistedProduct.Value.Country);
            purchase.SetPurchaseSource(InstallSource.GetCurrent());
            return purchase;
        }

        /// <summary>
        /// Builds one message naming each pending product, each name followed by the separator
        /// string from the string table. If any id is unknown to AppBootstrap.Index, the loop stops
        /// and a generic message is shown instead. Trim('\n') removes newline characters at both
        /// ends of the joined names. An empty id list formats the message with an empty string.
        /// </summary>
        internal void ShowPendingPurchaseMessage(Android.App.Activity activity, List<string> productIds)
        {
            string subscriptionPurchases = string.Empty;
            bool isGenericMessage = false;

            foreach (var productId in productIds)
            {
                var feature = AppBootstrap.Index.GetProduct(productId);
                if (feature != null)
                {
                    subscriptionPurchases += feature.Product.Name + (string)App.StringTable.TextAt34784Len2();
                }
                else
                {
                    isGenericMessage = true;
                    break;
                }
            }

            if (isGenericMessage)
            {
                DialogHelper.ShowMessage(activity, WelmeBex.Resources.General.Strings.PendingPurchaseMessageGenericText, WelmeBex.Resources.General.Strings.PendingPurchaseText, null);
            }
            else
            {
                DialogHelper.ShowMessage(activity, string.Format(WelmeBex.Resources.General.Strings.PendingPurchaseMessageFormatString, subscriptionPurchases.Trim('\n')), WelmeBex.Resources.General.Strings.PendingPurchaseText, null);
            }
        }

        internal event EventHandler<PendingPurchasesEventArgs> PendingPurchasesReported;

        internal void RaisePendingPurchases(PendingPurchasesEventArgs e)
        {
            var handler = PendingPurchasesReported;
            handler?.Invoke(this, e);
        }

        static ProductStore()
        {
            // Both strings are read from the string table once, before any instance or static
            // member is used.
            ProductPrefix = (string)App.StringTable.TextAt43400Len36();
            BillingConnectionFailedMessage = (string)App.StringTable.TextAt19488Len82();
        }

        private bool IsFeatureAvailable(IChoice feature)
        {
            // Used as a method group in HasFeature; the choice's Identifier is treated as a full
            // product id.
            return IsOwnedOrLicensed(feature.Identifier);
        }

        /// <summary>
        /// Runs on a background thread. The two adapter flags are assigned there directly, while
        /// the license list is posted to the main thread, so for a short time the flags can be
        /// newer than licenseInformation.
        /// </summary>
        private void RefreshLicensingProvider()
        {
            var information = licensingProvider.GetEligibleAdapterLicenseInformation();
            hasNonEligibleRegisteredAdapters = licensingProvider.AnyNonEligibleRegisteredAdapters();
            hasNonEligibleConnectedAdapters = licensingProvider.AnyNonEligibleConnectedNotRegisteredAdapters();
            BackgroundRunner.RunOnMainThread(() => licenseInformation = information);
        }

        private void RestoreLicenses()
        {
            // A synchronous wrapper, so the restore can be passed to BackgroundRunner.Run. It
            // blocks that worker thread until the restore finishes.
            RestoreLicensesAsync().Wait();
        }

        private void OnProductsQueryFailed()
        {
            // Reports a failed connection with no groups, the same as OnPurchaseQueryFailed and
            // OnProductQueryError.
            RaisePurchasesUpdated(new PurchasesRestoredEventArgs(false, null));
        }

        private bool IsAvailableProduct(string productIdentifier)
        {
            // A product must be owned or licensed and also listed for sale by a feature
            // definition.
            return IsOwnedOrLicensed(productIdentifier) && IsForSale(productIdentifier);
        }

        private ProductItem ToProductItem(ProductListing listing)
        {
            // Used as the value selector of ToDictionary in QueryAvailableProducts.
            return CreateProductItem(listing);
        }

        private void OnProductsQueried()
        {
            // Posted to the main thread after a successful query; productGroups was already set by
            // BuildProductGroups on the background thread.
            IsInitialized = true;
            RaisePurchasesUpdated(new PurchasesRestoredEventArgs(true, productGroups));
        }

        private void OnPurchaseQueryFailed()
        {
            // Used after a billing purchase exception during the product query.
            RaisePurchasesUpdated(new PurchasesRestoredEventArgs(false, null));
        }

        private void OnProductQueryError()
        {
            // Used after any other exception during the product query.
            RaisePurchasesUpdated(new PurchasesRestoredEventArgs(false, null));
        }

        private void OnBillingServiceUnavailable()
        {
            // Raised for PurchaseError.ServiceUnavailable, through a main-thread post from
            // GetPurchaseErrorMessage.
            RaiseStateChanged(System.EventArgs.Empty);
        }
        #endregion

        /// <summary>
        /// One row of a download plan from GetDownloadEntries. StartSharedDatabaseDownload splits
        /// the rows into primary, purchased and comped entries for RunDownloadPlan, which acts on
        /// NeedsUpdate.
        /// </summary>
        internal class DownloadPlan
        {
            internal string ProductId { get; set; }

            internal bool IsPrimary { get; set; }

            internal bool IsPurchased { get; set; }

            internal bool IsLicensed { get; set; }

            internal bool NeedsUpdate { get; set; }
        }

        /// <summary>
        /// Per-product input to GetDownloadEntries. Version is the installed version from
        /// BillingContext, and a null or empty value means nothing is installed.
        /// </summary>
        internal class DownloadStatus
        {
            internal bool IsPrimary { get; set; }

            internal bool IsPurchased { get; set; }

            internal bool IsLicensed { get; set; }

            internal string Version { get; set; }
        }

        /// <summary>
        /// Pairs a billing store product with its server content version, which is null when
        /// GetServerVersions did not report one.
        /// </summary>
        private class ProductListing
        {
            internal InAppBillingProduct Product { get; }

            internal string ProductId => Product.ProductId;

            internal string Version { get; }

            internal ProductListing(InAppBillingProduct product, string version)
            {
                Product = product;
                Version = version;
            }
        }

        /// <summary>
        /// Wraps a completed billing purchase with this app's package name. CreateBillingPurchase
        /// also reads Country and OrderReference from it.
        /// </summary>
        private class PurchaseRecord
        {
            internal InAppBillingPurchase Purchase { get; set; }

            internal string PackageName { get; set; }

            internal string Country { get; set; }

            internal string OrderReference { get; set; }

            internal PurchaseRecord(InAppBillingPurchase purchase)
            {
                Purchase = purchase;
            }
        }
    }
}
