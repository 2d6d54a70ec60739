/*
 * Manages per-vehicle storage and the Android dialogs shown while vehicle data loads or parameters
 * are scanned, on top of VehicleManagerBase. The constructor fixes a root folder from appUniqueId,
 * and GetVehicleDirectory derives and creates each vehicle's subfolder. ClearVehicleData removes
 * the vehicle, then deletes its logs, trips and folder in the background. Base-class events drive
 * the UI: a rescan request leads to a yes/no warning, a confirmed scan runs as a long-running task
 * with a cancellable progress dialog, and loading changes show or dismiss a busy dialog. Dialog
 * fields are written on the main thread and are nulled before dismissal, so late progress updates
 * skip them.
 */
namespace Dialogs
{
    using System;
    using System.IO;
    using System.Threading;

    using Android.Views;

    using App;

    internal class VehicleCache : __n4a64a107f0cb32536e5bce6c.VehicleManagerBase
    {
        #region // Fields
        Protocol.DurationFormatter quickConnect;
        /// <summary>
        /// Root for all vehicle folders; it stays null when appUniqueId is empty, which makes
        /// HasCacheDirectory false and GetVehicleDirectory return null.
        /// </summary>
        string dropboxVehicleFolderPath;
        /// <summary>
        /// Busy dialog for vehicle loading, set by OnLoadingChanged and cleared by
        /// CleanUpVehicleLoadingDialog on the main thread.
        /// </summary>
        padad progressLoadingVehicleData;
        /// <summary>
        /// Progress dialog of the running scan; null when none is shown, which OnScanProgress and
        /// the scan cleanup both test.
        /// </summary>
        padad progressDialogScanningPids;
        #endregion

        #region // Constructors
        internal VehicleCache(
            ConnectionTypes.__n42628d1218bfd5b6c3630f97 context,
            __n4d7b3ef7300acf70c892d832.SessionManagerBase storage,
            ConnectionTypes.DistanceFormatter authentication,
            __n4d7b3ef7300acf70c892d832.BillingService preferences,
            Protocol.DurationFormatter quickConnect,
            __nafd335e41d3bbca938bfd9e1.__n25dfd29c09617dcc9852281c logger,
            string appUniqueId)
            : base(context, storage, authentication, logger, preferences)
        {
            this.quickConnect = quickConnect;

            // An empty appUniqueId leaves storage disabled instead of placing the folder relative
            // to the current directory.
            if (!string.IsNullOrEmpty(appUniqueId))
            {
                dropboxVehicleFolderPath = Path.Combine(appUniqueId, StringTable.exb());

                // A failure here is logged and the path is kept, so HasCacheDirectory is still
                // true; GetVehicleDirectory later calls CreateDirectory for the subfolder, which
                // also creates missing parents.
                try
                {
                    if (!Directory.Exists(dropboxVehicleFolderPath))
                    {
                        Directory.CreateDirectory(dropboxVehicleFolderPath);
                    }
                }
                catch (Exception ex)
                {
                    errorLog.LogException(ex);
                }
            }
        }
        #endregion

        #region // Properties
        /// <summary>
        /// Throws when no vehicle is current, since GetVehicleDirectory rejects null, and is null
        /// when storage is disabled.
        /// </summary>
        internal string CacheDirectory => GetVehicleDirectory(GetCurrentVehicle());
        internal bool HasCacheDirectory => !string.IsNullOrEmpty(dropboxVehicleFolderPath);
        #endregion

        #region // Methods
        internal string GetVehicleDirectory(__n4a64a107f0cb32536e5bce6c.Vehicle2 vehicle)
        {
            // A null vehicle throws even when storage is disabled, because this check comes first.
            if (vehicle == null)
            {
                throw new Exception(StringTable.exa());
            }

            if (string.IsNullOrEmpty(dropboxVehicleFolderPath))
            {
                return null;
            }

            string vehicleSpecificFolder = vehicle.GetFolderName();
            string folderPath = Path.Combine(dropboxVehicleFolderPath, vehicleSpecificFolder);

            // Because the folder is created on lookup, every successful call leaves it present on
            // return, including the call made by ClearVehicleData.
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }

            return folderPath;
        }

        /// <summary>The key the vehicle's logs are listed by: its data folder.</summary>
        internal string GetVehicleKey(__n4a64a107f0cb32536e5bce6c.Vehicle2 vehicle) => GetVehicleDirectory(vehicle);

        internal void ClearVehicleData(__n4a64a107f0cb32536e5bce6c.Vehicle2 vehicle)
        {
            // The catalog removal happens at once on the calling thread, while the file cleanup
            // below is queued and may still run after this method returns.
            __n4a64a107f0cb32536e5bce6c.DescriptorCatalog.RemoveVehicle(vehicle);

            // Logs are deleted through quickConnect, and the log list and trips are forgotten,
            // before the folder itself is removed recursively.
            BackgroundRunner.RunInBackground(() =>
            {
                string folderToDelete = GetVehicleDirectory(vehicle);
                quickConnect.DeleteLogs(folderToDelete);
                TripHistory.LogFileName.ForgetVehicleLogs(vehicle.GetKey());
                TripHistory.TripStatistics.DeleteTrips(vehicle);
                // GetVehicleDirectory has just recreated the folder if it was missing, so this
                // mainly guards the null path returned when storage is disabled.
                if (System.IO.Directory.Exists(folderToDelete))
                {
                    System.IO.Directory.Delete(folderToDelete, true);
                }
            });

            // Only the very same Vehicle2 instance as the current one is deselected, and this does
            // not wait for the background deletion.
            if (GetCurrentVehicle() == vehicle)
            {
                // clear the current vehicle if we deleted the current vehicle
                SelectVehicle((__n4a64a107f0cb32536e5bce6c.Vehicle2)null, false);
            }
        }

        /// <summary>
        /// Scan and event-handler exceptions caught below are routed here and logged, not rethrown.
        /// </summary>
        protected override void HandleError(Exception exception)
        {
            errorLog.LogException(exception);
        }

        internal void ShowRescanWarning(bool rescan, System.Action completedCallback = null)
        {
            // With no current activity, nothing is shown and completedCallback is never invoked.
            if (WelmeBex.Mobile.Applications.StaticApplication.CurrentActivity != null)
            {
                DialogHelper.ShowYesNoDialog(
                    (Android.Content.Context)WelmeBex.Mobile.Applications.StaticApplication.CurrentActivity,
                    string.Format(WelmeBex.Resources.General.Strings.EnhancedPidScanWarningFormatString, AppBootstrap.AppDataFolderName),
                    WelmeBex.Resources.General.Strings.WarningCaption,
                    (o, p) =>
                    {
                        try
                        {
                            // -1 is Android's positive-button value, so only a Yes answer starts
                            // the scan; exceptions while starting it are logged through
                            // AppBootstrap.Profile.
                            if (p.Which == -1)
                            {
                                DoEnhancedPIDScan(rescan, completedCallback);
                            }
                        }
                        catch (Exception ex)
                        {
                            AppBootstrap.Profile.LogException(ex);
                        }
                    });
            }
        }

        void DoEnhancedPIDScan(bool rescan, System.Action completedCallback = null)
        {
            // One token source links the dialog's cancel button to the scan; without an activity
            // no dialog exists, so the scan then has no cancel button.
            var cts = new CancellationTokenSource();
            // The activity is captured once so cleanup clears the keep-screen-on flag on the same
            // window where it was set, even if the current activity changes.
            var activeActivity = WelmeBex.Mobile.Applications.StaticApplication.CurrentActivity;

            if (activeActivity != null)
            {
                // Dialog creation is posted to the main thread, so the scan may report progress
                // before the field is set; OnScanProgress skips updates until then.
                BackgroundRunner.RunOnMainThread(() =>
                {
                    progressDialogScanningPids = DialogHelper.ShowCancellableDialog(
                        activeActivity,
                        string.Empty,
                        WelmeBex.Resources.General.Strings.ScanningSupportedPIDsEllipsesText,
                        () =>
                        {
                            cts.Cancel();
                        },
                        padad.ProgressStyle.Detailed,
                        null);

                    Android.Views.Window window = activeActivity.Window;
                    if (window != null)
                    {
                        // Keeps the screen on for the length of the scan; the finally block clears
                        // the flag.
                        window.AddFlags(WindowManagerFlags.KeepScreenOn);
                    }
                });
            }
            else
            {
                BackgroundRunner.RunOnMainThread(() => Android.Widget.Toast.MakeText(Android.App.Application.Context, WelmeBex.Resources.General.Strings.ScanningSupportedPIDsEllipsesText, Android.Widget.ToastLength.Long).Show());
            }


            // rescan selects RescanAllParameters over ScanNewParameters, and both receive
            // OnScanProgress and the shared token.
            BackgroundRunner.StartLongRunning(() =>
            {
                try
                {
                    if (rescan)
                    {
                        RescanAllParameters(OnScanProgress, cts.Token);
                    }
                    else
                    {
                        ScanNewParameters(OnScanProgress, cts.Token);
                    }
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                finally
                {
                    // Cleanup is posted to the main thread whether the scan finished, failed or
                    // was cancelled.
                    BackgroundRunner.RunOnMainThread(() =>
                    {
                        try
                        {
                            var toDestroy = progressDialogScanningPids;

                            // The field is cleared before dismissal, so a progress update queued
                            // afterwards finds null instead of a dismissed dialog.
                            progressDialogScanningPids = null;

                            if (toDestroy != null)
                            {
                                DialogHelper.DismissDialog(toDestroy);
                            }
                            else
                            {
                                // With no dialog to dismiss, a toast with a StringTable message is
                                // shown instead.
                                Android.Widget.Toast.MakeText(Android.App.Application.Context, StringTable.ReadText26442Len28(), Android.Widget.ToastLength.Long).Show();
                            }

                            if (activeActivity != null)
                            {
                                Android.Views.Window window = activeActivity.Window;
                                if (window != null)
                                {
                                    window.ClearFlags(WindowManagerFlags.KeepScreenOn);
                                }
                            }
                        }
                        catch
                        {
                            // should not come here - we are closing dialog
                        }

                        // The callback has its own try, so a failure in dialog cleanup cannot keep
                        // it from running, and its own exceptions are swallowed.
                        try
                        {
                            if (completedCallback != null)
                            {
                                completedCallback();
                            }
                        }
                        catch
                        {
                            // should not come here - user provided call back - ignore it
                        }
                    });
                }
            });
        }

        private void OnScanProgress(ConnectionTypes.ScanProgress progress)
        {
            // Checked twice: here to avoid posting work when no dialog exists, and inside the
            // posted action because cleanup may null the field in between.
            if (progressDialogScanningPids != null)
            {
                BackgroundRunner.RunOnMainThread(() =>
                {
                    if (progressDialogScanningPids != null)
                    {
                        // The title shows the found count only once it is above zero, while the
                        // percentage is set on every report.
                        if (progress.GetFoundCount() > 0)
                        {
                            ((Android.App.Dialog)progressDialogScanningPids).SetTitle(string.Format(StringTable.ReadText25754Len82(), progress.GetFoundCount()));
                        }
                        progressDialogScanningPids.SetProgressValue(progress.GetPercent());
                    }
                });
            }
        }
        #endregion

        #region // Event Handlers
        protected override void OnLoadingChanged(EventArgs args)
        {
            try
            {
                // True shows the busy dialog and false dismisses it; both UI paths are posted to
                // the main thread.
                if (IsLoading())
                {
                    var activeActivity = WelmeBex.Mobile.Applications.StaticApplication.CurrentActivity;
                    if (activeActivity != null)
                    {
                        BackgroundRunner.RunOnMainThread(() =>
                        {
                            string carInfo = string.Empty;
                            // The dialog title comes from AppBootstrap.Engine's current vehicle
                            // and is empty when none is selected.
                            var car = AppBootstrap.Engine.GetCurrentVehicle();
                            if (car != null)
                            {
                                carInfo = car.GetDescriptor();
                            }

                            progressLoadingVehicleData = DialogHelper.ShowBusyDialog(activeActivity, carInfo, WelmeBex.Resources.General.Strings.LoadingVehicleDataText, padad.ProgressStyle.Simple, null);
                            ((Android.App.Dialog)progressLoadingVehicleData).Show();
                        });
                    }
                    else
                    {
                        // Without an activity only a toast appears, so progressLoadingVehicleData
                        // stays null for the later dismissal.
                        BackgroundRunner.RunOnMainThread(() => Android.Widget.Toast.MakeText(Android.App.Application.Context, WelmeBex.Resources.General.Strings.LoadingVehicleDataText, Android.Widget.ToastLength.Long).Show());
                    }
                }
                else
                {
                    BackgroundRunner.RunOnMainThread(CleanUpVehicleLoadingDialog);
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        protected override void OnRescanRequested(EventArgs args)
        {
            try
            {
                // The warning is offered only while the diagnostic connection reports enabled;
                // otherwise the request is ignored.
                if (diagnosticContext.GetConnection().IsEnabled())
                {
                    // PromptEnhancedPidScan passes rescan as false, so a confirmed request scans
                    // only new parameters.
                    BackgroundRunner.RunOnMainThread(PromptEnhancedPidScan);
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        protected override void OnScanCompleted(__n4a64a107f0cb32536e5bce6c.ScanCompletedEventArgs args)
        {
            // The scan result message is shown with the warning caption, marshalled to the main
            // thread.
            BackgroundRunner.RunOnMainThread(() => DialogHelper.ShowMessage(args.GetMessage(), WelmeBex.Resources.General.Strings.WarningCaption));
        }

        protected override void OnActivityStopped(EventArgs args)
        {
            // The format string receives AppBootstrap.AppDataFolderName as its only argument.
            BackgroundRunner.RunOnMainThread(() => DialogHelper.ShowMessage(string.Format(WelmeBex.Resources.General.Strings.UnableToReadVinDueToEngineRunningWarningFormatString, AppBootstrap.AppDataFolderName), WelmeBex.Resources.General.Strings.WarningCaption));
        }

        void CleanUpVehicleLoadingDialog()
        {
            // Same order as the scan cleanup: the field is cleared first, then the captured
            // reference is dismissed, which may be null when only a toast was shown.
            padad toDestroy = progressLoadingVehicleData;
            progressLoadingVehicleData = null;
            DialogHelper.DismissDialog(toDestroy);
        }

        void PromptEnhancedPidScan()
        {
            ShowRescanWarning(false, null);
        }
        #endregion
    }
}
