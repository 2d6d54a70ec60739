/*
 * Shows the products of one ProductGroup in a ListView, each row carrying the product name and one
 * state-dependent look: download progress, failed download, download button, complete button,
 * purchased icon, or price. GetView sends string entries to header rows and everything else to
 * product rows, reusing a recycled view only when its Tag holds the matching holder type.
 * UpdateItemState chooses the look from the product's downloads, its flags and queries on
 * AppBootstrap.Index. It stores the product with a ButtonState in the action button's Tag.
 * OnActionButtonClick reads that Tag back to request a download, stop one, or run the two
 * constructor callbacks. Tapping the row itself hands the product to a details activity through a
 * static property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
    [UiComponents.ComponentName("iapa")]
    class IapProductListAdapter : ArrayAdapter<ProductViewModel>
    {
		/// <summary>
		/// Holds ProductViewModel entries, plus any String entries, which render as header rows. GetView
		/// tells the two apart by type.
		/// </summary>
		readonly List<object>	items;
		/// <summary>
		/// Layout used for product rows; header rows inflate a fixed layout instead.
		/// </summary>
		readonly int			itemLayoutResource;
		/// <summary>
		/// Run in order, first then second, when a button bound in the Complete state is tapped.
		/// </summary>
		readonly Action			firstCompletedAction;
		readonly Action			secondCompletedAction;

		public override int		Count => this.items.Count;

		/// <summary>
		/// UpdateItemState assigns Downloading, Pending and Complete; on click Ready and Pending
		/// share the download-request branch.
		/// </summary>
		internal enum	ButtonState
		{
			Ready,
			Downloading,
			Pending,
			Complete,
		}

		internal			IapProductListAdapter(Context context, int resource, ProductGroup category, Action firstCompleted, Action secondCompleted) : base(context, resource, category.Products)
		{
			this.items = BuildItems(category);
			this.itemLayoutResource = resource;
			this.firstCompletedAction = firstCompleted;
			this.secondCompletedAction = secondCompleted;
		}


		/// <summary>
		/// One row per product, in the order of category.Products; no header strings are added
		/// here.
		/// </summary>
		List<object> BuildItems(ProductGroup category)
        {
			var	list = new List<object>();
			list.AddRange(category.Products);
			return list;
        }


		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			// Kept so the catch path can return the original recycled view, which may be null.
			var	view = convertView;

			try
			{
				var item = this.items[position];

				if (item is String)
				{
					var	title = this.items[position] as String;
					ListHeaderHolder holder = null;

					if (convertView == null)
					{
						CreateHeaderView(ref convertView, ref holder);
					}
					else
					{
						holder = convertView.Tag as ListHeaderHolder;
						if (holder == null)
						{
							CreateHeaderView(ref convertView, ref holder);
						}
					}

					BindHeader(holder, title);
					return convertView;
				}

				return GetItemView(position, ref convertView);
			}
			catch (System.Exception item)
            {
				AppBootstrap.ErrorReporter.Report(item);
            }

			return view;
		}


		void CreateHeaderView(ref View view, ref ListHeaderHolder holder)
        {
			var	inflater = (LayoutInflater)Context.GetSystemService(StringTable.TextAt44522Len30());

			view = inflater.Inflate(Resource.Layout.iap_product_header, null);
			holder = CreateHeaderHolder(view);
			view.Tag = holder;
        }


		void BindHeader(ListHeaderHolder holder, String key)
        {
			holder.Title.Text = key;
        }


		ListHeaderHolder CreateHeaderHolder(View convertView)
		{
			return new ListHeaderHolder()
			{
				Title = convertView.FindViewById<TextView>(Resource.Id.iap_product_header_text)
			};
		}


		View GetItemView(int position, ref View convertView)
		{
			var item = this.items[position] as ProductViewModel;
			ListItemHolder holder = null;

			if (convertView == null)
			{
				CreateItemView(ref convertView, ref holder);
			}
			else
			{
				holder = convertView.Tag as ListItemHolder;
				if (holder == null)
				{
					CreateItemView(ref convertView, ref holder);
				}
			}

			BindItem(holder, item);
			return convertView;
		}


		void CreateItemView(ref View view, ref ListItemHolder holder)
        {
			var	inflater = (LayoutInflater)Context.GetSystemService(StringTable.TextAt44522Len30());

			view = inflater.Inflate(itemLayoutResource, null);
			holder = CreateItemHolder(view);
			view.Tag = holder;
		}


		void BindItem(ListItemHolder holder, ProductViewModel item)
		{
			holder.NameText.Text = item.Item.DisplayName;
			holder.Item = item;
			UpdateItemState(holder, item);
		}


		/// <summary>
		/// Checks run top to bottom and the first match wins. A product with one Downloading and
		/// one Failed download shows progress, not failure. A product that is both consumable and
		/// active shows the download button, because the restorable-or-active check comes first.
		/// </summary>
		void UpdateItemState(ListItemHolder holder, ProductViewModel item)
        {
			if (item.Downloads != null)
			{
				// A Queued download counts as in progress, so it also gets the stop button and
				// progress bar.
				if (item.Downloads.Any(download => download.State == OperationState.Downloading || download.State == OperationState.Queued))
				{
					ShowDownloading(holder, item);
					return;
				}
			}

			if (item.Downloads != null && item.Downloads.Any())
			{
				// All() is true for an empty collection, so an empty Downloads is excluded above
				// and falls through to the store states.
				if (item.Downloads.All(download => download.State == OperationState.Failed))
				{
					ShowDownloadFailed(holder, item);
					return;
				}
			}

			// Restorable or active products offer a download before the consumable flag is even
			// looked at.
			if (item.Item.IsRestorable || item.Item.IsActive)
			{
				ShowDownloadAvailable(holder, item);
				return;
			}

			if (item.Item.IsConsumable)
			{
				ShowStopButton(holder, item);
				return;
			}

			if (item.Item.NeedsAttention)
			{
				ShowPurchased(holder, item);
				return;
			}

			// The index is queried only after every local flag failed to match.
			if (AppBootstrap.Index.CanDownload(item.Item))
			{
				ShowDownloadAvailable(holder, item);
				return;
			}

			if (AppBootstrap.Index.NeedsUpdate(item.Item))
			{
				ShowDownloadAvailable(holder, item);
				return;
			}

			// Restorable per the index shows the purchased icon rather than a button.
			if (AppBootstrap.Index.CanRestore(item.Item))
			{
				ShowPurchased(holder, item);
				return;
			}

			// Price is the fallback when no earlier state matched.
			ShowPrice(holder, item);
		}


		void ShowDownloading(ListItemHolder holder, ProductViewModel item)
		{
			holder.StatusIcon.Visibility = ViewStates.Gone;
			holder.ActionButton.Visibility = ViewStates.Visible;
			holder.ActionButton.SetImageResource(Resource.Drawable.iap_stop);
			holder.StatusText.Visibility = ViewStates.Gone;
			holder.DownloadProgress.Visibility = ViewStates.Visible;
			// Adding 0.5 then truncating rounds to the nearest integer for non-negative values:
			// 42.6 gives 43, 42.4 gives 42.
			holder.DownloadProgress.Progress = (int)((item.Progress) + 0.5f);
			var	buttonWidth = holder.ActionButton.PaddingLeft + holder.ActionButton.Width + holder.ActionButton.PaddingRight;
			// The bar fills the row minus the button and the name's left offset. E.g. root 720,
			// button 96 wide with 12 padding on each side (120), name at 16 gives 584. These
			// widths come from the last layout pass.
			var	progressWidth = holder.Root.Width - buttonWidth - holder.NameText.Left;
			holder.DownloadProgress.LayoutParameters.Width = progressWidth;
			holder.ProgressText.Visibility = ViewStates.Visible;
			holder.ProgressText.Text = item.FormattedDownloadStatusString;
			// White text marks an active download; ShowDownloadFailed uses red for the same field.
			holder.ProgressText.SetTextColor(Color.White);
			holder.CountText.Visibility = ViewStates.Invisible;
			var	productAndButtonStateHolder = new ProductAndButtonStateHolder(item.Item, ButtonState.Downloading);
			holder.ActionButton.Tag = productAndButtonStateHolder;
		}


		void ShowDownloadFailed(ListItemHolder holder, ProductViewModel item)
		{
			holder.StatusIcon.Visibility = ViewStates.Gone;
			holder.ActionButton.Visibility = ViewStates.Visible;
			holder.ActionButton.SetImageResource(Resource.Drawable.iap_retry);
			holder.StatusText.Visibility = ViewStates.Gone;
			holder.DownloadProgress.Visibility = ViewStates.Visible;
			holder.ProgressText.Visibility = ViewStates.Visible;
			holder.ProgressText.Text = item.FormattedDownloadStatusString;
			var	buttonWidth = holder.ActionButton.PaddingLeft + holder.ActionButton.Width + holder.ActionButton.PaddingRight;
			var	progressWidth = holder.Root.Width - buttonWidth - holder.NameText.Left;
			holder.DownloadProgress.LayoutParameters.Width = progressWidth;
			holder.DownloadProgress.Progress = (int)((item.Progress) + 0.5f);
			holder.ProgressText.SetTextColor(Color.Red);
			holder.CountText.Visibility = ViewStates.Invisible;
			// Failed rows store Pending, so tapping the retry icon sends a new download request.
			var	productAndButtonStateHolder = new ProductAndButtonStateHolder(item.Item, ButtonState.Pending);
			holder.ActionButton.Tag = productAndButtonStateHolder;
		}


		void ShowDownloadAvailable(ListItemHolder holder, ProductViewModel item)
		{
			holder.StatusIcon.Visibility = ViewStates.Gone;
			holder.ActionButton.Visibility = ViewStates.Visible;
			holder.ActionButton.SetImageResource(Resource.Drawable.iap_download);
			holder.StatusText.Visibility = ViewStates.Gone;
			holder.DownloadProgress.Visibility = ViewStates.Gone;
			holder.ProgressText.Visibility = ViewStates.Invisible;
			holder.CountText.Visibility = ViewStates.Invisible;
			var	productAndButtonStateHolder = new ProductAndButtonStateHolder(item.Item, ButtonState.Pending);
			holder.ActionButton.Tag = productAndButtonStateHolder;
		}


		void ShowStopButton(ListItemHolder holder, ProductViewModel item)
		{
			holder.StatusIcon.Visibility = ViewStates.Gone;
			holder.ActionButton.Visibility = ViewStates.Visible;
			holder.ActionButton.SetImageResource(Resource.Drawable.iap_complete);
			holder.StatusText.Visibility = ViewStates.Gone;
			holder.DownloadProgress.Visibility = ViewStates.Gone;
			holder.ProgressText.Visibility = ViewStates.Invisible;
			holder.CountText.Visibility = ViewStates.Invisible;
			// Consumable rows store Complete, so a tap runs the two callbacks instead of calling
			// the index.
			var	productAndButtonStateHolder = new ProductAndButtonStateHolder(item.Item, ButtonState.Complete);
			holder.ActionButton.Tag = productAndButtonStateHolder;
		}


		void ShowPurchased(ListItemHolder holder, ProductViewModel item)
		{
			holder.StatusIcon.Visibility = ViewStates.Visible;
			holder.ActionButton.Visibility = ViewStates.Gone;
			holder.DownloadProgress.Visibility = ViewStates.Gone;
			holder.ProgressText.Visibility = ViewStates.Invisible;
			holder.StatusText.Visibility = ViewStates.Gone;
			holder.CountText.Visibility = ViewStates.Invisible;
			// Clearing the Tag makes OnActionButtonClick ignore this row, and the button is hidden
			// as well.
			holder.ActionButton.Tag = null;
		}


		void ShowPrice(ListItemHolder holder, ProductViewModel item)
		{
			holder.ActionButton.Visibility = ViewStates.Gone;
			holder.StatusIcon.Visibility = ViewStates.Gone;
			// The price text is set even when prices are hidden; Invisible keeps its space in the
			// row.
			holder.StatusText.Text = item.Item.LocalizedPrice;
			holder.StatusText.Visibility = !AppBootstrap.Index.ArePricesHidden ? ViewStates.Visible : ViewStates.Invisible;
			var	vehicles = item.SupportedVehicles;
			if (vehicles != null)
			{
				// Same singular and plural choice as the category list: exactly one vehicle gets
				// the singular text, any other count fills the format string.
				holder.CountText.Text = vehicles.Count == 1 ? Strings.YouHaveOneVehicleSupportedByTheseAddOnsText : string.Format(Strings.YouHaveMultipleVehiclesSupportedByTheseAddOnsFormatString, vehicles.Count);
				holder.CountText.Visibility = vehicles.Count > 0 ? ViewStates.Visible : ViewStates.Invisible;
			}
			else
			{
				// With no vehicle list the count stays blank but keeps its space.
				holder.CountText.Visibility = ViewStates.Invisible;
			}
			holder.DownloadProgress.Visibility = ViewStates.Gone;
			holder.ProgressText.Visibility = ViewStates.Invisible;
			holder.ActionButton.Tag = null;
		}


		ListItemHolder CreateItemHolder(View convertView)
		{
			ListItemHolder holder = new IapProductListAdapter.ListItemHolder
			{
				Root = convertView.FindViewById<LinearLayout>(Resource.Id.iap_product_row)
			};
			// Handlers are attached only when the holder is created, so a recycled row keeps one
			// row handler and one button handler.
			holder.Root.Click += OnItemClick;
			holder.NameText = convertView.FindViewById<TextView>(Resource.Id.iap_product_name);
			holder.StatusText = convertView.FindViewById<TextView>(Resource.Id.iap_product_status);
			holder.CountText = convertView.FindViewById<TextView>(Resource.Id.iap_product_count);
			holder.StatusIcon = convertView.FindViewById<ImageView>(Resource.Id.iap_product_icon);
			holder.ActionButton = convertView.FindViewById<ImageButton>(Resource.Id.iap_product_action);
			holder.ActionButton.Click += OnActionButtonClick;
			holder.DownloadProgress = convertView.FindViewById<ProgressBar>(Resource.Id.iap_product_progress);
			holder.ProgressText = convertView.FindViewById<TextView>(Resource.Id.iap_product_progress_text);
			return holder;
		}


		void OnItemClick(object sender, EventArgs e)
		{
			try
			{
				var	viewGroup = sender as ViewGroup;
				if (viewGroup != null)
				{
					var	tag = viewGroup.Tag as ListItemHolder;
					if (tag != null)
					{
						// The intent has no extras; the details activity receives the product only
						// through this static property, set before StartActivity.
						WelmeBex.Mobile.Applications.Settings.IAPProductDetailsActivity.SelectedItem = tag.Item;
						var	intent = new Intent(this.Context, typeof(WelmeBex.Mobile.Applications.Settings.IAPProductDetailsActivity));
						this.Context.StartActivity(intent);
					}
				}
			}
			catch (System.Exception item)
			{
				AppBootstrap.ErrorReporter.Report(item);
			}
		}


		void OnActionButtonClick(object sender, EventArgs e)
		{
			try
			{
				var	button = sender as ImageButton;
				if (button != null)
				{
					var	tag = button.Tag as ProductAndButtonStateHolder;
					if (tag != null)
					{
						// The state is the one stored at the last bind, not a fresh reading of the
						// download status.
						switch (tag.State)
						{
							case ButtonState.Ready:
							case ButtonState.Pending:
								AppBootstrap.Index.HandleDownloadRequest(tag.Product.ProductId);
								break;

							case ButtonState.Downloading:
								AppBootstrap.Index.StopDownload(tag.Product.ProductId);
								break;

							case ButtonState.Complete:
								this.firstCompletedAction();
								this.secondCompletedAction();
								break;
						}
					}
				}
			}
			catch (System.Exception item)
			{
				AppBootstrap.ErrorReporter.Report(item);
			}
		}


		/// <summary>
		/// Pairs a product with the state chosen when the row was bound; stored in the action
		/// button's Tag and read back on click.
		/// </summary>
		protected class ProductAndButtonStateHolder : Java.Lang.Object
		{
			internal	ProductItem Product { get; set; }
			internal	ButtonState State { get; set; }


			internal				ProductAndButtonStateHolder(ProductItem product, ButtonState state)
			{
				Product = product;
				State = state;
			}
		}


		protected class ListHeaderHolder : Java.Lang.Object
		{
			TextView title;

			internal TextView Title
			{
				get { return this.title; }
				set { this.title = value; }
			}
		}


		protected class ListItemHolder : Java.Lang.Object
		{
			internal LinearLayout	Root { get; set; }
			internal TextView		NameText { get; set; }
			internal TextView		StatusText { get; set; }
			internal TextView		CountText { get; set; }
			internal ImageView		StatusIcon { get; set; }
			internal ImageButton	ActionButton { get; set; }
			internal ProgressBar	DownloadProgress { get; set; }
			internal TextView		ProgressText { get; set; }
			/// <summary>
			/// Kept so the row click can pass the bound product to the details activity.
			/// </summary>
			internal ProductViewModel		Item { get; set; }
		}
	}
}
