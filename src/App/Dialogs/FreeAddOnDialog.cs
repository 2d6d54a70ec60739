/*
 * Shows a non-cancelable full-screen alert that offers a free add-on and lists SyncReport entries
 * in a FreeAddOnSelectorAdapter so the user can pick one. The three constructor callbacks are the
 * dialog's outputs. The positive button passes the product identifier and the chosen entry's
 * serial number, or null, to the request callback. The optional negative button sends the
 * identifier to the purchase callback, and the neutral button sends it to the cancel callback.
 * Each handler dismisses and disposes the dialog before calling out.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using AdapterLicensing;
using App.Dialogs.Adapters;
using Dialogs;
using WelmeBex.Resources.General;

namespace App.Dialogs
{
	internal class FreeAddOnDialog
	{
		/// <summary>
		/// All three callbacks are required and checked here; the license list and product
		/// identifier are stored without checks.
		/// </summary>
		public FreeAddOnDialog(IList<SyncReport> ixtaVelAdapterLicenseInformation, string productIdentifier, Action<string> purchaseProductFromStore, Action<string, string> requestFreeAddOn, Action<string> cancelFreeAddOnSelectorPrompt)
		{
			if (purchaseProductFromStore == null) { throw new ArgumentNullException(nameof(purchaseProductFromStore)); }

			if (requestFreeAddOn == null) { throw new ArgumentNullException(nameof(requestFreeAddOn)); }

			if (cancelFreeAddOnSelectorPrompt == null) { throw new ArgumentNullException(nameof(cancelFreeAddOnSelectorPrompt)); }

			_productIdentifier = productIdentifier;
			_ixtaVelAdapterInformationSetting = ixtaVelAdapterLicenseInformation;
			_purchaseProduct = purchaseProductFromStore;
			_requestFreeAddOn = requestFreeAddOn;
			_cancelFreeAddOnSelectorPrompt = cancelFreeAddOnSelectorPrompt;
		}

		public void Show(DialogManager dialogDisplay, bool isAddOnPurchasable)
		{
			Activity containingActivity = dialogDisplay.Activity;

			AlertDialog.Builder builder = new AlertDialog.Builder(containingActivity);
			builder.SetTitle(string.Empty);
			LayoutInflater inflater = (LayoutInflater)containingActivity.GetSystemService(Context.LayoutInflaterService);
			View listLayout = inflater.Inflate(2131427402, null);
			TextView availableTextView = listLayout.FindViewById<TextView>(2131230804);
			availableTextView.Text = WelmeBex.Resources.IxtaVel.Strings.FreeAddOnAvailableText;
			TextView messageTextView = listLayout.FindViewById<TextView>(2131230806);
            // The description changes with isAddOnPurchasable, the same flag that decides below
            // whether the Buy button is added.
            messageTextView.Text = isAddOnPurchasable ? WelmeBex.Resources.IxtaVel.Strings.FreeAddOnSelectorDescriptionText : WelmeBex.Resources.IxtaVel.Strings.FreeAddOnCompOnlySelectorDescriptionText;
			ListView listView = listLayout.FindViewById<ListView>(2131230805);

			listView.Adapter = CreateAdapter(containingActivity, _ixtaVelAdapterInformationSetting);
			
			builder.SetPositiveButton(WelmeBex.Resources.IxtaVel.Strings.GetFreeAddOnText, (senderAlert, args) =>
			{
				try
				{
					// The dialog is closed and disposed before the callback runs; any exception,
					// including one from the callback, is reported rather than propagated.
					AlertDialog alertDialog = (AlertDialog)senderAlert;
					alertDialog.Dismiss();
					alertDialog.Dispose();

					FreeAddOnSelectorAdapter selectedAdapter = (FreeAddOnSelectorAdapter)listView.Adapter;
					// With no entry chosen, null is passed as the selected name, so the request
					// callback must accept a null second argument.
					string selectedName = selectedAdapter.SelectedAdapter != null ? selectedAdapter.SelectedAdapter.SerialNumber : null;
					_requestFreeAddOn.Invoke(_productIdentifier, selectedName);
				}
				catch (Exception eventException)
				{
					AppBootstrap.ErrorReporter.Error(eventException);
				}
			});

			// Without this button, the user can take the free add-on or cancel, but cannot buy.
			if (isAddOnPurchasable)
			{
				builder.SetNegativeButton(Strings.BuyText, (senderAlert, args) =>
				{
					try
					{
						AlertDialog alertDialog = (AlertDialog)senderAlert;
						alertDialog.Dismiss();
						alertDialog.Dispose();
						_purchaseProduct.Invoke(_productIdentifier);
					}
					catch (Exception eventException)
					{
						AppBootstrap.ErrorReporter.Error(eventException);
					}
				});
			}

			builder.SetNeutralButton(Strings.CancelText, (senderAlert, args) =>
			{
				try
				{
					AlertDialog alertDialog = (AlertDialog)senderAlert;
					alertDialog.Dismiss();
					alertDialog.Dispose();
					_cancelFreeAddOnSelectorPrompt.Invoke(_productIdentifier);
				}
				catch (Exception eventException)
				{
					AppBootstrap.ErrorReporter.Error(eventException);
				}
			});

			builder.SetView(listLayout);
			AlertDialog newAlertDialog = builder.Show();
			// Back presses and outside taps do not close the dialog, so closing goes through the
			// buttons and their callbacks.
			newAlertDialog.SetCancelable(false);
			newAlertDialog.Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);
		}

		/// <summary>
		/// Wraps each SyncReport as an AdapterInfo from its Details and its ToString text, in input
		/// order; an empty list yields an empty selector.
		/// </summary>
		internal static FreeAddOnSelectorAdapter CreateAdapter(Context context, IList<SyncReport> adapterLicenseInformation)
		{
			List<Object> licenseValues = new List<Object>();

			foreach (SyncReport adapterLicenseInfo in adapterLicenseInformation)
			{
				licenseValues.Add(new AdapterInfo(adapterLicenseInfo.Details, adapterLicenseInfo.ToString()));
			}

			FreeAddOnSelectorAdapter licenseAdapter = new FreeAddOnSelectorAdapter(context, licenseValues);

			return licenseAdapter;
		}

		private IList<SyncReport> _ixtaVelAdapterInformationSetting;
		private string _productIdentifier;
		private Action<string> _purchaseProduct;
		private Action<string, string> _requestFreeAddOn;
		private Action<string> _cancelFreeAddOnSelectorPrompt;
	}
}
