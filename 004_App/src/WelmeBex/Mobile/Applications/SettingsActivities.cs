using Android.App;
using Android.OS;
using Android.Widget;
using AndroidX.AppCompat.App;
using Dialogs;

// Screens the connection's dialogs open. Their own screens are not built yet (see the README):
// each shows what it is for and goes back.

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

    // The screens the settings open: their own files are missing, so each is empty for now.
    [Activity]
    public class UnitsConfigurationActivity : AppCompatActivity { }

    [Activity]
    public class DropboxActivity : AppCompatActivity { }

    [Activity]
    public class InformationActivity : AppCompatActivity { }

    [Activity]
    public class WebviewActivity : AppCompatActivity
    {
        internal const string TitleExtra = "title";
        internal const string UrlExtra = "url";
        internal const string AllowNavigationExtra = "allowNavigation";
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
                RunOnUiThread(() => FindViewById<TextView>(Resource.Id.ixtavel_firmware_update).Text = update != null && device.IsNewerThan(update.Version)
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
