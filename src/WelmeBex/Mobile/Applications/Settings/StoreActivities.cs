using System;
using System.Collections.Generic;
using System.Linq;
using AddOnStore;
using Android.App;
using Android.OS;
using Android.Widget;
using AndroidX.AppCompat.App;
using Dialogs;
using SettingsFragments;
using WelmeBex.Resources.General;

// The add-on store's screens: its categories (with the restore row), a category's products, and
// one product with its price, whether it is owned, buy and restore.

namespace WelmeBex.Mobile.Applications.Settings
{
    /// <summary>The store's categories: they are listed once the billing store has answered.</summary>
    [Activity]
    public class IAPCategoryListViewActivity : AppCompatActivity
    {
        /// <summary>
        /// Assigned in OnCreate before Show first runs. Show and OnPurchasesUpdated rely on it
        /// being set.
        /// </summary>
        ListView list;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetTitle(Strings.GetEnhancedOEMAddOnsText);
            SetContentView(Resource.Layout.iap_list);
            list = FindViewById<ListView>(Resource.Id.iap_list);
            // An empty adapter is set first so the list is valid before the billing store answers.
            // Categories appear only when a restore answer arrives.
            Show(new List<ProductGroup>());
            // Subscribe before querying, so an answer raised during QueryPurchases itself still
            // reaches OnPurchasesUpdated.
            AppBootstrap.Index.PurchasesUpdated += OnPurchasesUpdated;
            AppBootstrap.Index.QueryPurchases();
        }

        protected override void OnDestroy()
        {
            // Without this, Index keeps a reference to this activity and keeps calling into it
            // after it is destroyed.
            AppBootstrap.Index.PurchasesUpdated -= OnPurchasesUpdated;
            base.OnDestroy();
        }

        void Show(IList<ProductGroup> categories)
        {
            // Each call replaces the whole adapter, so the list shows exactly the given groups. An
            // empty list shows no rows.
            list.Adapter = new IapCategoryListAdapter(this, Resource.Layout.iap_category_item, categories);
        }

        void OnPurchasesUpdated(object sender, PurchasesRestoredEventArgs e)
        {
            // The event may be raised off the UI thread, and list views may only be changed on it.
            RunOnUiThread(() =>
            {
                try
                {
                    // A failed restore, or one with no records, keeps whatever list is shown,
                    // which at first is the empty one.
                    if (e.Restored && e.Records != null)
                        Show(AppBootstrap.Index.LoadProducts(e.Records));
                }
                catch (Exception ex)
                {
                    // An exception here runs on the UI thread and would otherwise end the app. It
                    // is reported and the list is left unchanged.
                    AppBootstrap.ErrorReporter.Report(ex);
                }
            });
        }
    }

    /// <summary>The products of the category chosen in the store.</summary>
    [Activity]
    public class IAPListViewActivity : AppCompatActivity
    {
        /// <summary>
        /// Must be set before this activity starts, because OnCreate reads its Name without a null
        /// check.
        /// </summary>
        internal static ProductGroup SelectedCategory { get; set; }

        IapProductListAdapter adapter;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Copied once so the pending-purchase callback keeps this category even if
            // SelectedCategory is set again later.
            ProductGroup category = SelectedCategory;
            SetTitle(category.Name);
            SetContentView(Resource.Layout.iap_list);
            // A pending purchase's button tells what is pending, then asks the store again.
            adapter = new IapProductListAdapter(this, Resource.Layout.iap_product_item, category,
                () => AppBootstrap.Index.ShowPendingPurchaseMessage(this, category.Products.Where(x => x.Item.IsConsumable).Select(x => x.Item.ProductId).ToList()),
                AppBootstrap.Index.ReconnectBilling);
            // The adapter is kept in a field so OnChanged can refresh it.
            FindViewById<ListView>(Resource.Id.iap_list).Adapter = adapter;
            // All three events only redraw the rows. The adapter reads the current state again
            // itself.
            AppBootstrap.Index.ProductChanged += OnChanged;
            AppBootstrap.Index.DownloadUpdated += OnChanged;
            AppBootstrap.Index.ProductsLoaded += OnChanged;
        }

        protected override void OnDestroy()
        {
            // The same three handlers as in OnCreate. One left attached keeps this activity alive
            // and redrawing after it is gone.
            AppBootstrap.Index.ProductChanged -= OnChanged;
            AppBootstrap.Index.DownloadUpdated -= OnChanged;
            AppBootstrap.Index.ProductsLoaded -= OnChanged;
            base.OnDestroy();
        }

        /// <summary>
        /// NotifyDataSetChanged must run on the UI thread, and the store events may come from
        /// elsewhere.
        /// </summary>
        void OnChanged(object sender, EventArgs e) => RunOnUiThread(adapter.NotifyDataSetChanged);
    }

    /// <summary>
    /// One product: its name, what it covers, its price and whether it is owned, with Buy (which
    /// goes through the store's checks) and Restore (which asks the billing store again).
    /// </summary>
    [Activity]
    public class IAPProductDetailsActivity : AppCompatActivity
    {
        /// <summary>
        /// Must be set before this activity starts, because OnCreate reads its Item without a null
        /// check.
        /// </summary>
        internal static ProductViewModel SelectedItem { get; set; }

        ProductViewModel item;
        Button buy;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Copied so that a later change to SelectedItem does not switch the product this
            // screen shows and buys.
            item = SelectedItem;
            SetTitle(item.Item.DisplayName);
            SetContentView(Resource.Layout.iap_product_details);
            FindViewById<TextView>(Resource.Id.iap_details_description).Text = ProductStore.BuildDownloadDescription(item);
            buy = FindViewById<Button>(Resource.Id.iap_details_buy);
            buy.Text = Strings.BuyText;
            // Buy disables itself to stop a second request from repeated taps. Only
            // OnPurchaseMessage for this product, with Enabled true, turns it back on, and if the
            // request throws, Run reports it while the button stays disabled.
            buy.Click += (s, e) => Run(() =>
            {
                buy.Enabled = false;
                AppBootstrap.Index.RequestAddOnPurchase(item.Item.ProductId);
            });
            Button restore = FindViewById<Button>(Resource.Id.iap_details_restore);
            restore.Text = Strings.RestoreText;
            // The answer does not come back here. It arrives through ProductsLoaded or
            // ProductChanged, which redraw the state.
            restore.Click += (s, e) => Run(AppBootstrap.Index.ReconnectBilling);
            // ProductChanged goes to the same handler, since either event can change price or
            // ownership.
            AppBootstrap.Index.PurchaseMessageRaised += OnPurchaseMessage;
            AppBootstrap.Index.ProductsLoaded += OnProductsLoaded;
            AppBootstrap.Index.ProductChanged += OnProductsLoaded;
            // Must come after buy is assigned, because ShowState sets its visibility.
            ShowState();
        }

        protected override void OnDestroy()
        {
            AppBootstrap.Index.PurchaseMessageRaised -= OnPurchaseMessage;
            AppBootstrap.Index.ProductsLoaded -= OnProductsLoaded;
            AppBootstrap.Index.ProductChanged -= OnProductsLoaded;
            base.OnDestroy();
        }

        void ShowState()
        {
            // An owned or licensed product gets Gone, not Invisible, so Buy takes no space and
            // cannot be pressed.
            bool owned = AppBootstrap.Index.IsOwnedOrLicensed(item.Item.ProductId);
            FindViewById<TextView>(Resource.Id.iap_details_price).Text = item.Item.LocalizedPrice;
            FindViewById<TextView>(Resource.Id.iap_details_owned).Text = GetString(owned ? Resource.String.iap_owned : Resource.String.iap_not_owned);
            buy.Visibility = owned ? Android.Views.ViewStates.Gone : Android.Views.ViewStates.Visible;
        }

        void OnProductsLoaded(object sender, EventArgs e) => RunOnUiThread(ShowState);

        /// <summary>The store's answer to a purchase: its message, if it has one, and whether Buy may be pressed again.</summary>
        void OnPurchaseMessage(object sender, ItemEventArgs e)
        {
            // The event carries messages for any product; only this screen's product is handled.
            if (e.Name != item.Item.ProductId)
                return;
            RunOnUiThread(() =>
            {
                buy.Enabled = e.Enabled;
                // A message with both title and description empty only sets whether Buy is
                // enabled.
                if (!string.IsNullOrEmpty(e.Title) || !string.IsNullOrEmpty(e.Description))
                    DialogHelper.ShowMessage(this, e.Description, e.Title);
            });
        }

        /// <summary>
        /// Click handlers run on the UI thread, so an uncaught exception would end the app. It is
        /// reported instead, and the click does nothing more.
        /// </summary>
        static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.Report(ex);
            }
        }
    }
}
