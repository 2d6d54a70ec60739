/*
 * Offers candidate Vehicle3 builds in a non-cancelable full-screen alert and reports the outcome
 * through one of two callbacks. CreateVehicleAdapter wraps each candidate in a VehicleWrapper for
 * a VehicleSelectorAdapter. OK calls RetrieveEnhancedCoverageFlag on the adapter's selected
 * vehicle and then passes that vehicle to selectedVehicleAction. The negative button passes what
 * RetrieveEnhancedCoverageFlag returns for the selected vehicle, or null when none is selected, to
 * noVehicleSelected.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using App.Dialogs.Adapters;
using Dialogs;
using WelmeBex.Resources.General;
using __n4a64a107f0cb32536e5bce6c;

namespace App.Dialogs
{
	internal class VehicleSelectionDialog
	{
		private readonly List<Vehicle3> _possibleVehicles;
		private readonly bool showVehicleEditorButton;
		private readonly bool showRetryVinText;
		private bool shouldSetVehicleOnClosing = false;
		private bool shouldShowVehicleEditorOnClosing = false;
		public Vehicle3 SelectedVehicleWithEnhancedFlag { get; private set; } = null;
		public bool ShouldSetVehicleOnClosing { get => shouldSetVehicleOnClosing; private set => shouldSetVehicleOnClosing = value; }
		public bool ShouldShowVehicleEditorOnClosing { get => shouldShowVehicleEditorOnClosing; private set => shouldShowVehicleEditorOnClosing = value; }

		/// <summary>
		/// The two flags are fixed for the life of the dialog and shape only its caption and the
		/// negative button's label.
		/// </summary>
		public VehicleSelectionDialog(List<Vehicle3> possibleVehicles, bool showVehicleEditorButton, bool showRetryVinText)
		{
			_possibleVehicles = possibleVehicles;
			this.showVehicleEditorButton = showVehicleEditorButton;
			this.showRetryVinText = showRetryVinText;
		}

		public void Show(DialogManager dialogDisplay, Action<Vehicle3> selectedVehicleAction, Action<Vehicle2> noVehicleSelected)
		{
			Activity containingActivity = dialogDisplay.Activity;

			AlertDialog.Builder builder = new AlertDialog.Builder(containingActivity);
			builder.SetTitle(Strings.SelectVehicleBuildText);
			LayoutInflater inflater = (LayoutInflater)containingActivity.GetSystemService(Context.LayoutInflaterService);
			View listLayout = inflater.Inflate(Resource.Layout.dialog_vehicle_selection, null);
			// The caption template depends on showRetryVinText and is filled with the same label
			// the negative button gets, so the text names the button the user would press.
			string captionText = showRetryVinText ? Strings.PossibleVehicleSelectorWithVinRetryCaptionFormatText : Strings.PossibleVehicleSelectorCaptionFormatText;
			listLayout.FindViewById<TextView>(Resource.Id.vehicle_selection_caption).Text = string.Format(captionText, showVehicleEditorButton ? Strings.VehicleEditorText : Strings.CancelText);
			ListView listView = listLayout.FindViewById<ListView>(Resource.Id.vehicle_selection_list);
			// Uses the same choice as the caption above; the two must stay in step so the caption
			// matches the button.
			String negativeButtonText = showVehicleEditorButton ? Strings.VehicleEditorText : Strings.CancelText;

			listView.Adapter = CreateVehicleAdapter(containingActivity, _possibleVehicles);
			builder.SetPositiveButton(Strings.OKText, (sender, args) =>
			{
				try
				{
					AlertDialog dialogBox = (AlertDialog)sender;
					dialogBox.Dismiss();
					dialogBox.Dispose();

					Vehicle3 vehicle = ((VehicleSelectorAdapter)listView.Adapter).SelectedVehicleInfo;
					// The return value is discarded here; the call runs on the selected vehicle
					// before the callback receives it.
					vehicle.RetrieveEnhancedCoverageFlag();

					selectedVehicleAction?.Invoke(vehicle);
				}
				catch (Exception eventException)
				{
					AppBootstrap.ErrorReporter.Error(eventException);
				}
			});

			builder.SetNegativeButton(negativeButtonText, (sender, args) =>
			{
				try
				{
					AlertDialog dialogBox = (AlertDialog)sender;
					dialogBox.Dismiss();
					dialogBox.Dispose();

					// The null-conditional lets this path run with no selection, in which case
					// noVehicleSelected receives null.
					Vehicle2 detectionSource = ((VehicleSelectorAdapter)listView.Adapter).SelectedVehicleInfo?.RetrieveEnhancedCoverageFlag();
					noVehicleSelected?.Invoke(detectionSource);
				}
				catch (Exception eventException)
				{
					AppBootstrap.ErrorReporter.Error(eventException);
				}
			});

			builder.SetView(listLayout);
			AlertDialog newDialog = builder.Show();
			// Back presses cannot close the dialog, so its result arrives through OK or the
			// negative button.
			newDialog.SetCancelable(false);
			newDialog.Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);
		}

		internal static VehicleSelectorAdapter CreateVehicleAdapter(Context context, List<Vehicle3> obdVehicles)
		{
			List<Object> vehicleValues = new List<Object>();

			// Candidates keep their input order; an empty list gives an empty selector.
			foreach (Vehicle3 obd2Vehicle in obdVehicles)
			{
				vehicleValues.Add(new VehicleWrapper(obd2Vehicle));
			}
			
			VehicleSelectorAdapter vehicleValueAdapter = new VehicleSelectorAdapter(context, vehicleValues);

			return vehicleValueAdapter;
		}
	}
}
