/*
 * Shows list entries as message rows, filling each row's text view with the entry's display text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace App.Views
{
	internal partial class ItemListFragment
		: WelmeBex.Mobile.Applications.BaseListFragment
	{
		private class ItemArrayAdapter
			: Android.Widget.ArrayAdapter<WelmeBex.Services.ListEntry>
		{
			private IList<WelmeBex.Services.ListEntry> items;

			internal ItemArrayAdapter(Android.Content.Context context, int textViewResourceId, IList<WelmeBex.Services.ListEntry> objects)
				: base(context, textViewResourceId, objects)
			{
				items = objects;
			}

			/// <summary>
			/// Positions outside the list return convertView as given, which may be null. Otherwise
			/// a missing view is inflated from listitem_message, and the text is set only when both
			/// the entry and its text view exist.
			/// </summary>
			public override Android.Views.View GetView(int position, Android.Views.View convertView, Android.Views.ViewGroup parent)
			{
				View view = convertView;

				if (position >= 0 && position < items.Count)
				{
					if (view is null)
						view = ((Android.Views.LayoutInflater)this.Context.GetSystemService(StringTable.TextAt44522Len30())).Inflate(Resource.Layout.listitem_message, null);

					var entry = items[position];

					if (entry != null)
					{
						TextView textView = view.FindViewById<TextView>(Resource.Id.message_text);
						if (textView != null)
							textView.Text = entry.GetDisplayText();
					}
				}

				return view;
			}
		}
	}
}
