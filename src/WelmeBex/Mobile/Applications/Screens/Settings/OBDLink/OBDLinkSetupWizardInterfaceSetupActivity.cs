/*
 * Runs the device-side steps of an adapter setup wizard: start the engine, plug in, confirm the
 * power LED, pair over Bluetooth, then hand off to the vehicle connection screen. The entry being
 * configured arrives in the static SetupHelper, and each step takes its artwork from it. _stepTag
 * holds the current step. Button clicks go through IncrementStepTag, which either moves the step
 * forward or waits on a permission request or the pairing dialog, and ExitWizard redraws the
 * screen for whatever step is current. The PairingDialog is created in OnStart and reports through
 * PairingComplete; on PairComplete, ExitWizard passes SetupHelper on, disposes the dialog and
 * resets the step.
 */
using Android.Bluetooth;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Activity.Result;
using AndroidX.Activity.Result.Contract;
using AndroidX.Fragment.App;
using App.Dialogs;
using Bumptech.Glide;
using Dialogs;
using Java.IO;
using WelmeBex.Mobile.Applications.Settings;
using WelmeBex.Resources;
using ResourceLookup;
using System;

namespace WelmeBex.Mobile.Applications.Screens.Settings.OBDLink
{
    [Android.App.Activity(Label = "", Theme = "@style/Theme.AppCompat", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class OBDLinkSetupWizardInterfaceSetupActivity : OBDLinkSetupWizardBaseActivity, IActivityResultCallback
    {
        /// <summary>
        /// Set by the connection list's row click before this activity starts; ExitWizard reads it
        /// without a null check, so it must be set before OnCreate.
        /// </summary>
        internal static ResourceResolver SetupHelper;

        private ImageView _graphicView;
        private Button _btnSkip;
        private ImageView _gifView;
        /// <summary>
        /// Reset to Start once PairComplete has been handled, so the screen can be used again for
        /// another interface.
        /// </summary>
        private InterfaceSetupStep _stepTag;
        private ImageView _ivPower;
        private ImageView _ivPowerReminder;
        private ViewGroup _vgObdSetup;
        /// <summary>
        /// Toggled by the power image; the CheckPower step only advances while it is true.
        /// </summary>
        private bool _userHasClickedPower;
        /// <summary>
        /// Filled by a successful pairing; for ELM327 entries, the PairComplete step saves its
        /// address.
        /// </summary>
        private BluetoothDevice _pairedDevice;
        private ActivityResultLauncher _getBluetoothPermissionsResultLauncher;
        private PairingDialog _scanBlueToothManager;
        private PermissionRequester _androidXPermissionManager;

        protected override void OnCreate(Bundle p_bundle)
        {
            try
            {
                base.OnCreate(p_bundle);

                SetContentView(Resource.Layout.activity_obdlink_setup_wizard_interface_setup);

                InitializeControls();

                // Registered in OnCreate because OnStart passes this launcher to
                // BluetoothHelper.RequestEnable, and AndroidX needs registration to happen before
                // the activity starts. Results come back to OnActivityResult, since this activity
                // is the callback.
                _getBluetoothPermissionsResultLauncher = RegisterForActivityResult(new ActivityResultContracts.StartActivityForResult(), this);
                _androidXPermissionManager = new PermissionRequester(this, this);
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.HandleException(ex);
            }
        }
        protected override void OnDestroy()
        {
            try
            {
                base.OnDestroy();

                // The field is cleared before disposal, so the PairComplete branch of ExitWizard
                // and this method cannot dispose the same dialog twice. Unsubscribing first stops
                // late pairing results from reaching a destroyed screen.
                var scanBlueToothManager = _scanBlueToothManager;
                _scanBlueToothManager = null;
                if (scanBlueToothManager != null)
                {
                    scanBlueToothManager.PairingComplete -= ScanBlueToothManager_PairingCompleted;
                    scanBlueToothManager.Dispose();
                }

                var androidXPermissionManger = _androidXPermissionManager;
                _androidXPermissionManager = null;
                if (androidXPermissionManger != null)
                    androidXPermissionManger.Release();

                var getBluetoothPermissionsResultLauncher = _getBluetoothPermissionsResultLauncher;
                _getBluetoothPermissionsResultLauncher = null;
                if (getBluetoothPermissionsResultLauncher != null)
                    getBluetoothPermissionsResultLauncher.Unregister();
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.HandleException(ex);
            }
        }
        protected override void OnStart()
        {
            try
            {
                base.OnStart();
                // Redraws the current step each time the screen becomes visible again, for example
                // after returning from the vehicle connection screen.
                ExitWizard();
                // Asks for Bluetooth to be enabled on every start; a cancelled request is handled
                // in OnActivityResult.
                BluetoothHelper.RequestEnable(this, _getBluetoothPermissionsResultLauncher);

                // Created only when none exists; after PairComplete disposes the dialog and clears
                // the field, the next OnStart builds a fresh one.
                if (_scanBlueToothManager == null)
                {
                    _scanBlueToothManager = new PairingDialog(this, ScanningTimedOut);
                    _scanBlueToothManager.PairingComplete += ScanBlueToothManager_PairingCompleted;
                }
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.HandleException(ex);
            }
        }
        protected override void OnStop()
        {
            try
            {
                base.OnStop();
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.HandleException(ex);
            }
        }
        public void OnActivityResult(Java.Lang.Object result)
        {
            try
            {
                // Only a Canceled result prompts the user. Choosing Enable repeats the request,
                // and Cancel leaves the wizard through ReturnToMain(false). Any other result is
                // ignored.
                if (result is ActivityResult activityResult && activityResult.ResultCode == (int)Android.App.Result.Canceled)
                    DialogHelper.ShowConfirmDialog(this, WelmeBex.Resources.General.Strings.EnableBlutoothToContinueSetupText, WelmeBex.Resources.General.Strings.EnableBluetoothCaption, WelmeBex.Resources.General.Strings.EnableText, WelmeBex.Resources.General.Strings.CancelText, EnableBluetooth, ContinueSetupWithBluetoothOff);
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.HandleException(ex);
            }
        }

        /// <summary>
        /// Lets ExitWizard do nothing until InitializeControls has found these four views.
        /// </summary>
        private bool CanRefreshUI()
        {
            return StatusLabel != null && _graphicView != null && _gifView != null && _btnSkip != null;
        }
        /// <summary>
        /// The power image starts as power_off to match _userHasClickedPower being false. The
        /// method ends by drawing the first step, which needs SetupHelper to be set already.
        /// </summary>
        private void InitializeControls()
        {
            _graphicView = FindViewById<ImageView>(Resource.Id.ivGraphicView);
            StatusLabel = FindViewById<TextView>(Resource.Id.lblStep);
            _gifView = FindViewById<ImageView>(Resource.Id.gifView);
            _btnSkip = FindViewById<Button>(Resource.Id.btnCurrentStep);
            _btnSkip.Click += HandleActionClick;
            _ivPower = FindViewById<ImageView>(Resource.Id.ivPower);
            _ivPower.SetImageResource(Resource.Drawable.power_off);
            _ivPower.Click += IvPower_Click;
            _ivPowerReminder = FindViewById<ImageView>(Resource.Id.ivPowerReminder);
            _ivPowerReminder.SetImageResource(Resource.Drawable.photo_power_led);
            _ivPowerReminder.Click += IvPowerReminder_Click;
            ContactSupportButton = FindViewById<Button>(Resource.Id.btnBack);
            StyleContactSupportButton(ContactSupportButton);
            _vgObdSetup = FindViewById<ViewGroup>(Resource.Id.vgOBDSetupElements);

            ExitWizard();
        }
        /// <summary>
        /// Leaves _stepTag unchanged and shows the action button as Try Again. Because a failed
        /// dialog leaves the step at Pairing, the next click goes to the Pairing case and shows the
        /// dialog again.
        /// </summary>
        private void ScanningTimedOut()
        {
            _btnSkip.Visibility = ViewStates.Visible;
            _btnSkip.Text = WelmeBex.Resources.General.Strings.TryAgainText;
            ContactSupportButton.Visibility = ViewStates.Visible;
        }

        protected override void ExitWizard()
        {
            if (CanRefreshUI())
            {
                int gifResourceID;
                int photoID;
                // The GIF is only loaded when TryGetArtifact finds a file for the step;
                // gifResourceID is shown while Glide decodes it. When no file is found, the GIF
                // view keeps whatever it last showed.
                if (SetupHelper.TryGetArtifact(_stepTag, out string gifFilePath, out gifResourceID))
                {
                    var filePathAsUri = Android.Net.Uri.FromFile(new File(gifFilePath));
                    Glide.With(this).AsGif().Load(filePathAsUri).Placeholder(gifResourceID).Into(_gifView);
                }
                photoID = SetupHelper.GetArtifactIconId(_stepTag);
                _graphicView.SetImageResource(photoID);

                // Force these items to be visible at start in case they have been changed.
                _btnSkip.Visibility = ViewStates.Visible;
                _btnSkip.Text = WelmeBex.Resources.General.Strings.ContinueText;
                ContactSupportButton.Visibility = ViewStates.Invisible;
                _vgObdSetup.Visibility = ViewStates.Gone;
                _graphicView.Visibility = ViewStates.Visible;

                switch (_stepTag)
                {
                    case InterfaceSetupStep.Start:
                        Title = WelmeBex.Resources.OBDLink.Strings.StartTheEngineText;
                        StatusLabel.Text = WelmeBex.Resources.OBDLink.Strings.StartTheEngineText;
                        break;
                    case InterfaceSetupStep.PlugInObdLink:
                        Title = WelmeBex.Resources.OBDLink.Strings.PlugInText;
                        StatusLabel.Text = WelmeBex.Resources.OBDLink.Strings.PlugOBDLinkIntoOBDPort;
                        break;
                    case InterfaceSetupStep.CheckPower:
                        Title = WelmeBex.Resources.OBDLink.Strings.CheckPowerText;
                        StatusLabel.Text = WelmeBex.Resources.OBDLink.Strings.MakeSurePowerLEDIsOnText;
                        // Only the CheckPower step shows the group holding the power toggle and
                        // reminder images.
                        _vgObdSetup.Visibility = ViewStates.Visible;
                        break;
                    case InterfaceSetupStep.PairObdLink:
                        Title = WelmeBex.Resources.OBDLink.Strings.PairWithPhoneText;
                        StatusLabel.Text = WelmeBex.Resources.OBDLink.Strings.PressThePairButtonText;
                        break;
                    case InterfaceSetupStep.Pairing:
                        Title = string.Empty;
                        StatusLabel.Text = string.Format(WelmeBex.Resources.OBDLink.Strings.SelectOBDLinkToCompletePairingFormatText, SetupHelper.KindTitle);
                        _btnSkip.Text = WelmeBex.Resources.General.Strings.TryAgainText;
                        // Hidden while the pairing dialog is up; ScanningTimedOut or a failed
                        // pairing callback shows it again.
                        _btnSkip.Visibility = ViewStates.Invisible;
                        break;
                    case InterfaceSetupStep.PairComplete:
                        // Handed to the next screen before StartActivity, because that screen
                        // reads SetupHelper while it draws its first step.
                        OBDLinkSetupWizardVehicleConnectionActivity.SetupHelper = SetupHelper;
                        // Only ELM327 entries store an address; it comes from _pairedDevice, which
                        // the pairing callback filled.
                        if (SetupHelper.KindPriority == ConnectionTypes.ConnectionMode.ELM327)
                            AppBootstrap.Preferences2.CurrentConfiguration.SetBluetoothDeviceAddress(_pairedDevice.Address);
                        // Disposed here once pairing is over; OnStart creates a new dialog if this
                        // screen is shown again.
                        PairingDialog scanBlueToothManager = _scanBlueToothManager;
                        _scanBlueToothManager = null;
                        if (scanBlueToothManager != null)
                        {
                            scanBlueToothManager.PairingComplete -= ScanBlueToothManager_PairingCompleted;
                            scanBlueToothManager.Dispose();
                        }
                        Intent intent = new Intent(this, typeof(OBDLinkSetupWizardVehicleConnectionActivity));
                        StartActivity(intent);

                        // Reset member variables back to default value in case this screen is used again for a new interface.
                        _stepTag = InterfaceSetupStep.Start;
                        _userHasClickedPower = false;
                        _ivPower.SetImageResource(Resource.Drawable.power_off);
                        break;
                }
            }
        }

        private void EnableBluetooth()
        {
            BluetoothHelper.RequestEnable(this, _getBluetoothPermissionsResultLauncher);
        }
        private void ContinueSetupWithBluetoothOff()
        {
            ReturnToMain(false);
        }

        /// <summary>
        /// Reports true only on the first step.
        /// </summary>
        protected override bool CanGoBack()
        {
            return _stepTag == InterfaceSetupStep.Start;
        }
        /// <summary>
        /// Moves _stepTag to the enum value one below its current one, so stepping back follows the
        /// order in which InterfaceSetupStep declares its members.
        /// </summary>
        protected override void SaveProgress()
        {
            _stepTag -= 1;
        }

        private void IncrementStepTag()
        {
            // Stays true unless a branch must keep what is on screen, such as the Try Again button
            // that ScanningTimedOut shows.
            bool reloadUI = true;

            switch (_stepTag)
            {
                case InterfaceSetupStep.Start:
                    _stepTag = InterfaceSetupStep.PlugInObdLink;
                    break;
                case InterfaceSetupStep.PlugInObdLink:
                    _stepTag = InterfaceSetupStep.CheckPower;
                    break;
                case InterfaceSetupStep.CheckPower:
                    // Without the power confirmation, a message is shown and the step stays at
                    // CheckPower.
                    if (_userHasClickedPower)
                    {
                        // OBDLinkDevice entries skip PairObdLink and Pairing and go straight to
                        // PairComplete once Bluetooth permission is granted.
                        if (SetupHelper.KindPriority == ConnectionTypes.ConnectionMode.OBDLinkDevice)
                        {
                            if (!PermissionChecker.HasBluetoothPermission)
                            {
                                reloadUI = false;
                                // IncrementStepTag is the grant callback, so a grant runs this
                                // case again and then advances. No redraw happens meanwhile
                                // because the step has not changed.
                                _androidXPermissionManager.RequestPermission(PermissionKind.Bluetooth, IncrementStepTag, LocationPermissionDenied, null, false);
                            }
                            else
                                _stepTag = InterfaceSetupStep.PairComplete;
                        }
                        else
                            _stepTag = InterfaceSetupStep.PairObdLink;
                    }
                    else
                        DialogHelper.ShowMessage(this, WelmeBex.Resources.OBDLink.Strings.TapCheckBoxPowerLEDOnText, WelmeBex.Resources.OBDLink.Strings.PowerLEDIsOffAllCapsText, null);
                    break;
                case InterfaceSetupStep.PairObdLink:
                    if (!PermissionChecker.HasBluetoothPermission)
                    {
                        // Same retry pattern as at CheckPower, but reloadUI stays true here, so
                        // the PairObdLink screen is redrawn while the request is open.
                        _androidXPermissionManager.RequestPermission(PermissionKind.Bluetooth, IncrementStepTag, LocationPermissionDenied, null, false);
                    }
                    else
                    {
                        // Set before the dialog opens, so a failure leaves the step at Pairing and
                        // the next click retries from that case.
                        _stepTag = InterfaceSetupStep.Pairing;
                        if (!_scanBlueToothManager.ShowPairingDialog(true))
                        {
                            // Skipping the redraw matters: ExitWizard's Pairing case would hide
                            // the Try Again button that ScanningTimedOut just showed.
                            reloadUI = false;
                            ScanningTimedOut();
                        }
                    }
                    break;
                case InterfaceSetupStep.Pairing:
                    // This is the Try Again path: it reopens the dialog. On success, the redraw
                    // hides the button while the dialog is up.
                    if (!_scanBlueToothManager.ShowPairingDialog(true))
                    {
                        reloadUI = false;
                        ScanningTimedOut();
                    }
                    break;
                case InterfaceSetupStep.PairComplete:
                    break;
            }

            if (reloadUI)
                ExitWizard();
        }
        /// <summary>
        /// Passed as the denial callback of the Bluetooth permission requests; it only shows a
        /// message, and the step stays the same.
        /// </summary>
        private void LocationPermissionDenied()
        {
            DialogHelper.ShowMessage(this, WelmeBex.Resources.General.Strings.BluetoothPermissionRequiredToPairAndConnectBluetoothDevicesText, WelmeBex.Resources.General.Strings.BluetoothPermissionRequiredCaption, null);
        }

        protected override void HandleActionClick(object sender, EventArgs e)
        {
            try
            {
                // Every click of the action button goes through IncrementStepTag.
                IncrementStepTag();
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.HandleException(ex);
            }
        }
        private void IvPowerReminder_Click(object sender, EventArgs e)
        {
            try
            {
                DialogHelper.ShowMessage(this, WelmeBex.Resources.OBDLink.Strings.PowerIsOffMessageText, WelmeBex.Resources.OBDLink.Strings.PowerLEDIsOffAllCapsText, null);
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.HandleException(ex);
            }
        }
        private void IvPower_Click(object sender, EventArgs e)
        {
            try
            {
                // Each tap flips the flag, and the image follows it, so two taps return to
                // power_off.
                _userHasClickedPower = !_userHasClickedPower;
                int powerImageResourceID = _userHasClickedPower ? Resource.Drawable.power_on : Resource.Drawable.power_off;
                _ivPower.SetImageResource(powerImageResourceID);
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.HandleException(ex);
            }
        }

        private void ScanBlueToothManager_PairingCompleted(object sender, PairingEvents.PairingCompleteEventArgs e)
        {
            try
            {
                // On success, the device is kept for PairComplete and ExitWizard runs the hand-off
                // at once; on failure, the Try Again state is shown.
                if (e.WasPairedSuccessfully())
                {
                    _pairedDevice = e.GetPairedDevice();
                    _stepTag = InterfaceSetupStep.PairComplete;
                    ExitWizard();
                }
                else
                    ScanningTimedOut();
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.HandleException(ex);
            }
        }
    }
}
