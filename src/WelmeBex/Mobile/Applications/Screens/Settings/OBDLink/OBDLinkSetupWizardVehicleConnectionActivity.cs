/*
 * Runs the last part of the adapter setup wizard: it tests the connection to the vehicle and shows
 * the outcome. Drawing the Start step in ExitWizard starts the test through
 * AppBootstrap.ConnectionService with two callbacks. DoPassiveScan moves to
 * ConnectDeviceAndPowerVehicle or TestConnectionFailed, and DoActiveScan moves to SetupComplete or
 * TestConnectionPassed. Each callback switches to the main thread, sets _stepTag and redraws. A
 * successful passive result also starts a timer that moves on to KeyInIgnition if no other result
 * has arrived first. The action button and Back either tear the device down and leave, restart the
 * test from Start, or end the wizard.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using Bumptech.Glide;
using Dialogs;
using Java.IO;
using WelmeBex.Resources;
using WelmeBex.Resources.General;
using ResourceLookup;
using System;
using System.Timers;

namespace WelmeBex.Mobile.Applications.Screens.Settings.OBDLink
{
    [Android.App.Activity(Label = "", Theme = "@style/Theme.AppCompat", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class OBDLinkSetupWizardVehicleConnectionActivity : OBDLinkSetupWizardBaseActivity
    {
        /// <summary>
        /// Set by the interface setup screen's PairComplete step before this activity starts;
        /// ExitWizard reads it without a null check.
        /// </summary>
        internal static ResourceResolver SetupHelper;

        private Button _btnSkip;
        private ImageView _gifView;
        /// <summary>
        /// Written by the test callbacks and read by TimerElapsed, always on the main thread.
        /// </summary>
        private VehicleConnectionStep _stepTag;

        protected override void OnCreate(Bundle p_bundle)
        {
            try
            {
                base.OnCreate(p_bundle);

                SetContentView(Resource.Layout.activity_obdlink_setup_wizard_vehicle_connection);

                InitializeControls();
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.HandleException(ex);
            }
        }
        public override void OnBackPressed()
        {
            try
            {
                // After a test result, Back tears the device down and leaves the wizard.
                // SetupComplete leaves with true. Any earlier step tears down and returns to the
                // previous screen.
                if (_stepTag == VehicleConnectionStep.TestConnectionFailed || _stepTag == VehicleConnectionStep.TestConnectionPassed)
                {
                    AppBootstrap.Platform2.GetConnection().TearDownOBDDataCollectionDevice();
                    ReturnToMain(false);
                }
                else if (_stepTag == VehicleConnectionStep.SetupComplete)
                    ReturnToMain(true);
                else
                {
                    AppBootstrap.Platform2.GetConnection().TearDownOBDDataCollectionDevice();
                    // Reset before Finish, so the next drawing of this screen starts from the
                    // first step.
                    _stepTag = VehicleConnectionStep.Start;
                    Finish(); // Go back to OBDLinkSetupWizardInterfaceSetupActivity
                }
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
                // The field is cleared before disposal so CanRefreshUI fails afterwards;
                // base.OnDestroy sits in finally so it runs even if disposal throws.
                var gifView = _gifView;
                _gifView = null;
                if (gifView != null)
                    gifView.Dispose();
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.HandleException(ex);
            }
            finally
            {
                base.OnDestroy();
            }
        }

        private void InitializeControls()
        {
            _gifView = FindViewById<ImageView>(Resource.Id.gifView);
            _btnSkip = FindViewById<Button>(Resource.Id.btnCurrentStep);
            _btnSkip.Click += HandleActionClick;
            ContactSupportButton = FindViewById<Button>(Resource.Id.btnBack);
            StyleContactSupportButton(ContactSupportButton);

            // Drawing the Start step here starts the connection test as soon as the screen is
            // created.
            ExitWizard();
        }

        protected override void ExitWizard()
        {
            if (CanRefreshUI())
            {
                // Unlike the interface screen, the GIF path is always loaded here; gifResource is
                // shown while Glide decodes it.
                SetupHelper.GetVariantPath(_stepTag, out string gifFilePath, out int gifResource);
                var filePathAsUri = Android.Net.Uri.FromFile(new File(gifFilePath));
                Glide.With(this).AsGif().Load(filePathAsUri).Placeholder(gifResource).Into(_gifView);

                // Hidden by default; only the two test result steps show it.
                ContactSupportButton.Visibility = ViewStates.Invisible;

                switch (_stepTag)
                {
                    case VehicleConnectionStep.Start:
                        SetToNextStepButtonStyle(_btnSkip);
                        _btnSkip.Text = Strings.CancelText;
                        // For OBDLinkDevice entries without location permission, the Start screen
                        // is drawn but no test starts; the user can only cancel.
                        if (SetupHelper.KindPriority == ConnectionTypes.ConnectionMode.OBDLinkDevice && !PermissionChecker.HasLocationPermission)
                            break;
                        // The two callbacks receive the results of the two test stages; both may
                        // be called off the main thread.
                        AppBootstrap.ConnectionService.InitializeOBDDataCollectionDevice(DoPassiveScan, DoActiveScan);
                        break;
                    case VehicleConnectionStep.ConnectDeviceAndPowerVehicle:
                        SetToNextStepButtonStyle(_btnSkip);
                        _btnSkip.Text = Strings.CancelText;
                        break;
                    case VehicleConnectionStep.KeyInIgnition:
                        SetToNextStepButtonStyle(_btnSkip);
                        _btnSkip.Text = Strings.CancelText;
                        break;
                    case VehicleConnectionStep.TestConnectionFailed:
                        SetToPreviousStepButtonStyle(_btnSkip);
                        _btnSkip.Text = Strings.TryAgainText;
                        ContactSupportButton.Visibility = ViewStates.Visible;
                        break;
                    case VehicleConnectionStep.TestConnectionPassed:
                        SetToPreviousStepButtonStyle(_btnSkip);
                        _btnSkip.Text = Strings.TryAgainText;
                        ContactSupportButton.Visibility = ViewStates.Visible;
                        break;
                    case VehicleConnectionStep.SetupComplete:
                        // Clears the first-run flag each time this step is drawn.
                        AppBootstrap.Preferences2.AppSettings.IsFirstRun = false;
                        SetToPreviousStepButtonStyle(_btnSkip);
                        _btnSkip.Text = Strings.DoneText;
                        break;
                }
            }
        }

        /// <summary>
        /// Style used for the Try Again and Done buttons.
        /// </summary>
        private void SetToPreviousStepButtonStyle(Button button)
        {
            button.SetBackgroundResource(Resource.Drawable.button_secondary_normal_shape);
            button.SetTextColor(ContextCompat.GetColorStateList(this, Resource.Color.whitesmoke));
        }
        /// <summary>
        /// Style used for the Cancel button on the steps before a result.
        /// </summary>
        private void SetToNextStepButtonStyle(Button button)
        {
            button.SetBackgroundResource(Resource.Drawable.button_tertiary_normal_shape);
            button.SetTextColor(ContextCompat.GetColorStateList(this, Resource.Color.cornflowerblue_75_opacity));
        }
        private bool CanRefreshUI()
        {
            return _gifView != null && _btnSkip != null;
        }
        /// <summary>
        /// Reports true only on the first step.
        /// </summary>
        protected override bool CanGoBack()
        {
            return _stepTag == VehicleConnectionStep.Start;
        }
        /// <summary>
        /// Steps back to the enum value one below the current one, so it follows the order in which
        /// VehicleConnectionStep declares its members.
        /// </summary>
        protected override void SaveProgress()
        {
            _stepTag -= 1;
        }
        protected override void HandleActionClick(object sender, EventArgs e)
        {
            try
            {
                // The button text follows the step: Cancel on the first three steps, Try Again
                // after a result, Done at SetupComplete.
                switch (_stepTag)
                {
                    case VehicleConnectionStep.Start:
                    case VehicleConnectionStep.ConnectDeviceAndPowerVehicle:
                    case VehicleConnectionStep.KeyInIgnition:
                        AppBootstrap.Platform2.GetConnection().TearDownOBDDataCollectionDevice();
                        ReturnToMain(false);
                        return;
                    case VehicleConnectionStep.TestConnectionFailed:
                    case VehicleConnectionStep.TestConnectionPassed:
                        // Returning to Start makes the ExitWizard call below start a new test.
                        _stepTag = VehicleConnectionStep.Start; // Set to initial step.
                        break;
                    case VehicleConnectionStep.SetupComplete:
                        ReturnToMain(true);
                        break;
                }
                // This runs after Try Again and Done; Cancel returns above, so no test starts again.
                ExitWizard();
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.HandleException(ex);
            }
        }

        private void DoPassiveScan(ConnectionTypes.ConnectionTestResult p_result)
        {
            // Results may arrive on a background thread, so the step change and redraw are posted
            // to the main thread.
            BackgroundRunner.RunOnMainThread(() =>
            {
                _stepTag = p_result.IsSuccessful() ? VehicleConnectionStep.ConnectDeviceAndPowerVehicle : VehicleConnectionStep.TestConnectionFailed;
                ExitWizard();
                if (p_result.IsSuccessful())
                {
                    // Fires after 3120 ms on a thread-pool thread, so TimerElapsed must post its
                    // UI work back to the main thread.
                    Timer timer = new Timer(3120);
                    timer.Start();
                    timer.Elapsed += TimerElapsed;
                }
            });
        }
        private void DoActiveScan(ConnectionTypes.ConnectionTestResult p_result)
        {
            BackgroundRunner.RunOnMainThread(() =>
            {
                // An unsuccessful active result goes to TestConnectionPassed, which is drawn the
                // same way as TestConnectionFailed.
                _stepTag = p_result.IsSuccessful() ? VehicleConnectionStep.SetupComplete : VehicleConnectionStep.TestConnectionPassed;
                ExitWizard();
            });
        }
        private void TimerElapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Posts the step change to the main thread; the timer is stopped and disposed
                // right away on this thread, so it ticks only once.
                BackgroundRunner.RunOnMainThread(() =>
                {
                    // Only while the test still waits for the vehicle: its result may have come first.
                    if (_stepTag != VehicleConnectionStep.ConnectDeviceAndPowerVehicle)
                        return;
                    _stepTag = VehicleConnectionStep.KeyInIgnition;
                    ExitWizard();
                });
                var timer = sender as Timer;
                // Stopping before Dispose keeps an AutoReset timer from raising Elapsed again.
                if (sender is Timer castTimer)
                {
                    castTimer.Stop();
                }
                timer?.Dispose();
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.HandleException(ex);
            }
        }
    }
}
