/*
 * Builds and sends debug reports by email, and keeps one persisted map display setting.
 * PreferenceSettings stores a MapDisplayMode as an int under a single key and exposes it as an
 * exported setting entry. DebugMailer builds ACTION_SEND intents in two ways. SendDebugEmail
 * gathers app, phone, vehicle and device-record text on a background thread, then returns to the
 * UI thread to attach that text and open an app chooser. RequestDescription checks that external
 * storage is writable and asks the user for a description; SendDebugEmailWithDescription then
 * attaches the communication log file. In both paths, a missing email app is reported with a
 * toast.
 */
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.Core.Content;
using Android.Widget;
using Java.IO;
using AdapterLicensing;
using App.Colors;
using Dialogs;
using Localization;
using IxtaVel.Resources;
using WelmeBex.Resources.Extensions;
using WelmeBex.Resources.General;
using WelmeBex.Utilities;
using System;
using System.Collections.Generic;
using System.Text;

#nullable enable
namespace App.Location
{
    internal partial class PreferenceSettings : PreferenceSectionBase
    {
        #region Constants and Fields

        /// <summary>
        /// Key under which StoredValue is read and written, and also the name given to the exported
        /// entry.
        /// </summary>
        internal static readonly string PreferenceKey = StringTable.ReadPreferenceKeyText();

        #endregion

        #region Properties

        /// <summary>
        /// Persisted as an int and cast back on read, with 0 as the default, so an unset key yields
        /// the MapDisplayMode whose value is 0.
        /// </summary>
        internal MapDisplayMode StoredValue
        {
            get { return (MapDisplayMode)jU(PreferenceKey, 0); }
            set { jv(PreferenceKey, (int)value); }
        }

        #endregion

        #region Methods

        internal PreferenceSettings(ISharedPreferences sharedPreferences) : base(sharedPreferences) { }

        /// <summary>
        /// Returns a one-element list. Its entry reads and writes through StoredValue via lambdas,
        /// so exporting or applying it always goes to the live preference.
        /// </summary>
        internal IList<ExportedSetting> CreateEntries()
        {
            List<ExportedSetting> returnSettings = new List<ExportedSetting>();
            returnSettings.Add(new ExportedSetting<MapDisplayMode>(PreferenceKey, new Func<MapDisplayMode>(() => StoredValue), new Action<MapDisplayMode>((value) => StoredValue = value)));
            return returnSettings;
        }

        #endregion
    }

    internal static class DebugMailer
    {
        #region Constants and Fields

        private static readonly string recipientAddress = StringTable.ReadDebugRecipientText();

        #endregion

        #region Methods

        /// <summary>
        /// The optional arguments are appended only when present: errorMessage is skipped when
        /// null, empty or whitespace-only, and the device name only when null or empty.
        /// </summary>
        internal static void SendDebugEmail(Activity activity, string? errorMessage = null, string? ixtavelDeviceName = null)
        {
            Intent intent = new Intent(Intent.ActionSend);
            intent.SetType(StringTable.ReadMimeTypeText());
            intent.PutExtra(Intent.ExtraEmail, new string[] { recipientAddress });
            intent.PutExtra(Intent.ExtraSubject, string.Format(StringTable.ReadDebugSubjectFormatText(), AppBootstrap.AppDataFolderName));

            // The report body is built off the UI thread. The intent is created beforehand and
            // captured by both closures.
            BackgroundRunner.Run(() =>
            {
                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                // The four empty lines separate this opening line from the app information block
                // that follows.
                builder.AppendLine(Obdl.IncludeTheseFilesInEmail);
                builder.AppendLine();
                builder.AppendLine();
                builder.AppendLine();
                builder.AppendLine();
                builder.AppendLine(Obdl.AppInformation);

                if (!string.IsNullOrWhiteSpace(errorMessage))
                    builder.AppendLine(Obdl.Error + errorMessage);

                builder.AppendLine(Obdl.Version + AppBootstrap.AppPath);
                builder.AppendLine(Obdl.PhoneInformation);
                builder.AppendLine(Obdl.OsVersion + Build.VERSION.Release);
                builder.AppendLine(Obdl.PhoneModel + Build.Model);

                if (!string.IsNullOrEmpty(ixtavelDeviceName))
                    builder.AppendLine(Obdl.DeviceName + ixtavelDeviceName);

                // The firmware line is added only when the engine reports a current vehicle.
                var vehicle = AppBootstrap.Engine.CurrentVehicle();

                if (vehicle != null)
                    builder.AppendLine(Obdl.FirmwareVersion + vehicle.FirmwareVersion());

                #region Append device records

                // Each record first adds a blank separator line. It then adds either its
                // Manufacturer text alone, when that is non-empty, or three labelled lines.
                foreach (DeviceRecord record in (IEnumerable<DeviceRecord>)DeviceDatabase.LimitLogFiles(AppBootstrap.DatabaseDirectory))
                {
                    builder.AppendLine();

                    if (!string.IsNullOrEmpty(record.Manufacturer))
                        builder.AppendLine(record.Manufacturer);
                    else
                    {
                        builder.AppendLine(Obdl.StartTime + record.ModelCode);
                        builder.AppendLine(Obdl.DeviceAddress + record.SerialNumber);
                        builder.AppendLine(Obdl.FilePath + record.FirmwareVersion);
                    }
                }

                #endregion //Append device records

                // Starting an activity and showing a toast must happen on the UI thread, so the
                // finished text is attached there.
                BackgroundRunner.RunOnUiThread(activity, () =>
                {
                    intent.PutExtra(Intent.ExtraText, builder.ToString());

                    try
                    {
                        // If no installed app can handle the send intent, a short toast is shown
                        // instead of letting the exception propagate.
                        activity.StartActivity(Intent.CreateChooser(intent, Obdl.SelectEmailAppTitle));
                    }
                    catch (ActivityNotFoundException)
                    {
                        Toast.MakeText(activity, StringTable.ReadText30842Len160(), ToastLength.Short).Show();
                    }
                });
            });
        }

        /// <summary>
        /// Returns early with a long toast when external storage is not writable. Otherwise the
        /// dialog callback passes the entered text on.
        /// </summary>
        internal static void RequestDescription(Activity activity)
        {
            if (!ExternalStorage.IsExternalStorageWritable)
            {
                Toast.MakeText(activity, LocalizedStrings.LocalizedText21, ToastLength.Long).Show();
                return;
            }

            DialogHelper.ShowInputDialog(activity, Strings.PleaseDescribeTheProblemYouAreHavingText, Strings.SendDebugInformationText, (description) => SendDebugEmailWithDescription(activity, description), null);
        }

        /// <summary>
        /// A null, empty or whitespace-only description shows an error dialog and sends nothing.
        /// </summary>
        private static void SendDebugEmailWithDescription(Activity activity, string? description)
        {
            if (string.IsNullOrWhiteSpace(description))
            {
                DialogHelper.ShowMessage(activity, Strings.YouMustEnterADescriptionOfTheProblemBeforeSendingDebugLogText, Strings.ErrorCaption, null);
                return;
            }

            Intent intent = new Intent(Intent.ActionSend);
            intent.SetType(StringTable.ReadMimeTypeText());
            intent.PutExtra(Intent.ExtraEmail, new string[] { ConfigurationData.SupportEmailAddress });
            intent.PutExtra(Intent.ExtraSubject, string.Format(Obdl.VLinkerDebugLogSubject, AppBootstrap.AppDataFolderName));
            intent.PutExtra(Intent.ExtraText, description);
            // The log is attached and the chooser started only when this path is non-empty; with
            // no path, the method ends without sending.
            string? filePathForLog = AppBootstrap.ErrorReporter.CommunicationLogFilePath();

            if (!string.IsNullOrEmpty(filePathForLog))
            {
                // From Nougat on, a FileProvider content URI is used and read permission is
                // granted to the receiver. The authority is the package name plus
                // ContentProviderIssue, and FileProvider requires it to match a provider declared
                // by the app.
                if (ApiLevel.IsNougatOrLater)
                {
                    // The Java File wrapper is needed only to build the URI and is disposed right
                    // after.
                    using (File file = new File(filePathForLog))
                    {
                        string authority = activity.ApplicationInfo.PackageName + ConfigurationData.ContentProviderIssue;
                        Android.Net.Uri androidXFileUri = FileProvider.GetUriForFile(activity, authority, file);
                        intent.PutExtra(Intent.ExtraStream, androidXFileUri);
                        intent.SetFlags(ActivityFlags.GrantReadUriPermission);
                    }
                }
                else
                {
                    // Earlier versions get a URI built by prefixing FileUriScheme to the raw path.
                    intent.PutExtra(Intent.ExtraStream, Android.Net.Uri.Parse(ConfigurationData.FileUriScheme + filePathForLog));
                }

                try
                {
                    activity.StartActivity(Intent.CreateChooser(intent, Obdl.SelectEmailAppTitle));
                }
                catch (ActivityNotFoundException)
                {
                    Toast.MakeText(activity, ConfigurationData.NoEmailClientRetryText, ToastLength.Short).Show();
                }
            }
        }

        #endregion //Methods
    }
}
