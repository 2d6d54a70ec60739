/*
 * Shows a user registration form for an adapter record and sends the entered details through
 * RemoteUploader. When no adapter was passed in, ShowRegistrationForm first loads the registration
 * adapter and its user from the device database on a background thread behind a busy dialog, then
 * calls itself again on the UI thread. OnShowListener rewires the form's Register button, so
 * pressing it validates the fields and uploads without closing the dialog. The form closes only
 * after a successful upload. Outside the settings page, a third button marks the adapter enabled
 * and saves it.
 */
using System;
using System.ComponentModel;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using WelmeBex.Resources.General;

namespace IxtaVelAdapters
{
	class RegistrationDialog
	{
		/// <summary>
		/// Null until it is supplied by the constructor or loaded by LoadAdapterAndShow.
		/// ShowRegistrationForm uses this value to choose between loading and showing.
		/// </summary>
		private AdapterLicensing.AdapterRecord adapter;
		private AdapterLicensing.UserRecord userToPrefill;

		/// <summary>
		/// When true, the form leaves out the neutral button that saves the adapter.
		/// </summary>
		private bool fromSettingsPage;

		public RegistrationDialog (AdapterLicensing.AdapterRecord registrationAdapter, AdapterLicensing.UserRecord userToPrefillFields, bool showingFromSettingsPage)
		{
			adapter = registrationAdapter;
			userToPrefill = userToPrefillFields;
			fromSettingsPage = showingFromSettingsPage;
		}

		private void LoadAdapterAndShow (Android.App.Activity activity)
		{
			Dialogs.padad progressDialog = null;

			// Does nothing when an adapter is already set. ShowRegistrationForm calls it only when
			// the adapter is null.
			if (adapter == null)
            {
                progressDialog = Dialogs.DialogHelper.ShowBusyDialog (activity, Strings.LoadingEllipsis, Strings.PleaseWaitText, Dialogs.padad.ProgressStyle.Simple, null);

                Dialogs.BackgroundRunner.Run (() =>
                {
                    try
                    {
                        // The database is opened and disposed inside the background task. The user
                        // to prefill is looked up only when an adapter was found.
                        using (AdapterLicensing.DeviceDatabase2 dataAccess = new AdapterLicensing.DeviceDatabase2 (Dialogs.AppBootstrap.DatabaseDirectory))
						{
							dataAccess.Open ();

							adapter = dataAccess.GetRegistrationAdapter ();

							if (adapter != null)
								userToPrefill = dataAccess.GetUser (adapter);
						}
					}
                    finally
                    {
                        // Runs in finally so the busy dialog is dismissed even if the database
                        // work throws. The form is reopened only for a loaded adapter, so this
                        // path cannot start another load.
                        Dialogs.BackgroundRunner.RunOnUiThread (() =>
                        {
                            Dialogs.DialogHelper.DismissDialog (progressDialog);

                            if (adapter != null)
                            {
                                ShowRegistrationForm (activity);
                            }
                            else
                            {
                                Dialogs.DialogHelper.ShowMessage (activity, WelmeBex.Resources.IxtaVel.Strings.NoAdaptersAvailableForRegistrationText, WelmeBex.Resources.IxtaVel.Strings.IxtaVelRegistrationText, null);
                            }
                        });
                    }
                });
            }
        }

        internal void ShowRegistrationForm (Android.App.Activity activity)
		{
            if (adapter == null)
            {
				LoadAdapterAndShow (activity);
			}
            else
            {
                string titlePrefix = adapter.DisplayName + global::App.StringTable.ReadText1550Len26 ();

                var builder = new AlertDialog.Builder (activity);
                builder.SetTitle (titlePrefix);

                var inflater = (LayoutInflater) activity.GetSystemService (global::App.StringTable.TextAt44522Len30 ());
                var layout = inflater.Inflate (Resource.Layout.ixtavel_registration, null);
                var messageText = layout.FindViewById<TextView> (Resource.Id.ixtavel_registration_message);
                messageText.Text = WelmeBex.Resources.IxtaVel.Strings.IxtaVelUserRegistrationMessageText;

                EditText firstNameText = layout.FindViewById<EditText> (Resource.Id.ixtavel_registration_first_name);
                EditText lastNameText = layout.FindViewById<EditText> (Resource.Id.ixtavel_registration_last_name);
                EditText emailText = layout.FindViewById<EditText> (Resource.Id.ixtavel_registration_email);
                CheckBox okToContactCheckBox = layout.FindViewById<CheckBox> (Resource.Id.ixtavel_registration_contact);

                if (userToPrefill != null)
                {
                    firstNameText.Text = userToPrefill.Name;
                    lastNameText.Text = userToPrefill.Email;
                    emailText.Text = userToPrefill.Company;
                }

                // The null listener still creates the Register button, but the default handling
                // would close the dialog on press. OnShowListener replaces the button's click
                // listener after Show, so a failed check leaves the form open.
                builder.SetPositiveButton (Strings.RegisterText, (IDialogInterfaceOnClickListener) null);
                builder.SetNegativeButton (Strings.CancelText, (obj, whichDialog) =>
                {
                    try
                    {
                        var alertObj = (obj as AlertDialog);
                        alertObj.Dismiss ();

                        alertObj.Dispose ();
                    }
                    catch (Exception Ex)
                    {
                        Dialogs.AppBootstrap.ErrorReporter.Report (Ex);
                    }
                });

                if (!fromSettingsPage)
                    builder.SetNeutralButton (Strings.StopBuggingMeText, delegate (object obj, DialogClickEventArgs whichDialog)
                    {
                        try
                        {
                            // The save runs in the background, while the dialog is dismissed at
                            // once without waiting for the save to finish.
                            Dialogs.BackgroundRunner.Run (() =>
                            {
                                adapter.IsEnabled = true;

                                using (AdapterLicensing.DeviceDatabase2 dataAccess = new AdapterLicensing.DeviceDatabase2 (Dialogs.AppBootstrap.DatabaseDirectory))
                                {
                                    dataAccess.Open ();
                                    dataAccess.SaveRecord (adapter);
                                }
                            });

                            var alertObj = (obj as AlertDialog);
                            alertObj.Dismiss ();

                            alertObj.Dispose ();
                        }
                        catch (Exception Ex)
                        {
                            Dialogs.AppBootstrap.ErrorReporter.Report (Ex);
                        }
                    });

                // Checks run in the order first name, last name, email. Each failure shows an
                // error and returns, leaving the form open with its input intact. For example, a
                // first name of only spaces trims to empty and is rejected.
                Action<AlertDialog> onPositiveButtonClickHandler = (AlertDialog alert) =>
                {
                    try
                    {
                        var firstName = GetTrimmedText (firstNameText);

                        if (string.IsNullOrEmpty (firstName))
                        {
                            Dialogs.DialogHelper.ShowMessage (activity, global::App.StringTable.ReadText10310Len56 (), Strings.ErrorCaption, null);
                            return;
                        }

                        var lastName = GetTrimmedText (lastNameText);

                        if (string.IsNullOrEmpty (lastName))
                        {
                            Dialogs.DialogHelper.ShowMessage (activity, global::App.StringTable.ReadText8910Len54 (), Strings.ErrorCaption, null);
                            return;
                        }

                        var email = GetTrimmedText (emailText);

                        // The email gets no separate emptiness check, so EmailValidator alone
                        // decides whether it is accepted.
                        if (!__n4d7b3ef7300acf70c892d832.EmailValidator.IsValid (email))
                        {
                            Dialogs.DialogHelper.ShowMessage (activity, global::App.StringTable.ReadText7610Len74 (), Strings.ErrorCaption, null);
                            return;
                        }

                        var okToContact = okToContactCheckBox.Checked;

                        // The OS label is a fixed prefix followed by the Android release. The
                        // device label joins manufacturer and model with fixed separators.
                        var osName = global::App.StringTable.ReadText5718Len16 () + Build.VERSION.Release;

                        var hostDevice = Build.Manufacturer + global::App.StringTable.ReadText10060Len4 () + Build.Model + global::App.StringTable.ReadText10076Len2 ();

                        var progressDialog = Dialogs.DialogHelper.ShowBusyDialog (activity, Strings.RegisteringEllipsisText, Strings.PleaseWaitText, Dialogs.padad.ProgressStyle.Simple, null);

                        // The upload runs off the UI thread. If TryReport throws, succeeded stays
                        // false and the finally block shows the failure message.
                        Dialogs.BackgroundRunner.Run(() =>
                        {
                            Boolean succeeded = false;

                            try
                            {
                                AdapterLicensing.UserRecord userToRegister = new AdapterLicensing.UserRecord ()
                                { Name = firstName, Email = lastName, Company = email, Score = adapter.Id};
                                succeeded = AdapterLicensing.RemoteUploader.TryReport (adapter, userToRegister, osName, hostDevice, okToContact);
                            }
                            finally
                            {
                                Dialogs.BackgroundRunner.RunOnUiThread(()=>
                                {
                                    Dialogs.DialogHelper.DismissDialog (progressDialog);

                                    // Only a successful upload closes the form, and only after the
                                    // user dismisses the thank-you message. On failure the form
                                    // stays open so the user can try again.
                                    if (succeeded)
                                    {
                                        Dialogs.DialogHelper.ShowMessage (activity, WelmeBex.Resources.IxtaVel.Strings.ThanksForRegisteringText, Strings.RegistrationSuccessfulText, () =>
                                        {
                                            alert.Dismiss ();
                                            alert.Dispose ();
                                        });
                                    }
                                    else
                                    {
                                        Dialogs.DialogHelper.ShowMessage (activity, Strings.MakeSureYouHaveAnActiveInternetConnectionTryAgainText, Strings.RegistrationFailedText, null);
                                    }
                                });
                            }
                        });
                    }
                    catch (Exception Ex)
                    {
                        Dialogs.AppBootstrap.ErrorReporter.Report (Ex);
                    }
                };

                builder.SetView (layout);

                // Create is used instead of Show so the listener and window flags are in place
                // before the dialog appears.
                var registrationAlert = builder.Create ();

                // Don't close the dialog when Register is pressed. We'll do that ourselves after validating the input (or when displaying the result).
                registrationAlert.SetCancelable (false);
                registrationAlert.Window.SetFlags (Android.Views.WindowManagerFlags.Fullscreen, Android.Views.WindowManagerFlags.Fullscreen);
                // The listener must be attached before Show, because OnShow is where the Register
                // button gets its new click handler.
                OnShowListener onShowListener = new OnShowListener (onPositiveButtonClickHandler);
                registrationAlert.SetOnShowListener (onShowListener);
                registrationAlert.Show ();
            }
		}

		/// <summary>
		/// Acts as both the dialog's show listener and the Register button's click listener, and
		/// holds the dialog between the two calls.
		/// </summary>
		private class OnShowListener : Java.Lang.Object, IDialogInterfaceOnShowListener, Android.Views.View.IOnClickListener
		{
			private AlertDialog alertDialog;
			Action<AlertDialog> onPositiveButtonClick;

			public OnShowListener (Action<AlertDialog> onPositiveButtonClickHandler)
			{
				onPositiveButtonClick = onPositiveButtonClickHandler;
			}

            public void OnClick (View v)
			{
                // alertDialog is set by OnShow, which runs before the button can be pressed.
                onPositiveButtonClick.Invoke (this.alertDialog);
			}

			public void OnShow (IDialogInterface dialog)
			{
				this.alertDialog = (dialog as AlertDialog);
                this.alertDialog.GetButton ((int) DialogButtonType.Positive).SetOnClickListener (this);
			}
		}

		private static string GetTrimmedText (EditText o)
		{
			// Returns null when Text is null, and an empty string for input that is only
			// whitespace. string.IsNullOrEmpty rejects both.
			return o.Text?.Trim ();
		}
	}
}
