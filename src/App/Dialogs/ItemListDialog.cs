/*
 * Shows a titled list of DetailItem rows and reports the tapped row's index through a callback.
 * ItemClicked checks the index against the item list before calling out. Its finally block
 * dismisses and disposes the dialog even when the callback throws.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using App.Dialogs.Adapters;
using Dialogs;

namespace App.Dialogs
{
	internal class ItemListDialog
	{
		private readonly string _title;
		private readonly List<DetailItem> _items;
		private readonly Action<int> _itemSelected;

		public ItemListDialog(string title, List<DetailItem> items, Action<int> itemSelected)
		{
			_title = title;
			_items = items;
			_itemSelected = itemSelected;
		}

		internal void ShowDialog(Context context)
		{
			AlertDialog.Builder builder = new AlertDialog.Builder(context);
			builder.SetTitle(_title);
			DetailAdapter itemAdapter = new DetailAdapter(context, Resource.Layout.listitem_detail, _items, false);
			builder.SetAdapter(itemAdapter, new EventHandler<DialogClickEventArgs>(ItemClicked));
			AlertDialog newDialog = builder.Show();
			// Tapping outside does not close the list, but the back button still can.
			newDialog.SetCanceledOnTouchOutside(false);
			newDialog.Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);
		}

		private void ItemClicked(object sender, DialogClickEventArgs args)
		{
			try
			{
				AlertDialog dialogBox = (AlertDialog)sender;
				try
				{
					int selectedIndex = args.Which;
					// An out-of-range index skips the callback but still closes the dialog; a null
					// callback is also skipped.
					if (selectedIndex >= 0 && selectedIndex < _items.Count)
					{
						_itemSelected?.Invoke(selectedIndex);
					}
				}
				finally
				{
					dialogBox.Dismiss();
					dialogBox.Dispose();
				}
			}
			catch (Exception eventException)
			{
				AppBootstrap.ErrorReporter.Error(eventException, StringTable.ReadText4756Len66());
			}
		}
	}
}
