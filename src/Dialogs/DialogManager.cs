/*
 * Shows, updates and dismisses the app's connection and registration dialogs for one activity,
 * with callers naming each dialog by DialogId. The Show overloads post work to the UI thread,
 * first dismiss any tracked dialog with that id, and then build the new dialog from a builder and
 * an inflated layout. Only the connecting progress dialog and the communication-error dialog are
 * stored in the dialogs map, and that map is what lets SetMessage change their text and Dismiss
 * close them later. The static helpers build one-off dialogs that are never tracked. Each of their
 * button handlers dismisses and disposes its own dialog and logs any exception.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using AlertDialog = Android.App.AlertDialog;

namespace Dialogs
{
    /// <summary>
    /// The instance methods post work to the activity given to the constructor and launch screens
    /// from it.
    /// </summary>
    internal class DialogManager : IDialogHost, IDisposable
    {
        private readonly Android.App.Activity activity;

        /// <summary>
        /// Holds only the dialogs that later calls must reach, one per id. Entries leave through
        /// Dismiss or Dispose.
        /// </summary>
        private readonly Dictionary<DialogId,
            AlertDialog> dialogs = new Dictionary<DialogId, AlertDialog>();

        internal DialogManager(Android.App.Activity activity)
        {
            this.activity = activity;
        }

        public Android.App.Activity Activity
        {
            get { return this.activity; }
        }

        /// <summary>
        /// Builds a non-cancelable scan-tool dialog. With supportedOnly false it always appears and
        /// reports that an unsupported tool was detected; with supportedOnly true it appears only
        /// while ConnectionSection.cZJ is true and offers a do-not-show-again box.
        /// </summary>
        internal static void ShowUnsupportedScantoolDialog(Android.App.Activity activity, bool supportedOnly)
        {
            // For example, supportedOnly true with cZJ false returns without showing anything.
            if (AppBootstrap.Preferences2.ConnectionSection.cZJ || !supportedOnly)
            {
                AlertDialog.Builder dialogBuilder = new AlertDialog.Builder(activity);
                dialogBuilder.SetTitle(WelmeBex.Resources.IxtaVel.Strings.IxtaVelDevicesOnlyText);
                // Inflates the body through the inflater service named in the string table, with
                // no parent, because the builder attaches the view.
                View dialogView =
                    ((LayoutInflater)activity.GetSystemService(global::App.StringTable.TextAt44522Len30())).Inflate(Resource.Layout.dialog_unsupported_tool,
                        null);
                TextView textView = dialogView.FindViewById<TextView>(Resource.Id.unsupported_tool_message);
                CheckBox checkBox = dialogView.FindViewById<CheckBox>(Resource.Id.unsupported_tool_checkbox);

                if (supportedOnly)
                {
                    textView.SetText(WelmeBex.Resources.IxtaVel.Strings.IxtaVelSupportedHardwareMessageText,
                        TextView.BufferType.Normal);
                    checkBox.SetText(WelmeBex.Resources.General.Strings.DoNotDisplayMessageAgainText,
                        TextView.BufferType.Normal);
                }
                else
                {
                    // Joins the unsupported-tool notice and the supported-hardware message through
                    // a three-argument string-table format, with the platform newline as the
                    // second argument.
                    String messageText = String.Format(global::App.StringTable.ReadText126Len24(),
                        WelmeBex.Resources.General.Strings.UnsupportedScantoolDetectedText,
                        System.Environment.NewLine, WelmeBex.Resources.IxtaVel.Strings.IxtaVelSupportedHardwareMessageText);
                    textView.SetText(messageText, TextView.BufferType.Normal);
                    // The box is hidden because this variant shows regardless of the preference,
                    // though OK still writes !checkBox.Checked to cZJ.
                    checkBox.Visibility = ViewStates.Gone;
                }

                dialogBuilder.SetView(dialogView);

                dialogBuilder.SetPositiveButton(Resource.String.ok, (s, ev) =>
                {
                    try
                    {
                        // Stores the inverse of the box. Ticking it stores false in cZJ, which
                        // stops the supportedOnly variant from appearing on later calls; leaving
                        // it clear stores true.
                        AppBootstrap.Preferences2.ConnectionSection.cZJ = !checkBox.Checked;
                        AlertDialog di = (AlertDialog)s;
                        di.Dismiss();
                        di.Dispose();
                    }
                    catch (Exception ex)
                    {
                        AppBootstrap.ErrorReporter.LogException(ex);
                    }
                });

                dialogBuilder.SetNegativeButton(WelmeBex.Resources.IxtaVel.Strings.GetIxtaVelText, (s, args) =>
                {
                    try
                    {
                        AlertDialog ad = (AlertDialog)s;
                        // The context is read before Dismiss and Dispose because it is still
                        // needed to start the link after the dialog is disposed.
                        Android.Content.Context context = ad.Context;
                        ad.Dismiss();
                        ad.Dispose();
                        Android.Content.Intent intent = new Android.Content.Intent(global::App.StringTable.ReadText1476Len52());
                        // The link target is AppBootstrap.AppKey parsed as a URI. If no app can
                        // open it, a short toast appears instead of an exception.
                        Android.Net.Uri data = Android.Net.Uri.Parse(AppBootstrap.AppKey);
                        intent.SetData(data);
                        try
                        {
                            context.StartActivity(intent);
                        }
                        catch (Android.Content.ActivityNotFoundException _)
                        {
                            Android.Widget.Toast.MakeText(context, global::App.StringTable.ReadText42256Len52(), Android.Widget.ToastLength.Short).Show();
                        }
                    }
                    catch (Exception ex)
                    {
                        AppBootstrap.ErrorReporter.LogException(ex);
                    }
                });
                AlertDialog dialog = dialogBuilder.Show();
                // Making it non-cancelable on the shown dialog leaves its two buttons as the way
                // to close it.
                dialog.SetCancelable(false);
            }
        }

        /// <summary>
        /// Shows a registration prompt. With error true it has the registration-required title, the
        /// critical message and only a Register button; with error false it has the completion
        /// title, the warning message and a Not Now button as well.
        /// </summary>
        internal static void ShowRegistrationDialog(Android.App.Activity activity, bool error)
        {
            var dialogBuilder = new AlertDialog.Builder(activity);
            String title = error
                ? WelmeBex.Resources.General.Strings.RegistrationRequiredText
                : WelmeBex.Resources.General.Strings.CompleteRegistrationText;
            String message = error
                ? WelmeBex.Resources.IxtaVel.Strings.IxtaVelRegistrationFailedCriticalErrorMessage
                : WelmeBex.Resources.IxtaVel.Strings.IxtaVelRegistrationFailedWarningMessage;
            View v =
                ((LayoutInflater)activity.GetSystemService(global::App.StringTable.TextAt44522Len30())).Inflate(
                    Resource.Layout.dialog_message, null);
            TextView textView = v.FindViewById<TextView>(Resource.Id.dialog_message_text);
            textView.SetText(message, TextView.BufferType.Normal);
            dialogBuilder.SetView(v);

            // A null or empty resource title leaves the dialog untitled rather than showing an
            // empty title.
            if (!String.IsNullOrEmpty(title))
            {
                dialogBuilder.SetTitle(title);
            }

            dialogBuilder.SetView(v)
                .SetPositiveButton(WelmeBex.Resources.General.Strings.RegisterText, (s, ev) =>
                {
                    try
                    {
                        AlertDialog di = (AlertDialog)s;
                        Android.Content.Context c = di.Context;
                        di.Dismiss();
                        di.Dispose();
                        // Register opens the registration activity from the context captured
                        // before disposal.
                        c.StartActivity(new Android.Content.Intent(c, typeof(global::WelmeBex.Mobile.Applications.Settings.IxtaVel.IxtaVelRegistrationActivity)));

                    }
                    catch (Exception ex)
                    {
                        AppBootstrap.ErrorReporter.LogException(ex);
                    }
                });

            // Only the warning variant can be declined; the error variant offers no negative
            // button.
            if (!error)
            {
                dialogBuilder.SetNegativeButton(WelmeBex.Resources.General.Strings.NotNowText, (s, ev) =>
                {
                    try
                    {
                        AlertDialog di = (AlertDialog)s;
                        di.Dismiss();
                        di.Dispose();
                    }
                    catch (Exception ex)
                    {
                        AppBootstrap.ErrorReporter.LogException(ex);
                    }
                });
            }

            dialogBuilder.Show();
        }

        /// <summary>
        /// Offers a firmware update. Yes opens the firmware updates activity; No shows where the
        /// updater can be found and then sets ConnectionSection.cZk to false.
        /// </summary>
        internal static void ShowFirmwareUpdateDialog(Android.App.Activity activity)
        {
            var dialogBuilder = new AlertDialog.Builder(activity);
            View v =
                ((LayoutInflater)activity.GetSystemService(global::App.StringTable.TextAt44522Len30())).Inflate(
                    Resource.Layout.dialog_message, null);
            TextView textView = v.FindViewById<TextView>(Resource.Id.dialog_message_text);
            textView.SetText(WelmeBex.Resources.IxtaVel.Strings.IxtaVelFirmwareUpdateAvailablePrompt,
                TextView.BufferType.Normal);
            dialogBuilder.SetView(v).SetTitle(WelmeBex.Resources.General.Strings.UpdateAvailableText).SetView(v)
                .SetPositiveButton(WelmeBex.Resources.General.Strings.YesText, (s, ev) =>
                {
                    try
                    {
                        AlertDialog di = (AlertDialog)s;
                        Android.Content.Context c = di.Context;
                        di.Dismiss();
                        di.Dispose();
                        c.StartActivity(new Android.Content.Intent(c,
                            typeof(global::WelmeBex.Mobile.Applications.Settings.IxtaVel.IxtaVelFirmwareUpdatesActivity)));
                    }
                    catch (Exception ex)
                    {
                        AppBootstrap.ErrorReporter.LogException(ex);
                    }
                }).SetNegativeButton(WelmeBex.Resources.General.Strings.NoText, (s, ev) =>
                {
                    try
                    {
                        AlertDialog di = (AlertDialog)s;
                        Android.Content.Context c = di.Context;
                        di.Dismiss();
                        di.Dispose();
                        // The preference write below runs only if this message call does not
                        // throw, because both share one try block.
                        DialogHelper.ShowMessage(c,
                            WelmeBex.Resources.IxtaVel.Strings.IxtaVelFirmwareUpdaterLocationInstructions,
                            WelmeBex.Resources.IxtaVel.Strings.FirmwareUpdatesText);
                        AppBootstrap.Preferences2.ConnectionSection.cZk = false;
                    }
                    catch (Exception ex)
                    {
                        AppBootstrap.ErrorReporter.LogException(ex);
                    }
                }).Show();
        }

        public void IxtaVelPromptUserToRegister(global::AdapterLicensing.AdapterRecord userRegistrationAdapter, global::AdapterLicensing.UserRecord userToPrefillFields)
        {
            // Creating and showing the registration form are posted through
            // BackgroundRunner.RunOnMainThread. The adapter and user records are passed in as
            // captured, with false as the third constructor argument.
            BackgroundRunner.RunOnMainThread(delegate
            {
                global::IxtaVelAdapters.RegistrationDialog task = new global::IxtaVelAdapters.RegistrationDialog(userRegistrationAdapter, userToPrefillFields, false);
                task.ShowRegistrationForm(this.activity);
            });
        }

        /// <summary>
        /// Shows the dialog for a failure. Work is posted to the activity's UI thread, any tracked
        /// dialog with the same id is dismissed first, and then the case for dialogId builds the
        /// dialog. Ids without a case produce nothing, and exceptions raised while building are
        /// logged.
        /// </summary>
        public void Show(DialogId dialogId, System.Exception ex)
        {
            BackgroundRunner.RunOnUiThread(this.activity, delegate
            {
                try
                {
                    Dismiss(dialogId);
                    switch (dialogId)
                    {
                        case DialogId.Error:
                            // Error hands the exception to the error reporter, which shows its own
                            // message.
                            AppBootstrap.ErrorReporter.ShowMessage(this.activity, ex);
                            break;
                        case DialogId.ConnectionFailure:
                            String txt;

                            Core.ErrorCodedDeviceException ep = ex as
                                Core.ErrorCodedDeviceException;

                            // A coded device exception gets its message and address joined by the
                            // three-argument string-table format, with a newline as the second
                            // argument. Any other exception goes to UserText.GetFullMessage.
                            if (ep != null)
                            {
                                txt = String.Format(global::App.StringTable.ReadText126Len24(), ep.Message, System.Environment.NewLine,
                                    ep.GetAddress());
                            }
                            else
                            {
                                txt = ConnectionTypes.UserText.GetFullMessage(ex);
                            }
                            AlertDialog.Builder dialogBuilder = new AlertDialog.Builder(this.activity);
                            View dialogView =
                                ((LayoutInflater)this.activity.GetSystemService(global::App.StringTable.TextAt44522Len30())).Inflate(
                                    Resource.Layout.dialog_message, null);
                            TextView textView = dialogView.FindViewById<TextView>(Resource.Id.dialog_message_text);
                            textView.SetText(txt, TextView.BufferType.Normal);
                            dialogBuilder.SetView(dialogView);
                            dialogBuilder.SetTitle(WelmeBex.Resources.General.Strings.ConnectionFailureText);
                            dialogBuilder.SetPositiveButton(WelmeBex.Resources.General.Strings.TryAgainText,
                                delegate
                                {
                                    try
                                    {
                                        // Try Again starts a new connection with a fresh
                                        // ListenerState for this manager, leaving IsActive at its
                                        // default, and then dismisses. A failure to start is shown
                                        // to the user rather than only logged.
                                        var ct = new ListenerState(this);
                                        AppBootstrap.ConnectionService.Connect(ct);
                                        Dismiss(dialogId);
                                    }
                                    catch (Exception ex2)
                                    {
                                        AppBootstrap.ErrorReporter.ShowMessage(this.activity, ex2);
                                    }
                                });
                            dialogBuilder.SetNegativeButton(WelmeBex.Resources.General.Strings.DismissText, delegate
                            {
                                try
                                {
                                    Dismiss(dialogId);
                                }
                                catch (Exception ex2)
                                {
                                    AppBootstrap.ErrorReporter.LogException(ex2);
                                }
                            });
                            // The neutral button sends the user to the connection setup wizard
                            // activity.
                            dialogBuilder.SetNeutralButton(WelmeBex.Resources.IxtaVel.Strings.ConnectionWizardCaption, delegate
                            {
                                try
                                {
                                    this.activity.StartActivity(
                                        new Android.Content.Intent(this.activity,
                                            typeof(global::WelmeBex.Mobile.Applications.Screens.Settings.
                                                OBDLink.OBDLinkSetupWizardRootActivity)));
                                    Dismiss(dialogId);
                                }
                                catch (Exception ex2)
                                {
                                    AppBootstrap.ErrorReporter.LogException(ex2);
                                }
                            });
                            // Not added to the map, so SetMessage cannot reach it; Android closes
                            // it when any of its buttons is pressed.
                            dialogBuilder.Show();
                            break;
                        case DialogId.CommunicationError:
                            AlertDialog.Builder dialogBuilder2 = new AlertDialog.Builder(this.activity);
                            View dialogView2 =
                                ((LayoutInflater)this.activity.GetSystemService(global::App.StringTable.TextAt44522Len30())).Inflate(
                                    Resource.Layout.dialog_message, null);
                            TextView textView2 =
                                dialogView2.FindViewById<TextView>(Resource.Id.dialog_message_text);
                            // The text always comes from UserText.GetFullMessage here, with no
                            // special case for coded device exceptions.
                            textView2.SetText(
                                ConnectionTypes.UserText.GetFullMessage(ex),
                                TextView.BufferType.Normal);
                            dialogBuilder2.SetView(dialogView2);
                            dialogBuilder2.SetTitle(WelmeBex.Resources.General.Strings.CommunicationErrorText);
                            dialogBuilder2.SetPositiveButton(WelmeBex.Resources.General.Strings.ReconnectText, delegate
                            {
                                try
                                {
                                    // Reconnect differs from Try Again by marking the new
                                    // ListenerState active before passing it to Connect.
                                    var comm = new ListenerState(this) { IsActive = true };
                                    AppBootstrap.ConnectionService.Connect(comm);
                                    Dismiss(dialogId);
                                }
                                catch (Exception ex2)
                                {
                                    AppBootstrap.ErrorReporter.ShowMessage(this.activity, ex2);
                                }
                            });
                            dialogBuilder2.SetNegativeButton(WelmeBex.Resources.General.Strings.DismissText, delegate
                            {
                                try
                                {
                                    Dismiss(dialogId);
                                }
                                catch (Exception ex2)
                                {
                                    AppBootstrap.ErrorReporter.LogException(ex2);
                                }
                            });
                            AlertDialog alertDialog2 = dialogBuilder2.Show();
                            // Stored so that a later Dismiss, or a Show with this id, can close
                            // it.
                            this.dialogs.Add(dialogId, alertDialog2);

                            // Looks up the service named by a string-table entry and keeps it only
                            // if it is a PowerManager. A wake lock with ScreenBright and
                            // AcquireCausesWakeup then turns the screen on bright with a 5000 ms
                            // timeout, so the error appears on a sleeping device.
                            var powerManager =
                                this.activity.GetSystemService(global::App.StringTable.ReadText7562Len10()) as Android.OS.PowerManager;
                            if (powerManager != null)
                            {
                                using (var wakeLock = powerManager.NewWakeLock(
                                           Android.OS.WakeLockFlags.ScreenBright |
                                           Android.OS.WakeLockFlags.AcquireCausesWakeup,
                                           AppBootstrap.AppDataFolderName))
                                {
                                    wakeLock.Acquire(5000);
                                }
                            }

                            break;
                        case DialogId.FirmwareUpdateFailure:
                            String tet;

                            // Same message rule as a connection failure, but keyed on
                            // AdapterFirmwareException: its message and address when it matches,
                            // otherwise UserText.GetFullMessage.
                            ConnectionTypes.AdapterFirmwareException elx = ex as
                                ConnectionTypes.AdapterFirmwareException;

                            if (elx != null)
                            {
                                tet = String.Format(global::App.StringTable.ReadText126Len24(), elx.Message, System.Environment.NewLine,
                                    elx.GetAddress());
                            }
                            else
                            {
                                tet = ConnectionTypes.UserText.GetFullMessage(ex);
                            }
                            AlertDialog.Builder dialogBuilder3 = new AlertDialog.Builder(this.activity);
                            View dialogView3 =
                                ((LayoutInflater)this.activity.GetSystemService(global::App.StringTable.TextAt44522Len30())).Inflate(
                                    Resource.Layout.dialog_message, null);
                            TextView textView3 =
                                dialogView3.FindViewById<TextView>(Resource.Id.dialog_message_text);
                            textView3.SetText(tet, TextView.BufferType.Normal);
                            dialogBuilder3.SetView(dialogView3);
                            dialogBuilder3.SetTitle(WelmeBex.Resources.General.Strings.ConnectionFailureText);
                            // Not cancelable and with OK as the only button, so the way out is OK,
                            // which opens the firmware updates activity.
                            dialogBuilder3.SetCancelable(false);
                            dialogBuilder3.SetPositiveButton(WelmeBex.Resources.General.Strings.OKText, delegate
                            {
                                try
                                {
                                    this.activity.StartActivity(
                                        new Android.Content.Intent(this.activity,
                                            typeof(global::WelmeBex.Mobile.Applications.Settings.IxtaVel.
                                                IxtaVelFirmwareUpdatesActivity)));
                                    Dismiss(dialogId);
                                }
                                catch (Exception ex2)
                                {
                                    // A failure to open the updates screen is shown to the user
                                    // through the error reporter.
                                    AppBootstrap.ErrorReporter.ShowMessage(this.activity, ex2);
                                }
                            });
                            dialogBuilder3.Show();
                            break;
                    }
                }
                catch (Exception ex2)
                {
                    AppBootstrap.ErrorReporter.LogException(ex2);
                }
            });
        }

        /// <summary>
        /// Shows a dialog that needs at most a text message, with the same posting and prior
        /// dismissal as the exception overload. Only ConnectingDialog uses message; the other ids
        /// go to the static helpers or to DialogHelper.ShowMessage.
        /// </summary>
        public void Show(DialogId dialogId, string message)
        {
            BackgroundRunner.RunOnUiThread(this.activity, delegate
            {
                try
                {
                    Dismiss(dialogId);
                    switch (dialogId)
                    {
                        case DialogId.ConnectingDialog:
                            // A null or empty message falls back to the standard connecting text.
                            String msg = String.IsNullOrEmpty(message)
                                ? WelmeBex.Resources.General.Strings.ConnectingToYourVehiclePleaseWaitText
                                : message;
                            // Uses the current connection's CancelConnecting as the cancel action
                            // and the simple progress style. The returned padad is stored so
                            // SetMessage can update its status line.
                            padad _a = DialogHelper.ShowCancellableDialog(this.activity, msg, WelmeBex.Resources.General.Strings.ConnectingText, AppBootstrap.Platform2.GetConnection().CancelConnecting, padad.ProgressStyle.Simple, null);
                            dialogs.Add(dialogId, _a);
                            break;
                        case DialogId.DemoModeConnected:
                            DialogHelper.ShowMessage(this.activity, WelmeBex.Resources.General.Strings.DemoModeConnectedMessage,
                                WelmeBex.Resources.General.Strings.DemoModeCaption);
                            break;
                        case DialogId.UnsupportedScanTool:
                            ShowUnsupportedScantoolDialog(this.activity, false);
                            break;
                        case DialogId.UnsupportedScanToolIfEnabled:
                            ShowUnsupportedScantoolDialog(this.activity, true);
                            break;
                        case DialogId.RegistrationWarning:
                            ShowRegistrationDialog(this.activity, false);
                            break;
                        case DialogId.RegistrationRequired:
                            ShowRegistrationDialog(this.activity, true);
                            break;
                        case DialogId.FirmwareUpdate:
                            ShowFirmwareUpdateDialog(this.activity);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    AppBootstrap.ErrorReporter.LogException(ex);
                }
            });
        }

        public void SetMessage(DialogId dialogId, string message)
        {
            // Looks up the id on the calling thread and does nothing if no dialog is tracked; the
            // update itself runs on the UI thread.
            if (this.dialogs.TryGetValue(dialogId, out var alertDialog))
            {
                BackgroundRunner.RunOnUiThread(this.activity, delegate
                {
                    try
                    {
                        // A padad gets its status line through SetStatusMessage, which also hides
                        // that line for empty text. Any other dialog gets the standard AlertDialog
                        // message.
                        if (alertDialog is padad d)
                        {
                            d.SetStatusMessage(message);
                        }
                        else
                        {
                            alertDialog.SetMessage(message);
                        }
                    }
                    catch (Exception ex)
                    {
                        AppBootstrap.ErrorReporter.LogException(ex);
                    }
                });
            }
        }

        public void Dismiss(DialogId dialogId)
        {
            BackgroundRunner.RunOnUiThread(this.activity, delegate
            {
                // Looked up inside the UI-thread callback, so the entry checked is the one present
                // when the callback runs.
                if (this.dialogs.TryGetValue(dialogId, out var alertDialog))
                {
                    try
                    {
                        try
                        {
                            try
                            {
                                // A NullReferenceException from Dismiss is ignored, and Dispose
                                // runs in the finally block either way.
                                alertDialog.Dismiss();
                            }
                            catch (NullReferenceException _)
                            {
                            }
                        }
                        finally
                        {
                            alertDialog.Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        AppBootstrap.ErrorReporter.LogException(ex);
                    }
                    finally
                    {
                        // The entry is removed even when Dismiss or Dispose threw, so a failed
                        // close leaves no stale entry for the next Show.
                        this.dialogs.Remove(dialogId);
                    }
                }
            });
        }

        /// <summary>
        /// Closes each tracked dialog on the calling thread, logging each failure so the remaining
        /// dialogs are still processed, and then empties the map.
        /// </summary>
        public void Dispose()
        {
            foreach (var kvp in dialogs)
            {
                try
                {
                    kvp.Value.Dismiss();
                    kvp.Value.Dispose();
                }
                catch (Exception ex)
                {
                    AppBootstrap.ErrorReporter.LogException(ex);
                }
            }

            dialogs.Clear();
        }
    }
}
