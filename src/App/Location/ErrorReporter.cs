/*
 * Collects log entries and error reports for the app and forwards them to a service client built
 * in the constructor, which every logging, message and report method calls into. LogException is
 * the central sink: other methods route failures through it, and for service status failures it
 * also resets preferences and may show an error dialog on the currently registered host. A host
 * registers through SetHost and unregisters through ClearHost, and that host is the only UI
 * LogException drives directly; the Show methods instead post toasts or dialogs to the UI thread.
 * BuildReport gathers release, workspace and device data into a single submission, collecting each
 * part independently.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Dialogs;
using WelmeBex.Services;
using __n4a64a107f0cb32536e5bce6c;
using __n4d7b3ef7300acf70c892d832;

namespace App.Location
{
    internal partial class ErrorReporter : BillingService
    {
        /// <summary>
        /// Created once in the constructor; every logging and reporting method goes through this
        /// client.
        /// </summary>
        private WelmeBexWCFServiceClient m_oServiceClient;
        /// <summary>
        /// Error dialog target used by LogException; it is null until SetHost runs and is reset by
        /// ClearHost.
        /// </summary>
        private ErrorDialogHost m_oHost;

        internal ErrorReporter(string sPath)
        {
            // A failure while building the client is only logged, so construction itself never
            // throws.
            try {
                this.m_oServiceClient = new WelmeBexWCFServiceClient(AppBootstrap.Database.ApplicationID, sPath, AppBootstrap.AppDataFolderName, AppBootstrap.AppPath, RuntimeInfo.Platform.ToString());
                // The identity is set, and later identity changes are followed, only when a path
                // is supplied; with a null or empty path the client keeps whatever identity it
                // starts with.
                if (!string.IsNullOrEmpty(sPath)) {
                    m_oServiceClient.SetIdentity(AppBootstrap.Config.Account.Identity);
                    AppBootstrap.Config.Account.IdentityChanged += OnIdentityChanged;
                }
            }
            catch (Exception oException) {
                // LogException catches everything itself, so calling it from this catch cannot
                // throw.
                LogException(oException);
            }
        }

        /// <summary>
        /// BuildReport treats a null or empty value here as "nothing to report" and returns null.
        /// </summary>
        internal string StoredId => m_oServiceClient.GetStoredId();

        internal WelmeBexWCFServiceClient Client => m_oServiceClient;

        internal ErrorDialogHost Host => m_oHost;

        internal void Refresh()
        {
            m_oServiceClient.Refresh();
        }

        internal IList<ListEntry> GetMessages()
        {
            return m_oServiceClient.GetMessages();
        }

        internal void Shutdown()
        {
            try {
                // Errors during shutdown are ignored so that teardown code calling this always
                // continues.
                m_oServiceClient.Shutdown();
            }
            catch {
                // suppress
            }
        }

        public override void LogInfo(string sErrMsg)
        {
            // Info messages become entries of the info response type; errors use the error type in
            // LogException.
            AddEntry(new ListEntry(Common_ResponseType.LogAction_Info, sErrMsg));
        }

        private void AddEntry(ListEntry oLogRequest)
        {
            m_oServiceClient.AddLogEntry(oLogRequest);
        }

        internal void ShowErrorInActivity(Android.App.Activity oActivity, Exception oException)
        {
            LogException(oException);
            if (oActivity != null) {
                // The display text is computed on the calling thread, so the UI callback only
                // shows a finished string.
                var sErrorMessage = oException.ToDisplayMessage();
                BackgroundRunner.RunOnUiThread(oActivity, () =>
                    {
                        Android.Widget.Toast.MakeText(oActivity, sErrorMessage, Android.Widget.ToastLength.Short).Show();
                    });
            }
        }

        internal void ShowError(Exception oException)
        {
            // The current activity is preferred; without one the application context is used so
            // the toast can still appear.
            var oActivity = WelmeBex.Mobile.Applications.StaticApplication.CurrentActivity;
            if (oActivity != null) ShowErrorInActivity(oActivity, oException);
            else {
                // Logged here because ShowErrorInActivity, which logs in the other branch, is not
                // called on this path.
                LogException(oException);
                var oContext = Android.App.Application.Context;
                if (oContext != null) {
                    var sErrorMessage = oException.ToDisplayMessage();
                    BackgroundRunner.RunOnUiThread(() =>
                        {
                            Android.Widget.Toast.MakeText(oContext, sErrorMessage, Android.Widget.ToastLength.Short).Show();
                        });
                }
            }
        }

        internal void ShowAlertInActivity(Android.App.Activity oActivity, Exception oException)
        {
            LogException(oException);
            if (oActivity != null) {
                var sErrorMessage = oException.ToDisplayMessage();
                BackgroundRunner.RunOnUiThread(oActivity, () =>
                    {
                        // Unlike the toast variants, this shows a modal message with the general
                        // error caption and no callback.
                        DialogHelper.ShowMessage(oActivity, sErrorMessage, WelmeBex.Resources.General.Strings.ErrorCaption, null);
                    });
            }
        }

        // GetPlatformKeyValues
        private static Dictionary<string, string> GetPlatformKeyValues()
        {
            // Dictionary.Add throws if two decoded keys are equal; BuildReport calls this inside a
            // try, so that would only drop the platform section.
            Dictionary<string, string> oKeyValues = new();
            oKeyValues.Add(StringTable.DecodeCodenameKey(), Build.VERSION.Codename);
            oKeyValues.Add(StringTable.DecodeReleaseKey(), Build.VERSION.Release);
            oKeyValues.Add(StringTable.DecodeSdkKey(), Build.VERSION.SdkInt.ToString());
            oKeyValues.Add(StringTable.DecodeDeviceKey(), Build.Device);
            oKeyValues.Add(StringTable.DecodeManufacturerKey(), Build.Manufacturer);
            oKeyValues.Add(StringTable.DecodeModelKey(), Build.Model);
            oKeyValues.Add(StringTable.DecodeProductKey(), Build.Product);
            oKeyValues.Add(StringTable.DecodeDisplayKey(), Build.Display);
            oKeyValues.Add(StringTable.DecodeHardwareKey(), Build.Hardware);
            return oKeyValues;
        }

        // WelmeBex_Error processing
        public override void LogException(Exception oException)
        {
            // Everything below is wrapped so that logging an exception never raises a new one into
            // the caller.
            try {
                AddEntry(new ListEntry(Common_ResponseType.LogAction_Error, oException.Message));
                // The message goes in as an error entry, while the stack trace is sent as verbose
                // text.
                if (oException.StackTrace != null) LogVerbose(oException.StackTrace);
                // Add Inner exception
                if (oException.InnerException != null) LogException(oException.InnerException);
                // Add Inner exceptions
                if (oException is AggregateException oAggEx) oAggEx.Handle(oIE => HandleInnerException(oIE));
                // Service faults add their code as a separate verbose line after the message.
                if (oException is WebServiceFaultException oFaultEx) LogVerbose(StringTable.DecodeCodePrefix() + oFaultEx.Code.ToString());
                // Only service status exceptions with a non-success code take this path; a success
                // code is logged like any other exception.
                if (oException is ServiceStatusException oStatusEx && oStatusEx.Code != ServiceStatus.Success) {
                    LogVerbose(StringTable.DecodeStatusPrefix() + oStatusEx.Code.ToString());
                    // Preferences are reset for every non-success status, including Unavailable.
                    AppBootstrap.Preferences.Reset();
                    // Unavailable is excluded from the dialog, so it resets preferences without
                    // interrupting the user.
                    if (oStatusEx.Code != ServiceStatus.Unavailable) {
                        var oHost = this.m_oHost;
                        // The host is copied to a local first so a concurrent ClearHost cannot
                        // null it between the check and the call; silent accounts never see the
                        // dialog.
                        if (oHost != null && !AppBootstrap.Config.Account.IsSilent) oHost.Show(DialogKind.Error, oException);
                    }
                }
            } catch {
                // suppress
            }
        }

        /// <summary>
        /// Unlike LogException, everything here is written as verbose text and there is no
        /// preference reset and no dialog, which suits failures while gathering report data.
        /// </summary>
        internal void LogExceptionWithContext(Exception oException, string sContext = null)
        {
            try {
                // For example, a context "Load" and a message "Timeout" give one line of "Load",
                // the decoded delimiter, then "Timeout".
                if (!string.IsNullOrEmpty(sContext)) LogVerbose(sContext + StringTable.DecodeContextDelimiter() + oException.Message);
                else LogVerbose(oException.Message);
                if (oException.StackTrace != null) LogVerbose(oException.StackTrace);
                // Add Inner exception
                if (oException.InnerException != null) LogExceptionWithContext(oException.InnerException, sContext);
                // Add Inner exceptions
                if (oException is AggregateException oAggEx) oAggEx.Handle(oIE =>
                    {
                        LogExceptionWithContext(oIE, sContext);
                        // Returning true marks each inner exception as handled, so
                        // AggregateException.Handle does not rethrow.
                        return true; // Return true if processed.
                    });
            } catch {
                // suppress
            }
        }

        public void LogVerbose(string sContext)
        {
            m_oServiceClient.LogVerbose(sContext);
        }

        internal string BuildReport()
        {
            // Without a stored id no data is gathered and nothing is submitted.
            if (string.IsNullOrEmpty(StoredId)) return null;
            // Load PidDefinitionReleases
            List<PidDefinitionRelease> oPidDefinitionsReleases = null;
            try {
                // Both release maps are converted to the same type and merged with Union, which
                // drops duplicates by the type's default equality.
                oPidDefinitionsReleases = AppBootstrap.Config.GetReleaseMap().Select(oPidDefinitionMap => new PidDefinitionRelease()
                {
                    PidDefinitionReleaseMake = oPidDefinitionMap.Item1,
                    PidDefinitionReleaseMakeVersion = oPidDefinitionMap.Item2,
                    PidDefinitionReleaseRelease = oPidDefinitionMap.Item3
                }).Union(AppBootstrap.Logger.GetReleaseMap().Select(oPidDefinitionMap => new PidDefinitionRelease()
                {
                    PidDefinitionReleaseMake = oPidDefinitionMap.Item1,
                    PidDefinitionReleaseMakeVersion = oPidDefinitionMap.Item2,
                    PidDefinitionReleaseRelease = oPidDefinitionMap.Item3
                })).ToList();
            } catch (Exception ex) {
                // Each section sits in its own try, so a failure leaves only that section null
                // while the others are still submitted.
                AppBootstrap.ErrorReporter.LogExceptionWithContext(ex);
            }

            // Load PidReleases
            List<PidRelease> oPidReleases = null;
            try {
                oPidReleases = DescriptorCatalog.GetReleases().Select(oPidRelease => new PidRelease()
                {
                    PidReleaseVersion = oPidRelease.Version,
                    PidReleaseRelease = oPidRelease.Release,
                    PidReleaseRelease_Signature = oPidRelease.Signature,
                    PidReleaseRelease_Comment = oPidRelease.Comment,
                    PidReleaseMake = oPidRelease.Make,
                    PidReleaseFileDate = GetFileDate(oPidRelease)
                }).ToList();
            } catch (Exception ex) {
                AppBootstrap.ErrorReporter.LogExceptionWithContext(ex);
            }

            // Add workspace loggable items
            List<Platform_WorkspaceLoggableItem> oWorkspaceLoggableItems = null;
            try {
                oWorkspaceLoggableItems = AppBootstrap.Index.GetEntries().Select(oDashItem =>
                        new Platform_WorkspaceLoggableItem()
                        {
                            Platform_WorkspaceLoggableItemMapKey = oDashItem.MapKey, Platform_WorkspaceLoggableItemType = oDashItem.ItemType, Platform_WorkspaceLoggableItemMR = oDashItem.MR, Platform_WorkspaceLoggableItemUOM = oDashItem.UOM
                        })
                    .ToList();
            } catch (Exception ex) {
                AppBootstrap.ErrorReporter.LogExceptionWithContext(ex);
            }

            // Add platform key values
            Dictionary<string, string> oPlatformInfo = null;
            try {
                oPlatformInfo = GetPlatformKeyValues();
            } catch (Exception ex) {
                AppBootstrap.ErrorReporter.LogExceptionWithContext(ex);
            }

            // The report goes out even when some sections are null; the returned string is
            // whatever the client's SubmitReport yields.
            return m_oServiceClient.SubmitReport(null, true, oPidDefinitionsReleases, oPlatformInfo, oPidReleases, oWorkspaceLoggableItems);
        }

        private static string GetFileDate(Vehicle2 oPidRelease)
        {
            // With a date shown as "D" and a tag "T", the result is "D", the decoded tag prefix,
            // "T", then the decoded suffix; with no tag only "D" is returned.
            string sFileDate = oPidRelease.FileDate.ToDisplayString();
            if (!string.IsNullOrEmpty(oPidRelease.FileTag)) sFileDate += StringTable.DecodeTagPrefix() + oPidRelease.FileTag + StringTable.DecodeTagSuffix();
            return sFileDate;
        }

        internal void SetHost(ErrorDialogHost oDashboardFragment)
        {
            this.m_oHost = oDashboardFragment;
        }

        internal void ClearHost(ErrorDialogHost oDashboardFragment)
        {
            // The host is cleared only if it is still the registered one, so a host that is torn
            // down after another has registered does not unregister its replacement.
            if (this.m_oHost == oDashboardFragment) this.m_oHost = null;
        }

        private void OnIdentityChanged(object oSender, IdentityChangedEventArgs oArgs)
        {
            try {
                // Keeps the client's identity in step with account changes made after
                // construction.
                m_oServiceClient.SetIdentity(oArgs.Identity);
            } catch (Exception oException) {
                LogException(oException);
            }
        }

        private bool HandleInnerException(Exception oException)
        {
            LogException(oException);
            // Returning true tells AggregateException.Handle that the exception was handled, so
            // nothing is rethrown.
            return true;
        }
    }
}
