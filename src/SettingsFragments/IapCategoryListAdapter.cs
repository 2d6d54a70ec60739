/*
 * Builds the rows of a ListView of store categories. Each ProductGroup is preceded by an
 * empty-string spacer, and the list ends with one more spacer and a restore row. GetView picks the
 * row kind from the runtime type of each entry: strings become spacers, the RestoreState marker
 * becomes the restore row, and anything else goes to GetCategoryView. Each row kind inflates its
 * own layout and keeps its child views in a holder stored in the view's Tag. A recycled view is
 * reused only when its Tag is the matching holder type. Tapping a category hands it over through a
 * static property and starts another activity, while tapping restore asks the billing index to
 * reconnect and then disables the row.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using WelmeBex.Resources.General;
using AddOnStore;
using App;
using Dialogs;

namespace SettingsFragments
{
    [UiComponents.ComponentName("iaca")]
    class IapCategoryListAdapter : ArrayAdapter<ProductGroup>
    {
		/// <summary>
		/// Flattened row list mixing string spacers, ProductGroup entries and a trailing
		/// RestoreState; Count and GetView index into this list, not into the array handed to the
		/// base adapter.
		/// </summary>
		readonly List<object>	items;
		readonly int			itemLayoutResource;

		/// <summary>
		/// For n categories this is 2n + 2: three categories give eight rows, with spacer and
		/// category three times, then spacer and restore.
		/// </summary>
		public override int		Count => this.items.Count;

		internal			IapCategoryListAdapter(Context context, int resource, IList<ProductGroup> categories) : base(context, resource, categories)
		{
			this.items = BuildItems(categories);
			this.itemLayoutResource = resource;
		}


		/// <summary>
		/// Spacers are empty strings, so their rows show no text. An empty category list still
		/// yields two rows, a spacer and the restore row. Creating the RestoreState here resets the
		/// shared IsEnabled flag to true whenever an adapter is built.
		/// </summary>
		List<object> BuildItems(IList<ProductGroup> categories)
        {
			List<object>	list = new List<object>();
			foreach (var category in categories)
            {
				list.Add(string.Empty);
				list.Add(category);
			}

			list.Add(string.Empty);
			list.Add(new RestoreState());
			return list;
        }


		/// <summary>
		/// If any step throws, the exception is reported and the original convertView is returned,
		/// which may be null.
		/// </summary>
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			var	view = convertView;

			try
			{
				var item = this.items[position];

				if (item is String)
				{
					var	text = this.items[position] as String;
					IAPCategorySpacerHolder holder = null;

					if (convertView == null)
					{
						CreateSpacerView(ref convertView, ref holder);
					}
					else
					{
						// A recycled view can come from another row kind; a Tag that is not a
						// spacer holder forces a fresh inflate rather than binding into the wrong
						// layout.
						holder = convertView.Tag as IAPCategorySpacerHolder;
						if (holder == null)
						{
							CreateSpacerView(ref convertView, ref holder);
						}
					}

					BindSpacer(holder, text);
					return convertView;
				}

				if (this.items[position] is RestoreState)
				{
					RestoreItemHolder  holder = null;

					if (convertView == null)
					{
						CreateRestoreView(ref convertView, ref holder);
					}
					else
					{
						holder = convertView.Tag as RestoreItemHolder;
						if (holder == null)
						{
							CreateRestoreView(ref convertView, ref holder);
						}
					}
					holder.Label.Text = Strings.RestoreText;
					// IsEnabled is static, so all restore rows share one state; a disabled row
					// stops taking clicks and draws its label gray.
					holder.Root.Clickable = RestoreState.IsEnabled;
					Color	color = RestoreState.IsEnabled ? Color.White : Color.Gray;
					holder.Label.SetTextColor(color);
					return convertView;
				}

				return GetCategoryView(position, ref convertView);
            }
            catch (System.Exception item)
            {
				AppBootstrap.ErrorReporter.Report(item);
            }

			return view;
		}


		void CreateSpacerView(ref View view, ref IAPCategorySpacerHolder holder)
        {
			var	inflater = (LayoutInflater)Context.GetSystemService(StringTable.TextAt44522Len30());

			view = inflater.Inflate(Resource.Layout.iap_category_spacer, null);
			holder = CreateSpacerHolder(view);
			view.Tag = holder;
        }


		void BindSpacer(IAPCategorySpacerHolder holder, String key)
        {
			holder.Root.Text = key;
        }


		IAPCategorySpacerHolder CreateSpacerHolder(View convertView)
		{
			return new IAPCategorySpacerHolder()
			{
				Root = convertView.FindViewById<TextView>(Resource.Id.iap_category_spacer_text)
			};
		}


		View GetCategoryView(int position, ref View convertView)
		{
			var category = this.items[position] as ProductGroup;
			ListItemHolder holder = null;

			if (convertView == null)
			{
				CreateCategoryView(ref convertView, ref holder);
			}
			else
			{
				holder = convertView.Tag as ListItemHolder;
				if (holder == null)
				{
					CreateCategoryView(ref convertView, ref holder);
				}
			}

			BindCategory(holder, category);
			return convertView;
		}


		void CreateCategoryView(ref View view, ref ListItemHolder holder)
        {
			var	inflater = (LayoutInflater)Context.GetSystemService(StringTable.TextAt44522Len30());

			// Category rows use the layout resource passed to the constructor, while spacer and
			// restore rows use fixed layouts.
			view = inflater.Inflate(itemLayoutResource, null);
			holder = CreateCategoryHolder(view);
			view.Tag = holder;
		}


		void BindCategory(ListItemHolder holder, ProductGroup category)
		{
			holder.NameText.Text = category.Name;
			holder.Category = category;
			UpdateVehicleCount(holder, category);
		}


		void UpdateVehicleCount(ListItemHolder holder, ProductGroup category)
        {
			var	count = category.SupportedVehicleCount;
			// A count of exactly 1 picks the singular text; any other count goes into the format
			// string, e.g. 4 yields the plural text with 4.
			holder.CountText.Text = count == 1 ? Strings.YouHaveOneVehicleSupportedByTheseAddOnsText : string.Format(Strings.YouHaveMultipleVehiclesSupportedByTheseAddOnsFormatString, count);
			// Zero or negative counts hide the text with Invisible, so the row keeps its height
			// and spacing.
			holder.CountText.Visibility = count <= 0 ? ViewStates.Invisible : ViewStates.Visible;
		}


		ListItemHolder CreateCategoryHolder(View convertView)
		{
			var	holder = new ListItemHolder
			{
				Root = convertView.FindViewById<LinearLayout>(Resource.Id.iap_category_row)
			};
			// The handler is attached only when a holder is created, so rebinding a recycled row
			// adds no extra handlers. The handler finds the category through the clicked view's
			// Tag, set in CreateCategoryView.
			holder.Root.Click += OnCategoryClick;
			holder.NameText = convertView.FindViewById<TextView>(Resource.Id.iap_category_name);
			holder.CountText = convertView.FindViewById<TextView>(Resource.Id.iap_category_count);
			return holder;
		}


		void CreateRestoreView(ref View view, ref RestoreItemHolder holder)
        {
			var	inflater = (LayoutInflater)Context.GetSystemService(StringTable.TextAt44522Len30());

			view = inflater.Inflate(Resource.Layout.iap_restore_item, null);
			holder = CreateRestoreHolder(view);
			view.Tag = holder;
		}


		RestoreItemHolder CreateRestoreHolder(View convertView)
		{
			var	holder = new RestoreItemHolder
			{
				Label = convertView.FindViewById<TextView>(Resource.Id.iap_restore_text),
				Root = convertView.FindViewById<LinearLayout>(Resource.Id.iap_restore_row)
			};
			// This is overwritten on every bind in GetView from RestoreState.IsEnabled.
			holder.Root.Clickable = true;
			holder.Root.Click += OnRestoreClick;
			return holder;
		}


		void OnCategoryClick(object sender, EventArgs e)
		{
			try
			{
				var	viewGroup = sender as ViewGroup;
				if (viewGroup != null)
				{
					var	tag = viewGroup.Tag as ListItemHolder;
					if (tag != null)
					{
						// The intent carries no extras, so the chosen category reaches the started
						// activity only through this static property, which must be set before
						// StartActivity.
						WelmeBex.Mobile.Applications.Settings.IAPListViewActivity.SelectedCategory = tag.Category;
						var	intent = new Intent(this.Context, typeof(WelmeBex.Mobile.Applications.Settings.IAPListViewActivity));
						this.Context.StartActivity(intent);
					}
				}
			}
			catch (System.Exception item)
			{
				AppBootstrap.ErrorReporter.Report(item);
			}
		}


		internal void SetRestoreEnabled(bool isEnabled)
		{
			// Sets the shared flag, then asks the list to redraw so the restore row picks up the
			// new color and clickability.
			RestoreState.IsEnabled = isEnabled;
			this.NotifyDataSetChanged();
		}


		void OnRestoreClick(object sender, EventArgs e)
		{
			try
			{
				// Reconnect runs only while enabled, yet the row is disabled after every tap, so
				// further taps do nothing until SetRestoreEnabled(true) is called.
				if (RestoreState.IsEnabled)
				{
					AppBootstrap.Index.ReconnectBilling();
				}

				SetRestoreEnabled(false);
			}
			catch (System.Exception item)
			{
				AppBootstrap.ErrorReporter.Report(item);
			}
		}


		protected class IAPCategorySpacerHolder : Java.Lang.Object
		{
			TextView root;
			internal TextView Root
			{
				get { return this.root; }
				set { this.root = value; }
			}
		}


		protected class ListItemHolder : Java.Lang.Object
		{
			internal LinearLayout		Root { get; set; }
			internal TextView			NameText { get; set; }
			internal TextView			CountText { get; set; }
			internal ProductGroup	Category { get; set; }
		}


		protected class RestoreItemHolder : Java.Lang.Object
		{
			internal LinearLayout	Root { get; set; }
			internal TextView		Label { get; set; }
		}


		protected class HelpItemHolder : Java.Lang.Object
		{
			internal LinearLayout	Root { get; set; }
			internal TextView		Label { get; set; }
		}


		/// <summary>
		/// Marker type for the restore row; its only state is the static IsEnabled, shared by every
		/// instance and every adapter.
		/// </summary>
		protected class RestoreState
		{
			public static bool	IsEnabled { get; set; }


			/// <summary>
			/// Constructing a marker turns restore back on for all restore rows at once.
			/// </summary>
			public				RestoreState()
			{
				IsEnabled = true;
			}
		}
	}
}
