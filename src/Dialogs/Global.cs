/*
 * Collects small Android helpers used around the app's dialogs and screens: window and screen-on
 * flags, a one-time license agreement, file sharing, a blocking ECU picker, device feature and
 * runtime permission checks, API level gates, Play services and storage checks, analytics, a
 * connection notification and one-shot tips. Most helpers are static and read shared settings
 * through AppBootstrap.Config, and several of them pick their code path through ApiLevel.
 * ShareEntry builds a title and MIME type and hands off to FileSharer, which chooses between an
 * app chooser and a background cloud upload. PermissionChecker backs the two PermissionDisclosure
 * subclasses at the end. EcuSelectionDialog blocks its calling thread while its picker runs on the
 * UI thread, so it should be called off the UI thread.
 */
using Android.App;
using Android.OS;
using StringTable = App.StringTable;

namespace Dialogs
{
    internal static class WindowHelper
    {
        /// <summary>
        /// Decides landscape by comparing width with height, so a square window (for example
        /// 1080x1080) counts as portrait and 1920x1080 counts as landscape. A null window manager,
        /// or a null default display on older devices, also gives false.
        /// </summary>
        internal static bool IsLandscape(Android.Views.IWindowManager windowManager)
        {
            if (windowManager != null)
            {
                Android.Graphics.Rect bounds;
                // CurrentWindowMetrics exists only from API 30, so older devices fall through to
                // the default display's size instead.
                if (ApiLevel.IsROrLater)
                {
                    bounds = windowManager.CurrentWindowMetrics.Bounds;
                    return bounds.Width() > bounds.Height();
                }
                Android.Views.Display display = windowManager.DefaultDisplay;
                if (display != null)
                {
                    Android.Graphics.Point size = new Android.Graphics.Point();
                    // GetSize fills the passed Point in place rather than returning a new one.
                    display.GetSize(size);
                    return size.X > size.Y;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds the fullscreen flag every time, but adds keep-screen-on only when the connection
        /// settings ask for it. Nothing here clears keep-screen-on, so a window that already had
        /// the flag keeps it when the setting is off.
        /// </summary>
        internal static void EnableFullscreen(Android.Views.Window window)
        {
            window.AddFlags(Android.Views.WindowManagerFlags.Fullscreen);
            if (AppBootstrap.Config.ConnectionSection.KeepScreenOn)
            {
                window.AddFlags(Android.Views.WindowManagerFlags.KeepScreenOn);
            }
        }

        internal static bool IsKeepScreenOn(Android.Views.Window window)
        {
            // Tests the single keep-screen-on bit in the window's current attribute flags; other
            // flags do not affect the result.
            return (window.Attributes.Flags & Android.Views.WindowManagerFlags.KeepScreenOn) != 0;
        }

        internal static void SetKeepScreenOn(Android.App.Activity activity, Android.Views.Window window)
        {
            // The flag change is handed to BackgroundRunner.RunOnUiThread with the activity
            // instead of being applied inline; ClearKeepScreenOn is the matching removal.
            BackgroundRunner.RunOnUiThread(activity, delegate() { window.AddFlags(Android.Views.WindowManagerFlags.KeepScreenOn); });
        }

        internal static void ClearKeepScreenOn(Android.App.Activity activity, Android.Views.Window window)
        {
            BackgroundRunner.RunOnUiThread(activity, delegate() { window.ClearFlags(Android.Views.WindowManagerFlags.KeepScreenOn); });
        }

        internal static string PrefixForRtl(string text)
        {
            // The version test comes first because LayoutDirection is only available from API 17,
            // and && stops before reading it on older devices. For example, "abc" under a
            // right-to-left layout gets the RtlMarkText prefix; null, empty text, left-to-right
            // layouts and text already starting with U+200F come back unchanged.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 17 && Android.App.Application.Context.Resources.Configuration.LayoutDirection == Android.Views.LayoutDirection.Rtl && !string.IsNullOrEmpty(text) && text[0] != '\u200F')
            {
                return string.Concat(StringTable.RtlMarkText(), text);
            }
            return text;
        }

    }
}

namespace Dialogs
{
    internal static class LicenseDialog
    {
        /// <summary>
        /// Reads the whole asset named by licenseAssetName as one string; the using blocks close
        /// the reader and the asset stream, and any exception from opening the asset reaches the
        /// caller.
        /// </summary>
        internal static string ReadLicenseText(Android.Content.Context context)
        {
            using (System.IO.Stream stream = context.Assets.Open(licenseAssetName))
            {
                using (System.IO.StreamReader reader = new System.IO.StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// Shows the agreement only when the stored accepted version differs from LicenseVersion.
        /// For example, a stored 4 shows the dialog and returns true, while a stored 5 returns
        /// false without invoking afterLicenseAccepted, so the caller must continue on its own in
        /// that case.
        /// </summary>
        internal static bool ShowLicenseDialogIfNeeded(Android.App.Activity activity, DialogDisplay dialogDisplay, System.Action afterLicenseAccepted)
        {
            bool shown = false;
            if (AppBootstrap.Config.ConnectionSection.AcceptedLicenseVersion != LicenseVersion)
            {
                shown = true;
                Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(activity);
                // The looked-up system service is cast to LayoutInflater. Inflating with a null
                // root gives the message view no parent before it becomes the dialog's content.
                Android.Views.View view = ((Android.Views.LayoutInflater)activity.GetSystemService(StringTable.TextAt44522Len30())).Inflate(Resource.Layout.dialog_message, null);
                ((Android.Widget.TextView)view.FindViewById(Resource.Id.dialog_message_text)).SetText(ReadLicenseText(activity), Android.Widget.TextView.BufferType.Normal);
                builder.SetView(view);
                // The accept handler stores the version first, then dismisses and disposes the
                // dialog, then continues. Any exception in these steps is logged and not rethrown.
                builder.SetPositiveButton(WelmeBex.Resources.General.Strings.AcceptText, delegate(object sender, Android.Content.DialogClickEventArgs e) 
                {
                    try
                    {
                        // Recording acceptance before anything else means a failure later in this
                        // block still stops the dialog from being shown again.
                        AppBootstrap.Config.ConnectionSection.AcceptedLicenseVersion = LicenseVersion;
                        Android.App.AlertDialog acceptedDialog = (Android.App.AlertDialog)sender;
                        acceptedDialog.Dismiss();
                        acceptedDialog.Dispose();
                        if (afterLicenseAccepted != null)
                        {
                            afterLicenseAccepted.Invoke();
                        }
                        else
                        {
                            // With no callback supplied, acceptance falls back to showing the
                            // startup dialog with an empty argument.
                            dialogDisplay.Show(DialogIds.StartupDialog, string.Empty);
                        }
                    }
                    catch (System.Exception exception)
                    {
                        AppBootstrap.Profile.LogException(exception);
                    }
                });
                builder.SetNegativeButton(WelmeBex.Resources.General.Strings.DoNotAcceptText, delegate(object sender, Android.Content.DialogClickEventArgs e) 
                {
                    // Declining leaves the stored version unchanged, so the next call to
                    // ShowLicenseDialogIfNeeded shows the agreement again.
                    WelmeBex.Mobile.Applications.StaticApplication.CloseApplication(activity);
                });
                Android.App.AlertDialog dialog = builder.Show();
                // Non-cancelable after Show, so back or an outside tap cannot close it; the user
                // has to choose one of the two buttons.
                dialog.SetCancelable(false);
                // Passing Fullscreen as both value and mask changes only that one window flag.
                dialog.Window.SetFlags(Android.Views.WindowManagerFlags.Fullscreen, Android.Views.WindowManagerFlags.Fullscreen);
            }
            return shown;
        }

        /// <summary>
        /// Raising this value makes every stored acceptance that differs from it out of date, so
        /// those users see the agreement again.
        /// </summary>
        internal static readonly int LicenseVersion = 5;

        private static readonly string licenseAssetName = StringTable.LicenseAssetName();

    }
}

namespace Dialogs
{
    internal static class ShareEntry
    {
        internal static void ShareFile(Android.Content.Context context, string filePath)
        {
            // Formats the share title from ShareTitleFormat and AppDataFolderName, then passes a
            // fixed MIME type string from StringTable to FileSharer.
            FileSharer.ShareFile(context, filePath, string.Format(StringTable.ShareTitleFormat(), AppBootstrap.AppDataFolderName), StringTable.ReadText33674Len16());
        }

    }
}

namespace Dialogs
{
    internal static class FileSharer
    {
        /// <summary>
        /// A null or empty path only shows a toast asking the user to load a file. With cloud
        /// storage linked, the user picks from a two-item list; otherwise the file goes straight to
        /// the app chooser. Exceptions inside the list handler are logged.
        /// </summary>
        internal static void ShareFile(Android.Content.Context context, string fileToSharePath, string title, string mimeType)
        {

            if (!string.IsNullOrEmpty(fileToSharePath))
            {
                if (CloudStorage.Current.IsLinked)
                {
                    // The order here fixes the meaning of e.Which below: index 0 shares with an
                    // app and index 1 uploads to cloud storage.
                    string[] options = new string[] { StringTable.ShareWithAppText(), StringTable.ReadText1640Len14() };

                    new Android.App.AlertDialog.Builder(context).SetTitle(WelmeBex.Resources.General.Strings.SelectAnOptionText).SetItems(options, delegate(object sender, Android.Content.DialogClickEventArgs e)
                    {
                        try
                        {
                            if (e.Which == 0)
                            {
                                FileSharer.ShareWithApp(context, fileToSharePath, title, mimeType);
                            }
                            else if (e.Which == 1)
                            {
                                // The toast is shown before the upload is even queued, so it
                                // appears whatever the upload's outcome turns out to be.
                                Android.Widget.Toast.MakeText(context, StringTable.ReadText38122Len78(), Android.Widget.ToastLength.Long).Show();
                                FileSharer.ShareToCloud(fileToSharePath);
                            }
                        }
                        catch (System.Exception exception)
                        {
                            AppBootstrap.Profile.LogException(exception);
                        }
                    }).Show();
                }
                else
                {
                    FileSharer.ShareWithApp(context, fileToSharePath, title, mimeType);
                }
            }
            else
            {
                Android.Widget.Toast.MakeText(context, WelmeBex.Resources.General.Strings.LoadFileBeforeSharingItText, Android.Widget.ToastLength.Long).Show();
            }
        }

        private static void ShareToCloud(string fileToSharePath)
        {
            // Hands the upload to a background runner targeting StoragePaths.Remote.ShareFolder
            // and returns at once, so the caller sees no result or error from the upload.
            BackgroundRunner.RunInBackground(delegate() { CloudStorage.Current.UploadFile(fileToSharePath, StoragePaths.Remote.ShareFolder, null, null); });
        }

        /// <summary>
        /// Builds a send intent carrying the MIME type and the title as its subject, attaches the
        /// file as a URI, and opens a chooser. A ActivityNotFoundException from the chooser becomes
        /// a short toast instead of a crash.
        /// </summary>
        private static void ShareWithApp(Android.Content.Context context, string fileToSharePath, string title, string mimeType)
        {
            Android.Content.Intent intent = new Android.Content.Intent(StringTable.SendAction());
            intent.SetType(mimeType);
            intent.PutExtra(StringTable.SubjectExtraKey(), title);
            // From API 24 the file is exposed through FileProvider, whose authority (package name
            // plus a StringTable suffix) must match a provider declared for this package. The read
            // grant lets the chosen app open the resulting content URI.
            if (ApiLevel.IsNougatOrLater)
            {
                // The Java File wrapper is disposed once the URI has been obtained; the URI itself
                // is kept on the intent.
                using (Java.IO.File file = new Java.IO.File(fileToSharePath))
                {
                    string authority = string.Concat(context.ApplicationInfo.PackageName, StringTable.ReadText31512Len18());
                    Android.Net.Uri fileUri = AndroidX.Core.Content.FileProvider.GetUriForFile(context, authority, file);
                    intent.PutExtra(StringTable.ReadText31084Len54(), fileUri);
                    intent.SetFlags(Android.Content.ActivityFlags.GrantReadUriPermission);
                }
            }
            else
            {
                // Before API 24 the stream URI is parsed from a StringTable prefix joined directly
                // to the raw path, with no permission grant.
                intent.PutExtra(StringTable.ReadText31084Len54(), Android.Net.Uri.Parse(string.Concat(StringTable.ReadText1300Len14(), fileToSharePath)));
            }
            try
            {
                context.StartActivity(Android.Content.Intent.CreateChooser(intent, StringTable.ReadText29380Len26()));
            }
            catch (Android.Content.ActivityNotFoundException)
            {
                Android.Widget.Toast.MakeText(context, StringTable.NoShareAppText(), Android.Widget.ToastLength.Short).Show();
            }
        }

    }
}

namespace Dialogs
{
    internal static class MapsAppChecker
    {
        public static bool IsGoogleMapsAppInstalled
        {
            get
            {
                try
                {
                    // Asks the package manager about the package named by
                    // StringTable.GoogleMapsPackageName(). Only NameNotFoundException is turned
                    // into false; any other exception reaches the caller.
                    Android.App.Application.Context.PackageManager.GetApplicationInfo(StringTable.GoogleMapsPackageName(), 0);
                    return true;
                }
                catch (Android.Content.PM.PackageManager.NameNotFoundException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Tries to load a class by name through Java reflection. Any exception at all, not just a
        /// missing class, yields false.
        /// </summary>
        [System.ObsoleteAttribute("Use IsGoogleMapsAppInstalled with Google Maps V2")]
        internal static bool IsLegacyMapsLibraryPresent
        {
            get
            {
                try
                {
                    Java.Lang.Class.ForName(StringTable.LegacyMapsClassName());
                    return true;
                }
                catch
                {
                }
                return false;
            }
        }
    }
}

namespace Dialogs
{
    /// <summary>
    /// Lets a worker thread wait for the user to pick an ECU from a single-choice list shown on the
    /// UI thread. The ecuSelected event links the two threads.
    /// </summary>
    internal class EcuSelectionDialog
    {
        /// <summary>
        /// Exists only while ShowEcuSelection is waiting and is null at other times; the click
        /// handler checks for null before signalling it.
        /// </summary>
        private System.Threading.ManualResetEvent ecuSelected;

        private readonly Android.App.Activity activity;

        internal EcuSelectionDialog(Android.App.Activity activity)
        {
            this.activity = activity;
        }

        /// <summary>
        /// Does nothing unless PromptForEcu is set. Otherwise it posts the dismissal of the
        /// connecting dialog and the picker to the UI thread, then blocks until a pick or a change
        /// of connection state.
        /// </summary>
        internal void ShowEcuSelection(ConnectionTypes.SelectedEcuEventArgs selectedEcuEventArgs, DialogDisplay dialogDisplay)
        {
            if (AppBootstrap.Config.GeneralSection.PromptForEcu)
            {
                this.ecuSelected = new System.Threading.ManualResetEvent(false);
                try
                {
                    BackgroundRunner.PostToUiThread(activity, delegate() 
                    {
                        if (dialogDisplay != null)
                        {
                            dialogDisplay.Dismiss(DialogIds.ConnectingDialog);
                        }
                        this.ShowEcuChoices(selectedEcuEventArgs);
                    });
                    // Each 250 ms timeout checks the connection and calls the watchdog's
                    // KeepAlive(true). For example, a pick after about one second gives four
                    // timeouts and four KeepAlive calls before WaitOne returns true; leaving the
                    // Connecting state also ends the loop, even if the picker is still open.
                    while (!this.ecuSelected.WaitOne(250) && AppBootstrap.Database.GetConnection().GetState() == ConnectionTypes.ConnectionState.Connecting)
                    {
                        AppBootstrap.Database.GetWatchdog().KeepAlive(true);
                    }
                }
                finally
                {
                    // Disposing and nulling in finally means a tap after the wait has ended finds
                    // null and skips Set.
                    this.ecuSelected.Dispose();
                    this.ecuSelected = null;
                }
            }
        }

        private void ShowEcuChoices(ConnectionTypes.SelectedEcuEventArgs selectedEcuEventArgs)
        {
            // The list shows the dictionary's Values, and a tap is mapped back through its Keys by
            // index. This relies on Keys and Values enumerating in the same order. The -1 starts
            // with no item checked.
            new Android.App.AlertDialog.Builder(activity).SetTitle(WelmeBex.Resources.General.Strings.PleaseSelectAnEcuText).SetSingleChoiceItems(System.Linq.Enumerable.ToArray(selectedEcuEventArgs.GetEcus().Values), -1, delegate(object sender, Android.Content.DialogClickEventArgs e) 
            {
                try
                {
                    ConnectionTypes.Ecu[] ecus = System.Linq.Enumerable.ToArray(selectedEcuEventArgs.GetEcus().Keys);
                    int selectedIndex = e.Which;

                    // An index outside the key array is ignored, so nothing is selected, but the
                    // finally block below still releases the waiter and closes the dialog.
                    if (selectedIndex >= 0 && selectedIndex < ecus.Length)
                    {
                        selectedEcuEventArgs.SelectEcu(ecus[selectedIndex]);
                    }
                }
                catch (System.Exception exception)
                {
                    AppBootstrap.Profile.LogException(exception);
                }
                finally
                {
                    
                    // Runs after a successful, failed or ignored selection, so any tap releases
                    // the waiting thread if it is still waiting.
                    if ( this.ecuSelected != null)
                    {
                        try
                        {
                            // Set can run after the waiting thread has disposed the event; any
                            // exception from it is swallowed.
                            this.ecuSelected.Set();
                        }
                        catch {}
                    }
                    
                    Android.App.AlertDialog dialog = (Android.App.AlertDialog)sender;
                    dialog.Dismiss();
                    dialog.Dispose();
                }
            }).Show().SetCancelable(false);
        }

    }
}

namespace Dialogs
{
    internal static class DeviceFeatures
    {
        /// <summary>
        /// Builds the list in a fixed order: Bluetooth, Wi-Fi, Mock, Serial. Mock is added
        /// unconditionally. For example, an API 17 device with Bluetooth and without the optional
        /// feature gets [Bluetooth, Mock].
        /// </summary>
        internal static System.Collections.Generic.IList<ConnectionTypes.ConnectionMode> GetAvailableFeatures(Android.Content.Context context)
        {
            System.Collections.Generic.List<ConnectionTypes.ConnectionMode> modes = new System.Collections.Generic.List<ConnectionTypes.ConnectionMode>();
            if (HasBaseFeature(context))
            {
                modes.Add(ConnectionTypes.ConnectionMode.Bluetooth);
            }
            if (HasSdk18Feature(context))
            {
                modes.Add(ConnectionTypes.ConnectionMode.Wifi);
            }
            modes.Add(ConnectionTypes.ConnectionMode.Mock);
            if (HasFeature(context))
            {
                modes.Add(ConnectionTypes.ConnectionMode.Serial);
            }
            return modes;
        }

        internal static bool HasBaseFeature(Android.Content.Context context)
        {
            return BluetoothHelper.IsAvailable;
        }

        internal static bool HasSdk18Feature(Android.Content.Context context)
        {
            // Below API 18 this returns false without querying the package manager.
            return (int)Android.OS.Build.VERSION.SdkInt >= 18 && context.PackageManager.HasSystemFeature(StringTable.Sdk18FeatureName());
        }

        internal static bool HasFeature(Android.Content.Context context)
        {
            return context.PackageManager.HasSystemFeature(StringTable.OptionalFeatureName());
        }

    }
}

namespace Dialogs
{
    internal class PermissionChecker
    {
        internal static string[] LocationPermissions
        {
            get
            {
                // A new array is created on every read, so callers may change it without affecting
                // later reads.
                return new string[] { StringTable.FineLocationPermission(), StringTable.CoarseLocationPermission() };
            }
        }

        internal static string[] BluetoothPermissions
        {
            get
            {
                return new string[] { StringTable.BluetoothScanPermission(), StringTable.BluetoothConnectPermission() };
            }
        }

        internal static bool HasLocationPermission
        {
            get
            {
                return AreAllGranted(LocationPermissions);
            }
        }

        internal static bool HasBluetoothPermission
        {
            get
            {
                // Below API 31 this returns true without checking, so only S and later devices
                // query BluetoothPermissions.
                return !ApiLevel.IsSOrLater || AreAllGranted(BluetoothPermissions);
            }
        }

        internal static bool ShouldShowLocationRationale(Android.App.Activity activity)
        {
            return ShouldShowRationale(activity, LocationPermissions);
        }

        internal static bool ShouldShowBluetoothRationale(Android.App.Activity activity)
        {
            return ShouldShowRationale(activity, BluetoothPermissions);
        }

        /// <summary>
        /// ORs the rationale flags, so it returns true if any one permission needs a rationale. It
        /// returns false below API 23, where nothing is asked.
        /// </summary>
        private static bool ShouldShowRationale(Android.App.Activity activity, string[] permissions)
        {
            bool showRationale = false;
            if (ApiLevel.IsMarshmallowOrLater)
            {
                foreach (string permission in permissions)
                {
                    showRationale |= AndroidX.Core.App.ActivityCompat.ShouldShowRequestPermissionRationale(activity, permission);
                }
            }
            return showRationale;
        }

        /// <summary>
        /// Returns true below API 23 without checking anything. From 23 it stops at the first
        /// permission that is not granted; for example, a denied fine location gives false before
        /// coarse location is checked. An empty array gives true.
        /// </summary>
        private static bool AreAllGranted(string[] permissions)
        {
            Android.Content.Context context = Android.App.Application.Context;
            bool allGranted = true;
            if (ApiLevel.IsMarshmallowOrLater)
            {
                foreach (string permission in permissions)
                {
                    bool granted = AndroidX.Core.Content.ContextCompat.CheckSelfPermission(context, permission) == Android.Content.PM.Permission.Granted;
                    allGranted &= granted;
                    if (!allGranted)
                    {
                        break;
                    }
                }
            }
            return allGranted;
        }

    }
}

namespace Dialogs
{
    /// <summary>
    /// Compares the raw SdkInt against fixed levels 23, 24, 26, 28, 30 and 31. IsUpToR uses &lt;=
    /// 30, so at API 30 both IsROrLater and IsUpToR are true while IsSOrLater is false.
    /// </summary>
    internal class ApiLevel
    {
        internal static bool IsMarshmallowOrLater
        {
            get
            {
                return (int)Android.OS.Build.VERSION.SdkInt >= 23;
            }
        }

        internal static bool IsNougatOrLater
        {
            get
            {
                return (int)Android.OS.Build.VERSION.SdkInt >= 24;
            }
        }

        internal static bool IsOreoOrLater
        {
            get
            {
                return (int)Android.OS.Build.VERSION.SdkInt >= 26;
            }
        }

        internal static bool IsPieOrLater
        {
            get
            {
                return (int)Android.OS.Build.VERSION.SdkInt >= 28;
            }
        }

        internal static bool IsROrLater
        {
            get
            {
                return (int)Android.OS.Build.VERSION.SdkInt >= 30;
            }
        }

        internal static bool IsSOrLater
        {
            get
            {
                return (int)Android.OS.Build.VERSION.SdkInt >= 31;
            }
        }

        internal static bool IsUpToR
        {
            get
            {
                return (int)Android.OS.Build.VERSION.SdkInt <= 30;
            }
        }
    }
}

namespace Dialogs
{
    internal static class PlayServicesChecker
    {
        /// <summary>
        /// Success logs a message and returns an available status. For other codes, only
        /// user-resolvable errors get IsResolvable, an error string from GetErrorString and a log
        /// entry. Unresolvable ones keep IsResolvable false and ErrorMessage null, with only
        /// ErrorCode set.
        /// </summary>
        internal static PlayServicesChecker.PlayServicesStatus CheckPlayServices(Android.Content.Context context)
        {
            int resultCode = Android.Gms.Common.GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(context);
            if (resultCode == Android.Gms.Common.ConnectionResult.Success)
            {
                AppBootstrap.Profile.LogMessage(StringTable.PlayServicesAvailableText());
                return new PlayServicesChecker.PlayServicesStatus() { IsAvailable = true, ErrorCode = resultCode };
            }
            PlayServicesChecker.PlayServicesStatus status = new PlayServicesChecker.PlayServicesStatus() { IsAvailable = false, ErrorCode = resultCode };
            if (Android.Gms.Common.GoogleApiAvailability.Instance.IsUserResolvableError(resultCode))
            {
                status.IsResolvable = true;
                status.ErrorMessage = Android.Gms.Common.GoogleApiAvailability.Instance.GetErrorString(resultCode);
                AppBootstrap.Profile.LogMessage(string.Format(StringTable.PlayServicesErrorFormat(), resultCode, status.ErrorMessage));
            }
            return status;
        }

        /// <summary>
        /// Plain holder of the check result; unset members keep their defaults of false, 0, false
        /// and null.
        /// </summary>
        internal class PlayServicesStatus
        {
            private bool available;
            private int errorCode;
            private bool resolvable;
            private string errorMessage;
            internal bool IsAvailable
            {
                get
                {
                    return available;
                }
                set
                {
                    available = value;
                }
            }

            internal int ErrorCode
            {
                get
                {
                    return errorCode;
                }
                set
                {
                    errorCode = value;
                }
            }

            internal bool IsResolvable
            {
                get
                {
                    return resolvable;
                }
                set
                {
                    resolvable = value;
                }
            }

            internal string ErrorMessage
            {
                get
                {
                    return errorMessage;
                }
                set
                {
                    errorMessage = value;
                }
            }

        }
    }
}

namespace Dialogs
{
    internal static class ExternalStorage
    {
        internal static bool IsExternalStorageWritable
        {
            get
            {
                bool readable;
                bool writable;
                GetStorageState(out readable, out writable);
                // True only for a read-write mount; a read-only mount reports readable but not
                // writable, so it gives false here.
                return readable && writable;
            }
        }

        private static void GetStorageState(out bool readable, out bool writable)
        {
            string state = Android.OS.Environment.ExternalStorageState;
            // C# == on strings compares values. Any state other than the two compared ones leaves
            // both outputs false.
            if (state == StringTable.MediaMountedState())
            {
                readable = true;
                writable = true;
                return;
            }
            if (state == StringTable.MediaMountedReadOnlyState())
            {
                readable = true;
                writable = false;
                return;
            }
            readable = false;
            writable = false;
        }

    }
}

namespace Dialogs
{
    internal static class Analytics2
    {
        /// <summary>
        /// Stays null until Initialize succeeds, and both logging methods do nothing while it is
        /// null.
        /// </summary>
        private static Firebase.Analytics.FirebaseAnalytics analytics;

        /// <summary>
        /// Creates the instance once and applies AnalyticsConsent.IsEnabled only at that moment;
        /// later calls skip both steps. If GetInstance throws, the exception is swallowed and
        /// analytics stays null.
        /// </summary>
        internal static void Initialize(Android.Content.Context context)
        {
            try
            {
                if (analytics == null)
                {
                    analytics = Firebase.Analytics.FirebaseAnalytics.GetInstance(context);
                    analytics.SetAnalyticsCollectionEnabled(AnalyticsConsent.IsEnabled);
                }
            }
            catch
            {
            }
        }

        internal static void LogSimpleEvent(string eventValue)
        {
            try
            {
                if (analytics != null)
                {
                    Bundle bundle;
                    bundle = new Bundle();
                    // Logs under a fixed event name with the given value as its single string
                    // parameter.
                    bundle.PutString(StringTable.EventParameterName(), eventValue);
                    analytics.LogEvent(StringTable.SimpleEventName(), bundle);
                }
            }
            catch
            {
            }
        }

        internal static void LogEventWithParameters(string eventName, System.Collections.Generic.IDictionary<string, string> parameters)
        {
            try
            {
                if (analytics != null)
                {
                    // Null parameters log the event with no bundle; otherwise every pair is copied
                    // as a string entry. All exceptions are swallowed, so analytics failures never
                    // reach the caller.
                    if (parameters == null)
                    {
                        analytics.LogEvent(eventName, null);
                    }
                    else
                    {
                        Bundle bundle;
                        bundle = new Bundle();
                        foreach (System.Collections.Generic.KeyValuePair<string, string> keyValuePair in parameters)
                        {
                            bundle.PutString(keyValuePair.Key, keyValuePair.Value);
                        }
                        analytics.LogEvent(eventName, bundle);
                    }
                }
            }
            catch
            {
            }
        }

    }
}

namespace Dialogs
{
    internal class ConnectionNotifier
    {
        /// <summary>
        /// Private: instances come only from Instance, which creates one on first access. Low
        /// priority and low importance are fixed here, and the channel is created only on API 26
        /// and later, where notification channels exist.
        /// </summary>
        private ConnectionNotifier()
        {
            this.priority = Android.App.NotificationPriority.Low;
            importance = Android.App.NotificationImportance.Low;
            // The channel id joins the package name, a StringTable separator and NotificationId
            // (1) formatted with a StringTable format.
            channelId = string.Concat(Android.App.Application.Context.PackageName, StringTable.ChannelIdSeparator(), NotificationId.ToString(StringTable.ChannelIdNumberFormat()));
            notificationManager = Android.App.Application.Context.GetSystemService(StringTable.NotificationServiceName()) as Android.App.NotificationManager;
            if (ApiLevel.IsOreoOrLater)
            {
                CreateChannel(channelId, WelmeBex.Resources.General.Strings.ConnectedText);
            }
        }

        private void CreateChannel(string id, string name)
        {
            Android.App.NotificationChannel notificationChannel = new Android.App.NotificationChannel(id, name, importance);
            notificationManager.CreateNotificationChannel(notificationChannel);
        }

        /// <summary>
        /// The content intent reopens MainActivity together with its declared parent stack; the
        /// pending intent is immutable and updates any existing one. The notification is ongoing,
        /// and the method returns the id the caller should post it under.
        /// </summary>
        internal int BuildOngoingNotification(Android.Content.Context context, out Android.App.Notification notification)
        {
            Android.Content.Intent activityIntent = new Android.Content.Intent(context, typeof(WelmeBex.Mobile.Applications.MainActivity));
            Android.App.TaskStackBuilder taskStackBuilder = Android.App.TaskStackBuilder.Create(context);
            taskStackBuilder.AddNextIntentWithParentStack(activityIntent);
            Android.App.PendingIntent pendingIntent = taskStackBuilder.GetPendingIntent(0, Android.App.PendingIntentFlags.Immutable | Android.App.PendingIntentFlags.UpdateCurrent);

            AndroidX.Core.App.NotificationCompat.Builder builder = new AndroidX.Core.App.NotificationCompat.Builder(context, channelId);
            // The builder's priority applies on devices before API 26; from 26 the channel's
            // importance set in CreateChannel applies instead.
            builder.SetContentIntent(pendingIntent).SetOngoing(true).SetSmallIcon(Resource.Drawable.notification_icon).SetPriority((int)this.priority);
            notification = builder.Build();

            // Has the same value as NotificationId but is declared separately, so changing one
            // does not change the other.
            const int ANDROID_NOTIFICATION_ID = 1;
            return ANDROID_NOTIFICATION_ID;
        }

        internal static ConnectionNotifier Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ConnectionNotifier();
                }
                return instance;
            }
        }

        private readonly Android.App.NotificationPriority priority;

        private readonly Android.App.NotificationImportance importance;

        private const int NotificationId = 1;

        private readonly string channelId;

        private readonly Android.App.NotificationManager notificationManager;

        private static ConnectionNotifier instance;

    }
}

namespace Dialogs
{
    internal partial class TipsPresenter
    {
        /// <summary>
        /// Each tip shows at most once per TipsPresenter instance and only while ShowTips is
        /// enabled. ShowTips is checked before the shown flag, so a tip skipped while tips are off
        /// can still appear once they are turned on.
        /// </summary>
        public TipsPresenter(global::App.Location.PreferenceStore2 preferences)
        {
            this.preferences = preferences;
        }

        internal void ShowDashboardTips(Android.Content.Context context)
        {
            if (!preferences.ConnectionSection.ShowTips)
            {
                return;
            }
            if (this.dashboardTipsShown)
            {
                return;
            }
            // The flag is set before the toasts are shown, so a repeat call returns early even if
            // showing a toast throws.
            this.dashboardTipsShown = true;
            // Two long toasts are queued back to back; the second appears after the first.
            Android.Widget.Toast.MakeText(context, WelmeBex.Resources.Tips.Strings.DashboardTip1Text, Android.Widget.ToastLength.Long).Show();
            Android.Widget.Toast.MakeText(context, WelmeBex.Resources.Tips.Strings.DashboardTip2Text, Android.Widget.ToastLength.Long).Show();
        }

        internal void ShowTripStatsTip(Android.Content.Context context)
        {
            if (!preferences.ConnectionSection.ShowTips)
            {
                return;
            }
            if (tripStatsTipShown)
            {
                return;
            }
            tripStatsTipShown = true;
            Android.Widget.Toast.MakeText(context, WelmeBex.Resources.Tips.Strings.TripStatsTip1Text, Android.Widget.ToastLength.Long).Show();
        }

        internal void ShowMapTip(Android.Content.Context context)
        {
            if (!preferences.ConnectionSection.ShowTips)
            {
                return;
            }
            if (mapTipShown)
            {
                return;
            }
            mapTipShown = true;
            Android.Widget.Toast.MakeText(context, WelmeBex.Resources.Tips.Strings.MapTip1Text, Android.Widget.ToastLength.Long).Show();
        }

        /// <summary>
        /// Only forwards to ShowMonitorTip; no analytics event is logged here.
        /// </summary>
        internal void FireBaseLogEvent(Android.Content.Context context) => ShowMonitorTip(context);

        internal void ShowMonitorTip(Android.Content.Context context)
        {
            if (!preferences.ConnectionSection.ShowTips)
            {
                return;
            }
            if (monitorTipShown)
            {
                return;
            }
            monitorTipShown = true;
            Android.Widget.Toast.MakeText(context, WelmeBex.Resources.Tips.Strings.MonitorTestsTip1Text, Android.Widget.ToastLength.Long).Show();
        }

        /// <summary>
        /// Per-instance flags that this class only ever sets to true, so a new TipsPresenter starts
        /// with every tip available again.
        /// </summary>
        private bool dashboardTipsShown;

        private bool mapTipShown;

        private bool monitorTipShown;

        private bool tripStatsTipShown;

        private readonly global::App.Location.PreferenceStore2 preferences;

    }
}

namespace Dialogs
{
    internal class LocationPermissionRequirement : PermissionDisclosure
    {
        /// <summary>
        /// Needs disclosure when Android reports that a rationale should be shown for either
        /// location permission.
        /// </summary>
        internal override bool NeedsDisclosure(Android.App.Activity activity)
        {
            return PermissionChecker.ShouldShowLocationRationale(activity);
        }

        internal override string Message
        {
            get
            {
                return WelmeBex.Resources.General.Strings.LocationPermissionRequiredText;
            }
        }

        internal override System.Type TargetActivityType
        {
            get
            {
                // Points the disclosure flow at the location disclosure activity.
                return typeof(WelmeBex.Mobile.Applications.Settings.LocationDisclosureActivity);
            }
        }

    }
}

namespace Dialogs
{
    internal class BluetoothPermissionRequirement : PermissionDisclosure
    {
        internal override bool NeedsDisclosure(Android.App.Activity activity)
        {
            // Needs disclosure when a rationale is due for either Bluetooth permission, which on
            // API 23 and later is checked even on devices below 31.
            return PermissionChecker.ShouldShowBluetoothRationale(activity);
        }

        internal override string Message
        {
            get
            {
                return WelmeBex.Resources.General.Strings.BluetoothPermissionRequiredCaption;
            }
        }

        internal override System.Type TargetActivityType
        {
            get
            {
                // Returns null, unlike the location requirement, which names a dedicated activity.
                return null;
            }
        }

    }
}
