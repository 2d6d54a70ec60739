/*
 * Base activity for the OBDLink setup wizard screens, holding the behaviour they share. Back
 * presses go through the subclass hooks CanGoBack, SaveProgress and ExitWizard, so each screen
 * decides whether to step back normally or to save and leave the wizard. The options menu item
 * returns to MainActivity, and a styled contact-support button sends a debug email. Exceptions in
 * these handlers are logged through the error reporter instead of being rethrown.
 */
using System;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using App.Location;
using Dialogs;
using WelmeBex.Mobile.Applications.Screens.Settings;
using WelmeBex.Mobile.Applications.Settings;
using WelmeBex.Resources.General;

namespace WelmeBex.Mobile.Applications.Screens.Settings.OBDLink
{
    #region OBDLinkSetupWizardBaseActivity
    //-----------------------------------------------------------------------//
    // CLASS: OBDLinkSetupWizardBaseActivity
    //
    // Description: A base Activity which handles helpful setup wizard
    //              information.
    //-----------------------------------------------------------------------//
    [Activity(
        Theme = "@style/Theme.AppCompat",
        Label = "")]
    public abstract class OBDLinkSetupWizardBaseActivity : CommonCompatActivity
    {
#region  Member Variables
        //. Gui
        protected TextView   StatusLabel;
        /// <summary>
        /// StyleContactSupportButton does not read this field; it styles whatever button it is
        /// handed.
        /// </summary>
        protected Button     ContactSupportButton;

#endregion

#region Methods
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            try
            {
                // Returning true shows the inflated menu; on an exception the method falls through
                // to false and no menu is shown.
                MenuInflater.Inflate(Resource.Menu.obd_link_wizard_menu, menu);
                return true;
            }
            catch (Exception exc)
            {
                AppBootstrap.ErrorReporter.Log(exc);
            }
            return false;
        }

        public override void OnBackPressed()
        {
            try
            {
                //. Only go back if allowed.
                if (CanGoBack())
                {
                    // Normal back navigation happens only when the subclass allows it.
                    base.OnBackPressed();
                }

                //. Otherwise, save the progress and exit the wizard.
                else
                {
                    // Progress is saved before ExitWizard runs, so any state the subclass keeps is
                    // stored before the wizard closes.
                    SaveProgress();
                    ExitWizard();
                }
            }
            catch (Exception exc)
            {
                AppBootstrap.ErrorReporter.Log(exc);
            }
        }

        //. Goes to the OBD2 Home screen.
        protected virtual void ReturnToMain(bool withIntro = false)
        {
            //. Navigate to intro screen if desired and home screen.
            Intent i = new Intent(this, typeof(MainActivity));
            // ClearTop reuses an existing MainActivity in the back stack and finishes the
            // activities above it, which includes these wizard screens.
            i.AddFlags(ActivityFlags.ClearTop);
            if (withIntro)
                i.PutExtra(MainActivity.EXTRA_SHOW_SPLASH, true);
            StartActivity(i);

            // The disclosure screen starts after MainActivity, so it appears on top of it; it is
            // shown only when it has not been shown yet and location permission is already
            // granted.
            if (!AppBootstrap.Preferences2.Instance.LocationDisclosureShown && PermissionChecker.HasLocationPermission)
            {
                Intent locationDisclosure = new Intent(this, typeof(LocationDisclosureActivity));
                StartActivity(locationDisclosure);
            }

        }

        //. Performs common initializations on the "Contact Support" button.
        protected void StyleContactSupportButton(Button button)
        {
            // Each call subscribes another handler, so styling the same button twice would send
            // two emails per click.
            button.Click += OnContactSupportClicked;
            button.PaintFlags |= PaintFlags.UnderlineText;
            button.Text = Strings.ContactSupportCaption;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            try
            {
                // This menu item returns to MainActivity without the splash extra; every other
                // item is passed to the base class.
                if (item.ItemId == Resource.Id.itmLocateBluetoothDevice)
                {
                    ReturnToMain(false);
                    return true;
                }
                else
                {
                    return base.OnOptionsItemSelected(item);
                }
            }
            catch (Exception exc)
            {
                AppBootstrap.ErrorReporter.Log(exc);
            }
            return false;
        }
#endregion

#region Event Handlers
#region Button Clicks

//) Contact Support: Send a debug email.
        protected void OnContactSupportClicked(object sender, EventArgs e)
        {
            try
            {
                // The email's subject kind comes from the interface-setup activity's static
                // SetupHelper, whichever wizard screen is showing.
                DebugMailer.SendDebugEmail(this, null, OBDLinkSetupWizardInterfaceSetupActivity.SetupHelper.KindTitle);
                return;
            }
            catch (Exception exc)
            {
                AppBootstrap.ErrorReporter.Log(exc);
            }
            return;
        }
#endregion
#endregion
#region Abstract Methods
        /// <summary>
        /// Hooks each wizard screen implements; OnBackPressed uses the first three, and
        /// HandleActionClick is an EventHandler-shaped click handler.
        /// </summary>
        protected abstract void ExitWizard();
        protected abstract bool CanGoBack();
        protected abstract void SaveProgress();
        protected abstract void HandleActionClick(Object sender, EventArgs e);
#endregion
    }
    #endregion
}
