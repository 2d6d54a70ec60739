/*
 * Collects a vehicle name and VIN in a modal dialog, checks the VIN, and adds the vehicle on a
 * background thread before reporting back to the caller. ShowAddVehicleDialog builds the dialog
 * and stores the activity, both callbacks and both input fields in an AddVehicleContext. Pressing
 * Add reaches AddVehicleContext.HandleAddClicked through OnShowListener, which starts
 * VehicleLookupContext.LookUpVehicle in the background. Its result returns to the UI thread either
 * as the already-exists message or as VehicleAddCompletion.CompleteAdd. The addInProgress flag on
 * the shared context keeps a second lookup from starting while one runs.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Dialogs;
using __n4a64a107f0cb32536e5bce6c;

namespace SettingsFragments
{
    internal class AddVehicleDialog
    {
        /// <summary>
        /// vehicleAddedAction receives the new vehicle, and multipleVinMatchesAction receives it
        /// together with the candidate list when the VIN matched more than one entry. Both are
        /// invoked on the UI thread after the dialog is dismissed.
        /// </summary>
        internal void ShowAddVehicleDialog(Activity activity, Action<Vehicle2> vehicleAddedAction, Action<Vehicle2, List<Vehicle3>> multipleVinMatchesAction)
        {
            AddVehicleDialog.AddVehicleContext context = new AddVehicleDialog.AddVehicleContext();
            context.activity = activity;
            context.multipleVinMatchesAction = multipleVinMatchesAction;
            context.vehicleAddedAction = vehicleAddedAction;
            string caption = WelmeBex.Resources.General.Strings.AddVehicleCaption;
            AlertDialog.Builder builder = new AlertDialog.Builder(context.activity);
            builder.SetTitle(caption);
            // The returned system service is cast to LayoutInflater and inflates the layout with
            // no parent, so that SetView below can attach it.
            View view = ((LayoutInflater)(object)context.activity.GetSystemService(global::App.StringTable.TextAt44522Len30())).Inflate(Resource.Layout.dialog_add_vehicle, (ViewGroup)null);
            view.FindViewById<TextView>(Resource.Id.add_vehicle_caption).Text = WelmeBex.Resources.General.Strings.AddVehicleCaption;
            context.vehicleNameText = view.FindViewById<EditText>(Resource.Id.add_vehicle_name);
            context.vinText = view.FindViewById<EditText>(Resource.Id.add_vehicle_vin);
            // A null listener here still creates the Add button. Its real click listener is set in
            // OnShow, once the button exists, so pressing Add does not close the dialog by itself
            // and an invalid VIN leaves the dialog open.
            builder.SetPositiveButton(WelmeBex.Resources.General.Strings.AddText, (IDialogInterfaceOnClickListener)null);
            // The cancel handler is created once and cached in a static field, so every dialog
            // shown shares the same delegate.
            builder.SetNegativeButton(WelmeBex.Resources.General.Strings.CancelText, AddVehicleDialog.DialogDismissHandler.cancelClickHandler ?? (AddVehicleDialog.DialogDismissHandler.cancelClickHandler = new System.EventHandler<DialogClickEventArgs>(AddVehicleDialog.DialogDismissHandler.Instance.DismissDialog)));
            System.Action<AlertDialog> positiveClickHandler = new System.Action<AlertDialog>(context.HandleAddClicked);
            builder.SetView(view);
            AlertDialog dialog = builder.Create();
            // Back presses and outside touches cannot close the dialog; only Cancel or a completed
            // add closes it.
            dialog.SetCancelable(false);
            dialog.Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);
            AddVehicleDialog.OnShowListener showListener = new AddVehicleDialog.OnShowListener(positiveClickHandler);
            dialog.SetOnShowListener((IDialogInterfaceOnShowListener)showListener);
            dialog.Show();
        }
        /// <summary>
        /// Serves first as the show listener and then as the Add button's click listener.
        /// alertDialog is set only once OnShow has run, so OnClick depends on that order.
        /// </summary>
        private class OnShowListener : Java.Lang.Object, Android.Content.IDialogInterfaceOnShowListener, Android.Runtime.IJavaObject, System.IDisposable, Java.Interop.IJavaPeerable, Android.Views.View.IOnClickListener
        {
            private Android.App.AlertDialog alertDialog;
            private readonly System.Action<Android.App.AlertDialog> positiveButtonClickHandler;
            public OnShowListener(System.Action<Android.App.AlertDialog> onPositiveButtonClickHandler)
            {
                this.positiveButtonClickHandler = onPositiveButtonClickHandler;
                return;
            }
            public void OnClick(Android.Views.View v)
            {
                this.positiveButtonClickHandler.Invoke(this.alertDialog);
                return;
            }
            public void OnShow(Android.Content.IDialogInterface dialog)
            {
                // -1 is the positive button id. Replacing its listener at this point overrides the
                // builder's default behaviour, which dismisses the dialog on every press.
                this.alertDialog = (Android.App.AlertDialog)dialog;
                ((Android.Views.View)this.alertDialog.GetButton(-1)).SetOnClickListener((Android.Views.View.IOnClickListener)this);
                return;
            }
        }

        [System.Serializable]
        private sealed class DialogDismissHandler
        {
            public static System.EventHandler<DialogClickEventArgs> cancelClickHandler;
            public static readonly AddVehicleDialog.DialogDismissHandler Instance;
            static DialogDismissHandler()
            {
                AddVehicleDialog.DialogDismissHandler.Instance = new AddVehicleDialog.DialogDismissHandler();
                return;
            }
            public DialogDismissHandler()
            {
            }
            /// <summary>
            /// The sender is the dialog that owns the Cancel button; it is dismissed and then its
            /// Java peer is released. Any failure is logged instead of propagating into the click
            /// dispatch.
            /// </summary>
            internal void DismissDialog(object sender, DialogClickEventArgs e)
            {
                try
                {
                    Android.App.AlertDialog alert = (Android.App.AlertDialog)sender;
                    alert.Dismiss();
                    ((Java.Lang.Object)alert).Dispose();
                }
                catch (System.Exception ex)
                {
                    AppBootstrap.ErrorReporter.LogException(ex);
                }
                return;
            }
        }

        /// <summary>
        /// Shared between the UI thread and the background lookup; the UI-thread callbacks read the
        /// activity and the actions from it.
        /// </summary>
        private sealed class AddVehicleContext
        {
            public EditText vinText;
            public Activity activity;
            public EditText vehicleNameText;
            public System.Action vehicleAlreadyExistsAction;
            /// <summary>
            /// True from the start of a lookup until it fails or finds the VIN already stored. A
            /// successful add leaves it set, because the dialog is closed by then.
            /// </summary>
            public bool addInProgress;
            public Action<Vehicle2> vehicleAddedAction;
            public Action<Vehicle2, List<Vehicle3>> multipleVinMatchesAction;
            public AddVehicleContext()
            {
            }
            internal void HandleAddClicked(AlertDialog alert)
            {
                // Ignores repeated Add presses while a lookup is running.
                if (this.addInProgress)
                {
                    return;
                }
                AddVehicleDialog.VehicleLookupContext lookup = new AddVehicleDialog.VehicleLookupContext();
                lookup.addContext = this;
                lookup.alert = alert;
                try
                {
                    lookup.vin = ((TextView)this.vinText).Text;
                    // An invalid VIN shows a message and returns before the flag is set, so the
                    // user can correct it and press Add again.
                    if (!ConnectionTypes.VinRules.IsValidVin(lookup.vin))
                    {
                        DialogHelper.ShowMessage(this.activity, WelmeBex.Resources.General.Strings.ValidVinRequiredToManuallyAddVehicleText, WelmeBex.Resources.General.Strings.InvalidVinCaption, null);
                        return;
                    }
                    lookup.name = ((TextView)this.vehicleNameText).Text;
                    // The flag is set before the background work is queued, so a second tap
                    // arriving before the work begins is already ignored.
                    this.addInProgress = true;
                    BackgroundRunner.RunShowingErrors(this.activity, () =>
                    {
                        try
                        {
                            lookup.LookUpVehicle();
                        }
                        catch
                        {
                            // A failed lookup leaves the dialog open, so Add can be pressed again.
                            this.addInProgress = false;
                            throw;
                        }
                    });
                }
                catch (System.Exception ex)
                {
                    // Catches failures raised on the UI thread while reading the fields or queuing
                    // the work, and clears the flag so Add works again.
                    this.addInProgress = false;
                    AppBootstrap.ErrorReporter.LogException(ex);
                }
                return;
            }
            internal void ShowVinExistsMessage()
            {
                // Clearing the flag lets the user change the VIN and retry in the dialog, which is
                // still open.
                this.addInProgress = false;
                DialogHelper.ShowMessage(this.activity, WelmeBex.Resources.General.Strings.VehicleWithVinAlreadyExistsInDatabaseText, WelmeBex.Resources.General.Strings.VehicleAlreadyExistsCaption, null);
                return;
            }
        }

        private sealed class VehicleLookupContext
        {
            public AlertDialog alert;
            public string vin;
            public string name;
            public AddVehicleDialog.AddVehicleContext addContext;
            public VehicleLookupContext()
            {
            }
            /// <summary>
            /// Runs on the background thread. Each outcome is posted back to the UI thread because
            /// the follow-up steps touch the dialog and the activity.
            /// </summary>
            internal void LookUpVehicle()
            {
                if (DescriptorCatalog.IsVinStored(this.vin))
                {
                    // The already-exists action is created on first use and cached on the shared
                    // context, so repeated duplicates reuse one delegate.
                    BackgroundRunner.RunOnUiThread(this.addContext.activity, this.addContext.vehicleAlreadyExistsAction ?? (this.addContext.vehicleAlreadyExistsAction = new System.Action(this.addContext.ShowVinExistsMessage)));
                }
                else
                {
                    AddVehicleDialog.VehicleAddCompletion completion = new AddVehicleDialog.VehicleAddCompletion();
                    completion.lookupContext = this;
                    // AddVehicle fills the completion's match flag and candidate list through out
                    // parameters and returns the vehicle, so the completion object carries all
                    // three results to the UI thread.
                    completion.vehicle = AppBootstrap.Engine.AddVehicle(this.name, this.vin, VehicleIdSource.ByVin, out completion.vehicleHasMultipleVinMatches, out completion.possibleVehicles);
                    BackgroundRunner.RunOnUiThread(this.addContext.activity, new System.Action(completion.CompleteAdd));
                }
                return;
            }
        }

        /// <summary>
        /// Holds the result of one AddVehicle call until CompleteAdd runs on the UI thread.
        /// </summary>
        private sealed class VehicleAddCompletion
        {
            public bool vehicleHasMultipleVinMatches;
            public Vehicle2 vehicle;
            public List<Vehicle3> possibleVehicles;
            public AddVehicleDialog.VehicleLookupContext lookupContext;
            public VehicleAddCompletion()
            {
            }
            internal void CompleteAdd()
            {
                // The dialog is closed and its Java peer released before either callback runs.
                this.lookupContext.alert.Dismiss();
                ((Java.Lang.Object)this.lookupContext.alert).Dispose();
                if (!this.vehicleHasMultipleVinMatches)
                {
                    this.lookupContext.addContext.vehicleAddedAction.Invoke(this.vehicle);
                }
                else
                {
                    // If there are several matches and no handler was supplied, neither callback
                    // runs, and the dialog has already been closed.
                    if (this.lookupContext.addContext.multipleVinMatchesAction != null)
                    {
                        this.lookupContext.addContext.multipleVinMatchesAction(this.vehicle, this.possibleVehicles);
                    }
                }
                return;
            }
        }
    }
}
