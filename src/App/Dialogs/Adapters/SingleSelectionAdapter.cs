/*
 * Shows a list of strings with an icon on the selected row, and changes the selection when a row
 * is tapped. GenerateView inflates each row once and attaches one view holder to both the row and
 * its clickable inner layout. On each bind it updates the holder's position, label and icon.
 * LayoutClicked reads the position from the tapped layout's holder, stores it as SelectedIndex,
 * redraws and raises SelectionChanged.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using UiComponents;
using Dialogs;

namespace App.Dialogs.Adapters {
	[ComponentName("ssa")]
	internal class SingleSelectionAdapter : ArrayAdapter<string>
	{
		/// <summary>
		/// Subclasses Java.Lang.Object so it can sit in a view Tag; Position is refreshed on every
		/// bind so a recycled row reports its current item.
		/// </summary>
		private class SingleSelectionRowViewHolder : Java.Lang.Object
		{
			internal TextView Label { get; set; }
			internal ImageView Icon { get; set; }
			internal int Position { get; set; }
		}

		private readonly IList<string> ItemsList;

		public SingleSelectionAdapter(Context context, IList<string> items, int selectedItemIndex = 0) : base(context, 2131427581, items)
		{
			ItemsList = items;

			// A starting index outside the list is ignored, leaving SelectedIndex at 0.
			if (selectedItemIndex >= 0 && selectedItemIndex < ItemsList.Count)
			{
				SelectedIndex = selectedItemIndex;
			}
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			View returnView = convertView;

			if ((position >= 0) && (position < ItemsList.Count))
			{
				returnView = GenerateView(convertView, position, ItemsList[position], null);
			}

			return returnView;
		}

		/// <summary>
		/// Returns null for an out-of-range position instead of the recycled view, and can use a
		/// caller-supplied inflater.
		/// </summary>
		public View GetView(int position, View convertView = null, LayoutInflater layoutInflater = null)
		{
			if ((position >= 0) && (position < ItemsList.Count))
			{
				return GenerateView(convertView, position, ItemsList[position], layoutInflater);
			}
			else
			{
				return null;
			}
		}

		private View GenerateView(View convertView, int index, string nameValueRow, LayoutInflater layoutInflater = null)
		{
			View outView = convertView;

			// A recycled view without this holder is inflated afresh; the click handler is
			// attached here, once per newly inflated row.
			if ((outView == null) || !(outView.Tag is SingleSelectionRowViewHolder))
			{
				outView = (layoutInflater ?? (LayoutInflater)Context.GetSystemService(Context.LayoutInflaterService)).Inflate(2131427581, null);

				SingleSelectionRowViewHolder holder = new SingleSelectionRowViewHolder
				{
					Position = index,
					Label = outView.FindViewById<TextView>(2131231331),
					Icon = outView.FindViewById<ImageView>(2131231329)
				};

				outView.Tag = holder;

				LinearLayout rowLayout = outView.FindViewById<LinearLayout>(2131231330);
				rowLayout.Tag = holder;
				rowLayout.Click += LayoutClicked;
			}
			else if (outView.Tag is SingleSelectionRowViewHolder)
			{
				SingleSelectionRowViewHolder holder = outView.Tag as SingleSelectionRowViewHolder;
				holder.Position = index;
			}

			SingleSelectionRowViewHolder viewHolder = outView.Tag as SingleSelectionRowViewHolder;
			viewHolder.Position = index;
			viewHolder.Label.Text = nameValueRow;
			// Invisible rather than Gone keeps the icon's space, so labels stay aligned whether or
			// not a row is selected.
			viewHolder.Icon.Visibility = SelectedIndex == index ? ViewStates.Visible : ViewStates.Invisible;

			return outView;
		}

		private void LayoutClicked(object sender, EventArgs e)
		{
			try
			{
				if (sender is LinearLayout layout)
				{
					if (layout.Tag is SingleSelectionRowViewHolder holder)
					{
						SelectedIndex = holder.Position;
						// The redraw moves the icon to the tapped row before listeners read
						// SelectedItem.
						NotifyDataSetChanged();
						SelectionChanged?.Invoke(this, EventArgs.Empty);
					}
				}
			}
			catch (Exception eventException)
			{
				AppBootstrap.ErrorReporter.Error(eventException);
			}
		}

		internal int SelectedIndex { get; private set; } = 0;

		internal string SelectedItem { get { return ItemsList[SelectedIndex]; } }

		internal event EventHandler SelectionChanged;
	}
}
