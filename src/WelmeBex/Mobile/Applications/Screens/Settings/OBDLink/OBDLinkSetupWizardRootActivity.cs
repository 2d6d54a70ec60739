/*
 * Shows the wizard's first screen: a list of connection setup items, plus a location permission
 * prompt when that permission is missing. OnCreate builds the list, then asks for permission. The
 * prompt is a chain of callbacks: an explanation dialog leads to RequestPermission, a denial leads
 * to LocationPermissionDenied, and its dialog leads to OpenSettings, which closes the wizard. The
 * _androidXPermissionManager field is set only when the prompt starts, is used by
 * RequestPermission, and is released in OnDestroy.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.App;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Text.Util;
using AndroidX.AppCompat.App;
using static Android.Views.View;
using static AndroidX.AppCompat.App.AlertDialog;
using Xamarin.Essentials;
using WelmeBex.Mobile.Applications.Settings;
using Android.Locations;
using WelmeBex.Resources.General;
using WelmeBex.Resources.OBDLink;
using Dialogs;
using OBDLinkAdapters;
using ResourceLookup;
using OBDLink;

namespace WelmeBex.Mobile.Applications.Screens.Settings.OBDLink
{
    [Android.App.Activity(Label = "", Theme = "@style/Theme.AppCompat", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class OBDLinkSetupWizardRootActivity : CommonCompatActivity
    {
        private ConnectionListAdapter _adapter;
        private ListView _lv;
        private PermissionRequester _androidXPermissionManager;

        protected override void OnCreate(Bundle p_bundle)
        {
            try
            {
                base.OnCreate(p_bundle);
                // The layout must be set before Initialize, because FindViewById looks up the list
                // view in this layout.
                SetContentView(Resource.Layout.activity_obdlink_setup_wizard_root);
                Initialize();
                // This runs after Initialize, so the setup list is already filled behind any
                // permission dialog.
                AskForLocationPermission();
            }
            catch (Exception ex)
            {
                // Any failure is reported and the activity stays open, possibly with an empty or
                // unfilled list.
                AppBootstrap.ErrorReporter.HandleException(ex);
            }
        }
        public override bool OnCreateOptionsMenu(IMenu p_menu)
        {
            try
            {
                MenuInflater.Inflate(Resource.Menu.menu_root, p_menu);
                // Returning true lets the inflated menu be shown; the catch path returns false, so
                // no menu appears.
                return true;
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.HandleException(ex);
            }
            return false;
        }
        public override bool OnOptionsItemSelected(IMenuItem p_menuItem)
        {
            try
            {
                // The exit item closes the wizard without finishing setup.
                if (p_menuItem.ItemId == Resource.Id.action_get_out_of_setup_without_completing) // Don't need default. Not a menu action.
                {
                    // Finish only ends this activity; this activity is still used as the context
                    // to start the disclosure screen below.
                    Finish();

                    // The location disclosure screen is only shown when permission was already
                    // granted but the disclosure flag was never set.
                    if (!AppBootstrap.Preferences2.AppSettings.HasDisclosedLocationUsage && PermissionChecker.HasLocationPermission)
                    {
                        Intent locationDisclosureIntent = new Intent(this, typeof(LocationDisclosureActivity));
                        StartActivity(locationDisclosureIntent);
                    }
                    // Returning true marks the item as handled, so the base class never sees it.
                    return true;
                }
                else
                    return base.OnOptionsItemSelected(p_menuItem);
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.HandleException(ex);
            }
            return false;
        }
        protected override void OnDestroy()
        {
            try
            {
                base.OnDestroy();

                // The field is cleared before Release is called, so the activity never holds a
                // requester that has already been released.
                var androidXPermissionManger = _androidXPermissionManager;
                _androidXPermissionManager = null;
                if (androidXPermissionManger != null)
                    androidXPermissionManger.Release();
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.HandleException(ex);
            }
        }

        private void Initialize()
        {
            _lv = FindViewById<ListView>(Resource.Id.lvDevices);
            // The list content comes entirely from
            // InterfaceAndConnectionSetupHelper.GetSetupItems, and each row uses the list item
            // layout.
            _adapter = new ConnectionListAdapter(this, Resource.Layout.activity_obdlink_setup_wizard_root_list_item, InterfaceAndConnectionSetupHelper.GetSetupItems());
            _lv.Adapter = _adapter;
        }
        private void AskForLocationPermission()
        {
            // The requester is only created when location permission is missing. OnDestroy
            // releases it only if it exists.
            if (!PermissionChecker.HasLocationPermission)
            {
                _androidXPermissionManager = new PermissionRequester(this, this);
                // RequestPermission is passed as the dialog's callback, so the system request
                // comes after the explanation text.
                DialogHelper.ShowMessage(this, WelmeBex.Resources.OBDLink.Strings.ConnectionWizardFullExplanationForLocationPermissionText, WelmeBex.Resources.General.Strings.LocationPermissionRequiredText, RequestPermission);
            }
        }
        /// <summary>
        /// This depends on AskForLocationPermission having created _androidXPermissionManager
        /// first; otherwise the call throws, and the catch reports the error.
        /// </summary>
        private void RequestPermission()
        {
            try
            {
                // No grant callback is passed, so a granted permission just leaves the list
                // showing.
                _androidXPermissionManager.RequestPermission(PermissionKind.Location, null, LocationPermissionDenied, WelmeBex.Resources.OBDLink.Strings.ConnectionWizardFullExplanationForLocationPermissionText, true);
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.HandleException(ex);
            }
        }
        /// <summary>
        /// The requester calls this on denial. OpenSettings is passed as the callback of its
        /// message dialog.
        /// </summary>
        private void LocationPermissionDenied()
        {
            try
            {
                DialogHelper.ShowMessage(this, WelmeBex.Resources.OBDLink.Strings.ConnecWizardLocationPermissionDeniedText, WelmeBex.Resources.General.Strings.LocationPermissionRequiredText, OpenSettings);
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.HandleException(ex);
            }
        }
        private void OpenSettings()
        {
            try
            {
                // Despite its name, this only closes the wizard. It does not open system settings.
                Finish();
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.HandleException(ex);
            }
        }
    }
}
