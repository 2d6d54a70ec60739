/*
 * Shows a non-cancelable Bluetooth device picker while discovery runs, and starts pairing with the
 * device the user picks. The constructor registers the shared BluetoothPairingHub's receivers and
 * subscribes three handlers, and Dispose undoes all of that, so each instance must be disposed to
 * detach from the singleton hub. ShowPairingDialog asks the hub to find devices and opens the
 * picker once. Found devices flow through OnDevicesFound into the list adapter, and the adapter's
 * callback enables the Pair button. The hub's discovery-finished and pairing-complete events are
 * re-raised as this class's own events.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Bluetooth;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace App.Dialogs
{
	class PairingDialog : IDisposable
	{
		Activity activity;

		Action onCancelled;

		Adapters.BluetoothDeviceAdapter deviceAdapter;

		/// <summary>
		/// Non-null only while the picker is on screen. Both buttons and Dispose clear it, and
		/// OnDiscoveryFinished checks it to tell whether the picker is still open.
		/// </summary>
		AlertDialog dialog;
		Button pairButton;

		internal PairingDialog (Activity p_activity, Action p_onCancelled)
		{
			activity = p_activity;
			onCancelled = p_onCancelled;

			// Use the static business object factory method to obtain an instance.
			PairingEvents.BluetoothPairingHub.GetInstance ().RegisterReceivers (activity);

			// Setup event handlers.
			PairingEvents.BluetoothPairingHub.GetInstance ().AddDevicesFoundHandler (OnDevicesFound);
			PairingEvents.BluetoothPairingHub.GetInstance ().AddDiscoveryFinishedHandler (OnDiscoveryFinished);
			PairingEvents.BluetoothPairingHub.GetInstance ().AddPairingCompleteHandler (OnPairingComplete);
		}

		public void Dispose ()
		{
			// Clearing the field before dismissing makes a second Dispose skip the dismiss, and
			// stops OnDiscoveryFinished from treating the picker as open.
			var od = dialog;
			dialog = null;
			if (od != null)
				od.Dismiss ();

			PairingEvents.BluetoothPairingHub.GetInstance ().RemoveDevicesFoundHandler (OnDevicesFound);
			PairingEvents.BluetoothPairingHub.GetInstance ().RemoveDiscoveryFinishedHandler (OnDiscoveryFinished);
			PairingEvents.BluetoothPairingHub.GetInstance ().RemovePairingCompleteHandler (OnPairingComplete);

			PairingEvents.BluetoothPairingHub.GetInstance ().CancelDiscovery (global::Dialogs.BluetoothHelper.Adapter);

			PairingEvents.BluetoothPairingHub.GetInstance ().UnregisterReceivers (activity);
			deviceAdapter = null;
			pairButton = null;
			onCancelled = null;
			activity = null;
		}

		internal bool ShowPairingDialog (bool p_startDiscovery = true)
		{
			// Returns false without showing anything when the hub does not start looking for
			// devices. A repeat call while the picker is open only asks the hub again, because the
			// dialog is created only when the field is null.
			if (PairingEvents.BluetoothPairingHub.GetInstance ().FindDevices (global::Dialogs.BluetoothHelper.Adapter, p_startDiscovery))
			{
				if (dialog == null)
					ShowDeviceSelectionDialog ();

				return true;
			}

			return false;
		}

		private void ShowDeviceSelectionDialog ()
		{
			var inflater = (LayoutInflater)activity.GetSystemService (global::App.StringTable.TextAt44522Len30 ());
			View layout = inflater.Inflate (Resource.Layout.dialog_pairing, null);

			var listView = layout.FindViewById<ListView> (Resource.Id.pairing_devices);
			// The list starts empty and is filled by OnDevicesFound. The adapter receives
			// EnablePairButton as a callback, which is the only code that turns the Pair button
			// back on.
			deviceAdapter = new Adapters.BluetoothDeviceAdapter (activity, new List<BluetoothDevice> (), EnablePairButton);
			listView.Adapter = deviceAdapter;

			// Not cancelable, so the picker closes only through its two buttons or Dispose, and
			// each of these cancels discovery.
			dialog = new AlertDialog.Builder (activity)
                .SetCancelable (false)
			.SetTitle (WelmeBex.Resources.IxtaVel.Strings.SelectYourIxtaVelText)
			.SetNegativeButton (WelmeBex.Resources.General.Strings.CancelText, delegate (object obj, DialogClickEventArgs whichDialog) {
				try
				{
					dialog = null;

					var alertObj = (obj as AlertDialog);
					alertObj.Dismiss ();
					alertObj.Dispose ();

					PairingEvents.BluetoothPairingHub.GetInstance ().CancelDiscovery (global::Dialogs.BluetoothHelper.Adapter);
					onCancelled?. Invoke ();
				}
				catch (Exception Ex)
				{
					global::Dialogs.AppBootstrap.ErrorReporter.Report (Ex);
				}
			})
			.SetPositiveButton (WelmeBex.Resources.General.Strings.PairText, delegate (object obj, DialogClickEventArgs whichDialog) {
				BluetoothDevice device;
				try
				{
					dialog = null;

					var alertObj = (obj as AlertDialog);
					alertObj.Dismiss ();

					var lv = listView;
					var listAdapter = (lv.Adapter as Adapters.BluetoothDeviceAdapter);

					// With no selected device the press is handled like Cancel and onCancelled
					// runs. Otherwise pairing starts, and its outcome arrives later through
					// OnPairingComplete.
					device = listAdapter.SelectedDevice;

					alertObj.Dispose ();

					PairingEvents.BluetoothPairingHub.GetInstance ().CancelDiscovery (global::Dialogs.BluetoothHelper.Adapter);

					if (device != null)
					{
						PairingEvents.BluetoothPairingHub.StartPairingStatus start_status = default;
						PairingEvents.BluetoothPairingHub.GetInstance ().StartPairing (device, ref start_status);
					}
					else
					{
						onCancelled?. Invoke ();
					}
				}
				catch (Exception Ex)
				{
					global::Dialogs.AppBootstrap.ErrorReporter.Report (Ex);
				}
			})
			.SetView (layout)
			.Show ();

			dialog.Window.SetFlags (Android.Views.WindowManagerFlags.Fullscreen, Android.Views.WindowManagerFlags.Fullscreen);

			// Dialog buttons exist only after Show, so the Pair button is looked up here and kept
			// disabled until the adapter calls EnablePairButton.
			pairButton = dialog.GetButton ((int) Android.Content.DialogButtonType.Positive);

			if (pairButton != null)
				pairButton.Enabled = false;

			return;
		}
		private void EnablePairButton ()
		{
			try
			{
				// pairButton is null after Dispose, so a late callback throws here, and the
				// exception is reported rather than propagated.
				pairButton.Enabled = true;
			}
			catch (Exception Ex)
			{
				global::Dialogs.AppBootstrap.ErrorReporter.Report (Ex);
			}
		}

		private void UpdateDeviceList (List<BluetoothDevice> p_deviceList)
		{
			deviceAdapter.UpdateItems (p_deviceList);
		}

		// Event handler for BluetoothPairingHub.
		private void OnDevicesFound (object o, PairingEvents.DiscoveryFinishedEventArgs p)
		{
			try
			{
				UpdateDeviceList (p.GetDevices ());
			}
			catch (Exception Ex)
			{
				global::Dialogs.AppBootstrap.ErrorReporter.Report (Ex);
			}
		}

		// Event handler for BluetoothPairingHub.
		private void OnDiscoveryFinished (object o, PairingEvents.DiscoveryFinishedEventArgs p)
		{
			try
			{
				// While the picker is still open, this asks the hub for devices again without
				// starting a new discovery. ShowPairingDialog will not open a second dialog
				// because the field is set.
				if (dialog != null)
					ShowPairingDialog (false);

				RaiseDiscoveryFinished (p);
			}
			catch (Exception Ex)
			{
				global::Dialogs.AppBootstrap.ErrorReporter.Report (Ex);
			}
		}

		// Event handler for BluetoothPairingHub.
		private void OnPairingComplete (object o, PairingEvents.PairingCompleteEventArgs p)
		{
			try
			{
				RaisePairingComplete (p);
			}
			catch (Exception Ex)
			{
				global::Dialogs.AppBootstrap.ErrorReporter.Report (Ex);
			}
		}

		/// <summary>
		/// This event is fired after device discovery has finished.
		/// </summary>
		public event EventHandler<PairingEvents.DiscoveryFinishedEventArgs> PairingDiscoveryFinished;

		/// <summary>
		/// Method that raises the PairingDiscoveryFinished event.
		/// </summary>
		protected void RaiseDiscoveryFinished (PairingEvents.DiscoveryFinishedEventArgs e)
		{
			// Copying the delegate first means a handler removed between the null check and the
			// call cannot cause a null invocation.
			EventHandler<PairingEvents.DiscoveryFinishedEventArgs> handler = PairingDiscoveryFinished;

			if (handler != null)
				handler (this, e);
		}

		/// <summary>
		/// This event is fired after pairing occurred (or at least tried to).
		/// </summary>
		public event EventHandler<PairingEvents.PairingCompleteEventArgs> PairingComplete;

		/// <summary>
		/// Method that raises the PairingComplete event.
		/// </summary>
		protected void RaisePairingComplete (PairingEvents.PairingCompleteEventArgs e)
		{
			EventHandler<PairingEvents.PairingCompleteEventArgs> handler = PairingComplete;

			if (handler != null)
				handler (this, e);
		}
	}
}
