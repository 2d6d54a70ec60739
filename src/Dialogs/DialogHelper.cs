/*
 * Builds and shows Android AlertDialogs and progress dialogs, mostly from one recipe: inflate a
 * fixed-width layout, put the message in its message TextView, set the title only when it is
 * non-empty, wire the buttons, show the dialog, then stop outside touches from dismissing it and
 * set the window's fullscreen flag. Button callbacks are wrapped so exceptions go to
 * AppBootstrap.ErrorReporter instead of escaping the click handler. The consent flow shares static
 * state: EnsureConsent runs its prompts once per process, keeps the license result in ConsentGiven
 * and chains into PromptAnonymousUsage, which stores the answer in AppBootstrap.Preferences2.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.App;
using WelmeBex.Resources.General;
using Android.Text;
using WelmeBex.Mobile.Applications;
using OBDLink;

namespace Dialogs
{
    internal static class DialogHelper
    {
        /// <summary>
        /// Static, so it lasts for the whole process; EnsureConsent sets it after its prompts have
        /// run, and nothing here resets it.
        /// </summary>
        private static bool haveDisplayedPrompts;

        /// <summary>
        /// Each callback is optional and runs inside a try, so a throwing callback is reported
        /// rather than propagated. Android closes the dialog after either button; a Back press can
        /// still cancel it, and then neither callback runs.
        /// </summary>
        internal static void ShowConfirmDialog(Context context, string message, string title, string positiveButtonCaption, string negativeButtonCaption, Action onPositiveButtonClicked, Action onNegativeButtonClicked)
        {
            var builder = new AlertDialog.Builder(context);

            // The message goes into the layout's own TextView instead of SetMessage; the layout
            // must contain a TextView with the id message, or FindViewById returns null and the
            // next line throws.
            View view = ((LayoutInflater)context.GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.dialog_yesno_fixedWidth, null);
            TextView messageTextView = view.FindViewById<TextView>(Resource.Id.message);
            messageTextView.SetText(message, TextView.BufferType.Normal);
            builder.SetView(view);

            // With a null or empty title no title is set at all.
            if (!string.IsNullOrEmpty(title))
                builder.SetTitle(title);

            builder.SetPositiveButton(positiveButtonCaption, (senderAlert, args) =>
            {
                try
                {
                    onPositiveButtonClicked?.Invoke();
                }
                catch (Exception ex)
                {
                    AppBootstrap.ErrorReporter.Report(ex);
                }
            });

            builder.SetNegativeButton(negativeButtonCaption, (senderAlert, args) =>
            {
                try
                {
                    onNegativeButtonClicked?.Invoke();
                }
                catch (Exception ex)
                {
                    AppBootstrap.ErrorReporter.Report(ex);
                }
            });

            var dialog = builder.Show();
            // These two settings act on the dialog object that Show returns, which is why they
            // come after Show.
            dialog.SetCanceledOnTouchOutside(false);
            dialog.Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);
        }

        /// <summary>
        /// A single shared handler tells the buttons apart by args.Which, compared with
        /// DialogButtonType.Positive and Negative; any other value runs neither callback.
        /// Exceptions from either callback are reported.
        /// </summary>
        internal static void ShowYesNoDialog(Context context, string message, string title, Action onYesClicked, Action onNoClicked)
        {
            ShowYesNoDialog(context, message, title, (senderAlert, args) =>
            {
                try
                {
                    if (args.Which == (int)DialogButtonType.Positive)
                    {
                        onYesClicked?.Invoke();
                    }
                    else if (args.Which == (int)DialogButtonType.Negative)
                    {
                        onNoClicked?.Invoke();
                    }
                }
                catch (Exception ex)
                {
                    AppBootstrap.ErrorReporter.Report(ex);
                }
            });
        }

        /// <summary>
        /// Same layout and flags as ShowConfirmDialog, but with the localized Yes/No captions and
        /// one handler for both buttons, so the handler must read args.Which. Exceptions from it
        /// are not caught here.
        /// </summary>
        internal static void ShowYesNoDialog(Context context, string message, string title, EventHandler<DialogClickEventArgs> clickHandler)
        {
            var builder = new AlertDialog.Builder(context);

            View view = ((LayoutInflater)context.GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.dialog_yesno_fixedWidth, null);
            TextView messageTextView = view.FindViewById<TextView>(Resource.Id.message);
            messageTextView.SetText(message, TextView.BufferType.Normal);
            builder.SetView(view);

            if (!string.IsNullOrEmpty(title))
                builder.SetTitle(title);

            builder.SetPositiveButton(Strings.YesText, clickHandler);
            builder.SetNegativeButton(Strings.NoText, clickHandler);

            var dialog = builder.Show();
            dialog.SetCanceledOnTouchOutside(false);
            dialog.Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);
        }

        internal static void ShowYesNoCheckboxDialog(Context context, string message, string title, string caption, EventHandler<CheckedClickEventArgs> yesNoClickHandler)
        {
            var builder = new AlertDialog.Builder(context);

            // Uses the checkbox layout, which must hold both the message TextView and a CheckBox
            // with the id checkbox.
            View view = ((LayoutInflater)context.GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.dialog_yesno_checkbox_fixedWidth, null);
            TextView messageTextView = view.FindViewById<TextView>(Resource.Id.message);
            messageTextView.SetText(message, TextView.BufferType.Normal);
            var checkbox = view.FindViewById<CheckBox>(Resource.Id.checkbox);
            checkbox.Text = caption;
            builder.SetView(view);

            if (!string.IsNullOrEmpty(title))
                builder.SetTitle(title);

            // Wraps the caller's handler so it also gets checkbox.Checked as read at the moment of
            // the click; for example, a Yes tap with the box ticked arrives as Which = Positive
            // and IsChecked = true.
            var clickHandler = new EventHandler<DialogClickEventArgs>((senderAlert, args) =>
            {
                yesNoClickHandler?.Invoke(senderAlert, new CheckedClickEventArgs(args.Which, checkbox.Checked));
            });

            builder.SetPositiveButton(Strings.YesText, clickHandler);
            builder.SetNegativeButton(Strings.NoText, clickHandler);

            var dialog = builder.Show();
            dialog.SetCanceledOnTouchOutside(false);
            dialog.Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);
        }

        /// <summary>
        /// Needs no context: when StaticApplication.DefaultActivity is null it falls back to a long
        /// toast, which drops the title.
        /// </summary>
        internal static void ShowMessage(string message, string title)
        {
            var activity = StaticApplication.DefaultActivity;

            if (activity == null)
            {
                ShowToast(message);
                return;
            }

            ShowMessage(activity, message, title);
        }

        internal static void ShowToast(string message)
        {
            // Uses the application context, so it works when no activity is available.
            Toast.MakeText(Android.App.Application.Context, message, ToastLength.Long).Show();
        }

        internal static void ShowMessage(Context context, string message, string title, Action onOKClicked = null)
        {
            // Disposes the dialog first and swallows any failure there, so a disposal error never
            // stops the callback; errors thrown by the callback itself are reported.
            void cleanUpAndInvokeOKClicked(object senderAlert)
            {
                try
                {
                    ((AlertDialog)senderAlert).Dispose();
                }
                catch
                {
                }

                try
                {
                    onOKClicked?.Invoke();
                }
                catch (Exception ex)
                {
                    AppBootstrap.ErrorReporter.Report(ex);
                }
            }

            var builder = new AlertDialog.Builder(context);
            
            // Reuses the yes/no layout only for its message text; the dialog gets just an OK
            // button.
            View view = ((LayoutInflater)context.GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.dialog_yesno_fixedWidth, null);
            TextView messageTextView = view.FindViewById<TextView>(Resource.Id.message);
            messageTextView.SetText(message, TextView.BufferType.Normal);
            builder.SetView(view);

            if (!string.IsNullOrEmpty(title))
                builder.SetTitle(title);

            builder.SetPositiveButton(Strings.OKText, (senderAlert, args) =>
            {
                cleanUpAndInvokeOKClicked(senderAlert);
            });

            var dialog = builder.Show();
            dialog.SetCanceledOnTouchOutside(false);
            dialog.Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);
        }

        /// <summary>
        /// Same checkbox layout as ShowYesNoCheckboxDialog but with only an OK button; the handler
        /// reads the box state through CheckedClickEventArgs.IsChecked.
        /// </summary>
        internal static void ShowCheckboxDialog(Context context, string message, string title, string caption, EventHandler<CheckedClickEventArgs> clickHandler)
        {
            var builder = new AlertDialog.Builder(context);

            View view = ((LayoutInflater)context.GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.dialog_yesno_checkbox_fixedWidth, null);
            TextView messageTextView = view.FindViewById<TextView>(Resource.Id.message);
            messageTextView.SetText(message, TextView.BufferType.Normal);
            var checkbox = view.FindViewById<CheckBox>(Resource.Id.checkbox);
            checkbox.Text = caption;
            builder.SetView(view);

            if (!string.IsNullOrEmpty(title))
                builder.SetTitle(title);

            var handler = new EventHandler<DialogClickEventArgs>((senderAlert, args) =>
            {
                clickHandler?.Invoke(senderAlert, new CheckedClickEventArgs(args.Which, checkbox.Checked));
            });

            builder.SetPositiveButton(Strings.OKText, handler);

            var dialog = builder.Show();
            dialog.SetCanceledOnTouchOutside(false);
            dialog.Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);
        }

        /// <summary>
        /// Free-text prompt that uses the standard message area and an EditText as the custom view,
        /// and the field accepts multi-line text. Unlike the other dialogs, the title is set even
        /// when null or empty.
        /// </summary>
        internal static void ShowInputDialog(Context context, string message, string title, Action<string> onOKClicked, string initialValueForInput = null)
        {
            // Disposes the dialog, ignoring any failure, then passes the field's current text to
            // onOKClicked and reports any exception it throws.
            void cleanUpAndInvokeOKClicked(object senderAlert, EditText input)
            {
                try
                {
                    ((AlertDialog)senderAlert).Dispose();
                }
                catch
                {
                }

                try
                {
                    onOKClicked?.Invoke(input.Text);
                }
                catch (Exception ex)
                {
                    AppBootstrap.ErrorReporter.Report(ex);
                }
            }

            var builder = new AlertDialog.Builder(context);
            builder.SetTitle(title);
            builder.SetMessage(message);
            var input = new EditText(context) { Text = initialValueForInput, InputType = InputTypes.ClassText | InputTypes.TextFlagMultiLine, };
            builder.SetView(input);
            builder.SetPositiveButton(Strings.OKText, (senderAlert, args) => cleanUpAndInvokeOKClicked(senderAlert, input));
            // Cancel only disposes the dialog; there is no callback for it.
            builder.SetNegativeButton(Strings.CancelText, (senderAlert, args) => { try { ((AlertDialog)senderAlert).Dispose(); } catch { } });

            var dialog = builder.Show();
            dialog.SetCanceledOnTouchOutside(false);
            dialog.Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);
        }

        /// <summary>
        /// Same recipe with three buttons placed in Android's positive, negative and neutral slots;
        /// Android, not this code, decides their order on screen.
        /// </summary>
        internal static void ShowThreeButtonDialog(Context context, string message, string title, string topButtonCaption, string bottomButtonCaption, string cancelCaption, Action onTopButtonClicked,
            Action onCancelButtonClicked, Action onBottomButtonClicked)
        {
            var builder = new AlertDialog.Builder(context);

            View view = ((LayoutInflater)context.GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.dialog_yesno_fixedWidth, null);
            TextView messageTextView = view.FindViewById<TextView>(Resource.Id.message);
            messageTextView.SetText(message, TextView.BufferType.Normal);
            builder.SetView(view);

            if (!string.IsNullOrEmpty(title))
                builder.SetTitle(title);

            builder.SetPositiveButton(topButtonCaption, (senderAlert, args) =>
            {
                try
                {
                    onTopButtonClicked?.Invoke();
                }
                catch (Exception ex)
                {
                    AppBootstrap.ErrorReporter.Report(ex);
                }
            });

            builder.SetNegativeButton(bottomButtonCaption, (senderAlert, args) =>
            {
                try
                {
                    onCancelButtonClicked?.Invoke();
                }
                catch (Exception ex)
                {
                    AppBootstrap.ErrorReporter.Report(ex);
                }
            });

            builder.SetNeutralButton(cancelCaption, (senderAlert, args) =>
            {
                try
                {
                    onBottomButtonClicked?.Invoke();
                }
                catch (Exception ex)
                {
                    AppBootstrap.ErrorReporter.Report(ex);
                }
            });

            var dialog = builder.Show();
            dialog.SetCanceledOnTouchOutside(false);
            dialog.Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);
        }

        /// <summary>
        /// Returns the dialog created but not shown, so the caller must show it. The title fills
        /// RateMeDialogTitleFormatString with AppBootstrap.AppDataFolderName.
        /// </summary>
        internal static Dialog CreateRateMeDialog(Activity context)
        {
            string title = string.Format(Strings.RateMeDialogTitleFormatString, AppBootstrap.AppDataFolderName);

            // The store opens before HasBeenRated is set, so if opening it throws, the flag stays
            // false and the error is reported together with the activity.
            void onPositiveClicked(object senderAlert, DialogClickEventArgs args)
            {
                try
                {
                    OpenStoreListing(context);
                    AppBootstrap.Preferences2.Current.HasBeenRated = true;
                }
                catch (Exception ex)
                {
                    AppBootstrap.ErrorReporter.Report(context, ex);
                }
            }
            // "No thanks" marks the app as rated without opening the store.
            void onNeutralClicked(object senderAlert, DialogClickEventArgs args)
            {
                try
                {
                    AppBootstrap.Preferences2.Current.HasBeenRated = true;
                }
                catch (Exception ex)
                {
                    AppBootstrap.ErrorReporter.Report(context, ex);
                }
            }

            // The "remind me later" handler is empty, so HasBeenRated is left unchanged.
            var dialog =
                new AlertDialog.Builder(context)
                .SetTitle(title)
                .SetMessage(Strings.RateMeDialogMessage)
                .SetPositiveButton(Strings.YesText, onPositiveClicked)
                .SetNeutralButton(Strings.NoThanksText, onNeutralClicked)
                .SetNegativeButton(Strings.RemindMeLaterText, (senderAlert, args) => { })
                .Create();

            return dialog;
        }

        internal static void OpenStoreListing(Activity activity)
        {
            // Builds a view intent by appending activity.PackageName to
            // AppProperties.PlayStoreAppDetailsLinkPrefix; StartActivity throws
            // ActivityNotFoundException if no installed app handles that URI.
            var playStoreIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(AppProperties.PlayStoreAppDetailsLinkPrefix + activity.PackageName));
            activity.StartActivity(playStoreIntent);
        }

        /// <summary>
        /// Runs its prompts at most once per process. The flag is set only after the prompts, so an
        /// exception before that lets the next call try again. When ShowLicenseDialogIfNeeded
        /// returns false, the tracking-prompt check and the anonymous usage prompt follow.
        /// </summary>
        internal static void EnsureConsent(Activity context, IEmailService emailService, Action mainPromptDismissed)
        {
            if (!haveDisplayedPrompts)
            {
                ConsentGiven = LicenseDialog.ShowLicenseDialogIfNeeded(context, emailService, mainPromptDismissed);
                if (!ConsentGiven)
                {
                    TrackingPromptService.CheckToEnableProblemAndUsageReports(context);
                    PromptAnonymousUsage(context);
                }
                haveDisplayedPrompts = true;
            }
        }

        /// <summary>
        /// False until EnsureConsent first runs; later calls skip the block and don't refresh it.
        /// </summary>
        internal static bool ConsentGiven
        {
            get;
            private set;
        }

        /// <summary>
        /// Asks only once: both answers set HasAskedAboutSendingUsageInfo, so the dialog is skipped
        /// from then on. A Back-cancel leaves that flag unset, so the question is shown again next
        /// time.
        /// </summary>
        internal static void PromptAnonymousUsage(Context context)
        {
            if (!AppBootstrap.Preferences2.Current.HasAskedAboutSendingUsageInfo)
                ShowConfirmDialog(context, Strings.SendAnonymousUsageDetailsText, Strings.SendAnonymousUsageText, Strings.AllowText, Strings.DontAllowText, () =>
                {
                    AppBootstrap.Preferences2.Current.SendUsageInformation = true;
                    AppBootstrap.Preferences2.Current.HasAskedAboutSendingUsageInfo = true;
                }, () =>
                {
                    AppBootstrap.Preferences2.Current.SendUsageInformation = false;
                    AppBootstrap.Preferences2.Current.HasAskedAboutSendingUsageInfo = true;
                });
        }

        /// <summary>
        /// Shows the padad right away and returns it so the caller can update and dismiss it. The
        /// default title is an empty string and is passed to SetTitle as it is, and cancelAction
        /// goes to the padad constructor.
        /// </summary>
        internal static padad ShowBusyDialog(Context context, string message, string title = "", padad.ProgressStyle progressStyle = padad.ProgressStyle.Simple, Action cancelAction = null)
        {
            var progressDialog = new padad(context, progressStyle, cancelAction);
            progressDialog.SetTitle(title);
            progressDialog.SetStatusMessage(message);
            progressDialog.Show();
            return progressDialog;
        }

        /// <summary>
        /// The Cancel button runs cancelAction with its errors reported, while cancelAcorss goes to
        /// the padad constructor; the two are separate callbacks.
        /// </summary>
        internal static padad ShowCancellableDialog(Context context, string message, string title, Action cancelAction, padad.ProgressStyle progressStyle = padad.ProgressStyle.Simple, Action cancelAcorss = null)
        {

            void cleanUpAndInvokeCancelAction(object senderAlert, DialogClickEventArgs args)
            {
                try
                {
                    cancelAction?.Invoke();
                }
                catch (Exception ex)
                {
                    AppBootstrap.ErrorReporter.Report(ex);
                }
            }

            var progressDialog = new padad(context, progressStyle, cancelAcorss);
            progressDialog.SetStatusMessage(message);
            // Progress starts at zero before the dialog is shown.
            progressDialog.SetProgressValue(0);
            if (!string.IsNullOrEmpty(title))
                progressDialog.SetTitle(title);
            progressDialog.SetButton(Strings.CancelText, cleanUpAndInvokeCancelAction);
            progressDialog.Show();
            return progressDialog;
        }

        /// <summary>
        /// Null-safe, so callers may pass a dialog that was never created.
        /// </summary>
        internal static void DismissDialog(AlertDialog dialog)
        {
            dialog?.Dismiss();
        }

        /// <summary>
        /// DialogClickEventArgs plus the checkbox state captured at the moment the button was
        /// clicked.
        /// </summary>
        internal class CheckedClickEventArgs : DialogClickEventArgs
        {
            private readonly bool isChecked;

            internal CheckedClickEventArgs(int which, bool isChecked) : base(which)
            {
                this.isChecked = isChecked;
            }

            internal bool IsChecked
            {
                get
                {
                    return isChecked;
                }
            }
        }
    }
}
