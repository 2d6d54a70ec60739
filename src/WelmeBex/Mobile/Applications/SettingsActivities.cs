using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Widget;
using AndroidX.AppCompat.App;
using Dialogs;

// Screens the connection's dialogs and the settings open.

namespace WelmeBex.Mobile.Applications.Settings
{
    /// <summary>Tells why the app asks for the location, before it asks.</summary>
    [Activity]
    public class LocationDisclosureActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            var text = new TextView(this);
            text.Text = WelmeBex.Resources.General.Strings.LocationPermissionRequiredText;
            SetContentView(text);
            AppBootstrap.Preferences2.Instance.LocationDisclosureShown = true;
        }
    }

    /// <summary>The unit each kind of value is shown in, under the unit system the settings chose.</summary>
    [Activity]
    public class UnitsConfigurationActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetTitle("Units");
            bool alternate = AppBootstrap.Database.GetUnitSettings().GetUnitSystem() == Core.UnitSystem.Alternate;
            var rows = new List<string>();
            foreach (Core.MeasureUnit unit in Enum.GetValues(typeof(Core.MeasureUnit)))
            {
                try
                {
                    Core.ValueGroup group = Core.UnitCatalog.ForUnit(unit);
                    rows.Add(unit + ": " + (alternate ? group.AlternateUnitsConverter : group.UIUnitsConverter).ModalityDescription);
                }
                catch (KeyNotFoundException)
                {
                    // A kind of value with no unit group has no unit to show.
                }
            }
            SetContentView(new ListView(this) { Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1, rows) });
        }
    }

    /// <summary>
    /// The user's cloud storage. Signing in is a service the app does not build here, so the
    /// storage stays unlinked and the screen says so.
    /// </summary>
    [Activity]
    public class DropboxActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetTitle("Cloud storage");
            SetContentView(new TextView(this) { Text = CloudStorage.Current.IsLinked ? "Linked to cloud storage." : "Not signed in: cloud storage is not linked." });
        }
    }

    /// <summary>The app's information, and the adapter's while one is connected.</summary>
    [Activity]
    public class InformationActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetTitle(WelmeBex.Resources.General.Strings.GeneralInformationText);
            var lines = new List<string>
            {
                GetString(Resource.String.app_name) + " " + PackageManager.GetPackageInfo(PackageName, 0).VersionName,
                "Android " + Build.VERSION.Release + ", " + Build.Model,
            };
            var connection = AppBootstrap.Database.GetDeviceConnection();
            if (connection.IsConnected())
            {
                var adapter = connection.Adapter;
                lines.Add("Adapter: " + adapter.GetDescription());
                lines.Add("Serial number: " + adapter.GetSerialNumber());
            }
            else
                lines.Add("No adapter is connected.");
            SetContentView(new ListView(this) { Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1, lines) });
        }
    }

    /// <summary>A web page: its title and address come with the intent.</summary>
    [Activity]
    public class WebviewActivity : AppCompatActivity
    {
        internal const string TitleExtra = "title";
        internal const string UrlExtra = "url";
        internal const string AllowNavigationExtra = "allowNavigation";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetTitle(Intent.GetIntExtra(TitleExtra, Resource.String.app_name));
            var page = new Android.Webkit.WebView(this);
            // Only a page that may be left follows its links itself; the others stay on their own address.
            if (Intent.GetBooleanExtra(AllowNavigationExtra, false))
                page.SetWebViewClient(new Android.Webkit.WebViewClient());
            page.LoadUrl(Intent.GetStringExtra(UrlExtra));
            SetContentView(page);
        }
    }

    /// <summary>The app's help: the tips its screens give.</summary>
    [Activity]
    public class HelpActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetTitle("Help");
            var tips = new[]
            {
                WelmeBex.Resources.Tips.Strings.DashboardTip1Text, WelmeBex.Resources.Tips.Strings.DashboardTip2Text,
                WelmeBex.Resources.Tips.Strings.MapTip1Text, WelmeBex.Resources.Tips.Strings.MonitorTestsTip1Text,
                WelmeBex.Resources.Tips.Strings.TripStatsTip1Text,
            };
            SetContentView(new ListView(this) { Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1, tips) });
        }
    }
}

namespace WelmeBex.Mobile.Applications.Settings.IxtaVel
{
    /// <summary>Registration of the connected adapter.</summary>
    [Activity]
    public class IxtaVelRegistrationActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetTitle(WelmeBex.Resources.IxtaVel.Strings.IxtaVelRegistrationText);
            // The form finds the adapter waiting for registration and its user in the database.
            try
            {
                new global::IxtaVelAdapters.RegistrationDialog(null, null, false).ShowRegistrationForm(this);
            }
            catch (System.Exception e)
            {
                AppBootstrap.ErrorReporter.Report(e);
            }
        }
    }

    /// <summary>
    /// The firmware updates of the connected adapter: its version, and the required firmware the
    /// catalog offers for it, if it is newer.
    /// </summary>
    [Activity]
    public class IxtaVelFirmwareUpdatesActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetTitle(WelmeBex.Resources.IxtaVel.Strings.FirmwareUpdatesText);
            SetContentView(Resource.Layout.ixtavel_firmware);
            AdapterLicensing.DeviceInformation adapter = AppBootstrap.Database.__n6575dbc7b42ca7a733d65bc1();
            AdapterLicensing.DeviceRecord device = adapter == null || string.IsNullOrEmpty(adapter.GetSerialNumber()) ? null : AdapterLicensing.DeviceDatabase.CreateDeviceFromRecord(AppBootstrap.DatabaseDirectory, adapter);
            if (device == null)
            {
                DialogHelper.ShowMessage(this, WelmeBex.Resources.General.Strings.NotConnectedMessage, Title, Finish);
                return;
            }
            FindViewById<TextView>(Resource.Id.ixtavel_firmware_version).Text = GetString(Resource.String.ixtavel_firmware_version) + ": " + device.FirmwareVersion;
            BackgroundRunner.Run(() =>
            {
                AdapterLicensing.CatalogItem update = null;
                try
                {
                    AdapterLicensing.UpdateCatalog.SyncDevices(AppBootstrap.DataFolder, device.SerialNumber);
                    update = AdapterLicensing.UpdateCatalog.FindRequiredItem(AppBootstrap.DataFolder, device);
                }
                catch (System.Exception e)
                {
                    AppBootstrap.ErrorReporter.Report(e);
                }
                RunOnUiThread(() => FindViewById<TextView>(Resource.Id.ixtavel_firmware_update).Text = update != null && device.IsOlderThan(update.Version)
                    ? WelmeBex.Resources.General.Strings.UpdateAvailableText + ": " + update.Version + "\n" + WelmeBex.Resources.IxtaVel.Strings.IxtaVelFirmwareUpdaterLocationInstructions
                    : GetString(Resource.String.ixtavel_firmware_none));
            });
        }
    }
}

namespace Dialogs
{
    /// <summary>Whether the user agreed to send usage details.</summary>
    internal static class AnalyticsConsent
    {
        internal static bool IsEnabled => AppBootstrap.Config.GeneralSection.SendUsageInformation;
    }

    /// <summary>Turns problem and usage reports on when the user agreed to them.</summary>
    internal static class TrackingPromptService
    {
        internal static void CheckToEnableProblemAndUsageReports(Android.Content.Context context)
        {
            if (AnalyticsConsent.IsEnabled)
                Analytics2.Initialize(context);
        }
    }

    /// <summary>Fixed values of the app.</summary>
    internal static class AppProperties
    {
        /// <summary>The address of an app's page in the store, without the app's package name.</summary>
        internal static readonly string PlayStoreAppDetailsLinkPrefix = "market://details?id=";
    }

    /// <summary>
    /// The user's cloud storage. It is linked only once the user signs in to a cloud service; the
    /// app builds no such service here, so it stays unlinked.
    /// </summary>
    internal class CloudStorage
    {
        internal static CloudStorage Current { get; } = new CloudStorage();

        private ConnectionTypes.CloudUser user;

        internal bool IsLinked => user != null;

        internal ConnectionTypes.CloudUser GetUser() => user;

        internal void Disconnect() => user = null;

        /// <summary>Uploads a file to the folder of the linked storage; without a link it throws.</summary>
        internal void UploadFile(string path, string remoteFolder, System.Action done, System.Action<System.Exception> failed)
        {
            if (!IsLinked)
                throw new System.InvalidOperationException(nameof(CloudStorage));
        }
    }

    /// <summary>The folders of the cloud storage.</summary>
    internal static class StoragePaths
    {
        internal static class Remote
        {
            internal static readonly string ShareFolder = "/" + nameof(ShareFolder);
        }
    }
}
