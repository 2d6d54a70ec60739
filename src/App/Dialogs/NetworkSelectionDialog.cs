/*
 * Lets the user pick a diagnostic network and hands the choice to the connection service.
 * CreateNetworkAdapter builds the rows: an optional preselected entry, then a generic OBD2
 * auto-protocol entry, then one entry per network that the DiagnosticConnection has scanned. Show
 * puts that list in a non-cancelable full-screen alert. Connect passes the adapter's
 * SelectedGrouping with the original ListenerState, and Cancel only closes. A scan button, added
 * when the connection supports scanning, asks the connection service to prompt for a scan.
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
using __nafd335e41d3bbca938bfd9e1;

namespace App.Dialogs
{
	internal class NetworkSelectionDialog
	{
		private DiagnosticConnection _diagnostic;

		public NetworkSelectionDialog(DiagnosticConnection diagnostic)
		{
			_diagnostic = diagnostic;
		}

		public void Show(ListenerState connectOptions)
		{
			// ListenerState.Source must be a DialogManager; any other source makes this cast throw
			// before anything is shown.
			Activity containingActivity = ((DialogManager)connectOptions.Source).Activity;

			AlertDialog.Builder builder = new AlertDialog.Builder(containingActivity);
			builder.SetTitle(Strings.SelectANetworkText);
			LayoutInflater inflater = (LayoutInflater)containingActivity.GetSystemService(Context.LayoutInflaterService);
			View listLayout = inflater.Inflate(Resource.Layout.dialog_network_selection, null);
			TextView availableTextView = listLayout.FindViewById<TextView>(Resource.Id.network_selection_vehicle);
			// With no interpreter the text is set to null, so the vehicle line shows nothing.
			availableTextView.Text = AppBootstrap.Engine.GetInterpreter()?.GetDeviceName();
			TextView messageTextView = listLayout.FindViewById<TextView>(Resource.Id.network_selection_message);
			messageTextView.Text = Strings.ConnectingToVehicleWithMultipleDiagnosticNetworksMessage;
			ListView listView = listLayout.FindViewById<ListView>(Resource.Id.network_selection_list);

			listView.Adapter = CreateNetworkAdapter(containingActivity, _diagnostic);
			builder.SetPositiveButton(Strings.ConnectText, (sender, args) =>
			{
				try
				{
					AlertDialog alertDialog = (AlertDialog)sender;
					alertDialog.Dismiss();
					alertDialog.Dispose();

					EnhancedNetworkSelectorAdapter selectedAdapter = (EnhancedNetworkSelectorAdapter)listView.Adapter;
					// The same options the dialog was shown with go to ConnectToNetwork, together
					// with the grouping chosen in the list.
					AppBootstrap.ConnectionService.ConnectToNetwork(connectOptions, selectedAdapter.SelectedGrouping);
				}
				catch (Exception eventException)
				{
					AppBootstrap.ErrorReporter.Error(eventException);
				}
			});

			builder.SetNegativeButton(Strings.CancelText, (sender, args) =>
			{
				try
				{
					AlertDialog alertDialog = (AlertDialog)sender;
					alertDialog.Dismiss();
					alertDialog.Dispose();
				}
				catch (Exception eventException)
				{
					AppBootstrap.ErrorReporter.Error(eventException);
				}
			});

			if (_diagnostic.IsScanSupported())
			{
				builder.SetNeutralButton(Strings.NetworkScanCaption, (sender, args) =>
				{
					try
					{
						AlertDialog alertDialog = (AlertDialog)sender;
						alertDialog.Dismiss();
						alertDialog.Dispose();

						Vehicle2 obd2Interpreter = AppBootstrap.Engine.GetInterpreter();

						// Without an interpreter, the scan button closes the dialog and starts
						// nothing.
						if (obd2Interpreter != null)
						{
							AppBootstrap.ConnectionService.PromptScanRequired(connectOptions, _diagnostic, obd2Interpreter, true);
						}
					}
					catch (Exception eventException)
					{
						AppBootstrap.ErrorReporter.Error(eventException);
					}
				});
			}

			builder.SetView(listLayout);
			AlertDialog newAlertDialog = builder.Show();
			newAlertDialog.SetCancelable(false);
			newAlertDialog.Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);
		}

		internal static EnhancedNetworkSelectorAdapter CreateNetworkAdapter(Context context, DiagnosticConnection diagnostic, bool isSingleSelectionList = false, ConnectionKind selectedAdapter = null)
		{
			List<Object> networkListValues = new List<Object>();

			// A preselected entry is added first, so it appears above the generic OBD2 row.
			if (selectedAdapter != null)
			{
				networkListValues.Add(selectedAdapter);
			}

			string obd2IncludedModulesFormat = Strings.IncludesModulesOnNetworkFormatString;
			// This scan feeds only the module count on the generic row; if it returns null the row
			// is still added with an empty description, so the list always has at least one entry.
			EnhancedNetwork scannedOBD2Diagnostic = diagnostic.ScanForOBD2Network();

			if (scannedOBD2Diagnostic != null)
			{
				string obd2IncludedModules = string.Format(obd2IncludedModulesFormat, scannedOBD2Diagnostic.NumModulesFound());
				networkListValues.Add(new ConnectionKind(Strings.GenericOBD2Text, ConnectionTypes.ObdProtocol.Auto, obd2IncludedModules, null));
			}
			else
			{
				networkListValues.Add(new ConnectionKind(Strings.GenericOBD2Text, ConnectionTypes.ObdProtocol.Auto, string.Empty, null));
			}

			foreach (EnhancedNetwork obd2Network in diagnostic.FetchScannedNetworks())
			{
				string nameOfNetwork = obd2Network.NameOfNetwork();
				// Scanned rows keep a reference to their EnhancedNetwork, while the generic row
				// passes null.
				networkListValues.Add(new ConnectionKind(nameOfNetwork, obd2Network.GetProtocol(), obd2Network.DescribeNetwork(), obd2Network));
			}

			EnhancedNetworkSelectorAdapter outNetworkRowAdapter = new EnhancedNetworkSelectorAdapter(context, networkListValues, isSingleSelectionList);

			return outNetworkRowAdapter;
		}
	}
}
