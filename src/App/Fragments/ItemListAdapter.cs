/*
 * Builds list rows for three item kinds: status entries, groups and ranked details. All three
 * share one row layout with a name, a value and an image. CreateRowView reuses the recycled view
 * when its Tag already holds a NameValueImageRowHolder. Otherwise it inflates a new row and stores
 * a holder in its Tag. It then fills the row's fields from whichever kind the item is. Any
 * exception while binding is passed to the app's error reporter, and the view is still returned.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using App.Dialogs.Adapters;
using Dialogs;

namespace App.Fragments
{
	internal class ItemListAdapter : HeaderAwareAdapter
	{
		public ItemListAdapter(Context context, int textViewResourceId, IList<object> items) : base(context, textViewResourceId, items) { }
		/// <summary>
		/// For an item of any other type, convertView is returned unchanged.
		/// </summary>
		protected override View CreateRowView(View convertView, object item)
		{
			var view = convertView;

			try
			{
				if (item is ConnectionTypes.StatusItem statusItem)
				{
					NameValueImageRowHolder viewHolder;
					// A recycled view without this holder in its Tag is not reused; a new row is
					// inflated instead, and its found child views are cached so later binds skip
					// FindViewById.
					if (view == null || !(view.Tag is NameValueImageRowHolder))
					{
						view = ((LayoutInflater)Context.GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.listview_menulayout, null);
						viewHolder = new NameValueImageRowHolder
						{
							NameTextView = view.FindViewById<TextView>(Resource.Id.label), ValueTextView = view.FindViewById<TextView>(Resource.Id.value), ImageView = view.FindViewById<ImageView>(Resource.Id.image)
						};
						view.Tag = viewHolder;
					}
					else
					{
						viewHolder = (NameValueImageRowHolder)view.Tag;
					}

					var name = viewHolder.NameTextView;
					if (name != null)
					{
						// The text size is set on every bind because one recycled row may show any
						// item kind. Status rows use 20 and the other kinds use 16.
						name.TextSize = 20f;
						name.Text = WindowHelper.PrefixForRtl(statusItem.GetTitle());
					}

					var value = viewHolder.ValueTextView;
					if (value != null)
					{
						value.Text = statusItem.GetDescription();
					}

					var imageView = viewHolder.ImageView;

					if (imageView != null)
					{
						// The Default and Exit kinds, and any kind not listed, all get the
						// settings icon.
						var resourceId = statusItem.GetKind() switch
						{
							ConnectionTypes.StatusKind.Default => Resource.Drawable.ic_settings_black_24dp,
							ConnectionTypes.StatusKind.Submenu => Resource.Drawable.ic_menu_black_24dp,
							ConnectionTypes.StatusKind.ValueEdit => Resource.Drawable.fs_gauge,
							ConnectionTypes.StatusKind.Input => Resource.Drawable.ic_input_black_24dp,
							ConnectionTypes.StatusKind.Exit => Resource.Drawable.ic_settings_black_24dp,
							_ => Resource.Drawable.ic_settings_black_24dp,
						};

						imageView.SetImageResource(resourceId);
					}
				}
				else if (item is ConnectionTypes.GroupItem groupItem)
				{
					NameValueImageRowHolder viewHolder;
					if (view == null || !(view.Tag is NameValueImageRowHolder))
					{
						view = ((LayoutInflater)Context.GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.listview_menulayout, null);
						viewHolder = new NameValueImageRowHolder
						{
							NameTextView = view.FindViewById<TextView>(Resource.Id.label), ValueTextView = view.FindViewById<TextView>(Resource.Id.value), ImageView = view.FindViewById<ImageView>(Resource.Id.image)
						};
						view.Tag = viewHolder;
					}
					else
					{
						viewHolder = (NameValueImageRowHolder)view.Tag;
					}

					var name = viewHolder.NameTextView;
					if (name != null)
					{
						var details = groupItem.GetDetails();
						name.Text = details.GetDescription();
						name.TextSize = 16f;
					}

					var value = viewHolder.ValueTextView;
					if (value != null)
					{
						// The value is formatted by ValueFormatter with the flag set to true, and
						// the RTL prefix is added to it. Here the group's description goes in the
						// name field.
						value.Text = WindowHelper.PrefixForRtl(ValueFormatter.FormatValue(groupItem, true));
					}

					var imageView = viewHolder.ImageView;
					imageView?.SetImageResource(Resource.Drawable.fs_blue);
				}
				else if (item is RankedDetailItem detailItem)
				{
					NameValueImageRowHolder viewHolder;
					if (view == null || !(view.Tag is NameValueImageRowHolder))
					{
						view = ((LayoutInflater)Context.GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.listview_menulayout, null);
						viewHolder = new NameValueImageRowHolder
						{
							NameTextView = view.FindViewById<TextView>(Resource.Id.label), ValueTextView = view.FindViewById<TextView>(Resource.Id.value), ImageView = view.FindViewById<ImageView>(Resource.Id.image)
						};
						view.Tag = viewHolder;
					}
					else
					{
						viewHolder = (NameValueImageRowHolder)view.Tag;
					}

					var name = viewHolder.NameTextView;
					if (name != null)
					{
						name.Text = detailItem.Title;
						name.TextSize = 16f;
					}

					var value = viewHolder.ValueTextView;
					if (value != null)
					{
						value.Text = WindowHelper.PrefixForRtl(detailItem.Value);
					}

					var imageView = viewHolder.ImageView;
					// Rank is passed straight to SetImageResource as a drawable resource id.
					imageView?.SetImageResource(detailItem.Rank);
				}
			}
			catch (Exception ex)
			{
				// A row that fails partway through binding is still returned with whatever fields
				// were already set.
				AppBootstrap.ErrorReporter.ReportError(ex);
			}
			return view;
		}
	}
}
