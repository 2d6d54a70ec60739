/*
 * Feeds titled item sections to an Android list as one flat row sequence, drawing each item row
 * with its name and either a single-choice marker or a checkbox. DehydrateList flattens the
 * sections, GetItemView reuses or inflates a row and binds it, and the click handlers pass changes
 * through OnSelectionChanged into the shared selection configuration. The useSingleSelector flag
 * given to the base picks which control the rows carry, and CreateItemHolder, BindItem and both
 * click handlers branch on it the same way.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using App.Location;
using UiComponents;
using Logging;
using Dialogs;
using WelmeBex.Mobile.Applications.Adapters;
using WelmeBex.Mobile.Applications.Components;

namespace App.Dialogs.Adapters
{
    [ComponentName("liisa")]
    internal class LoggableItemListAdapter
        : LoggableItemSectionAdapter<ItemSection>
    {
        /// <summary>
        /// Selection state read while binding rows and changed on every click; it is cleared when
        /// disposed with disposing set.
        /// </summary>
        private Protocol.SelectionConfiguration configurationManager;

        public LoggableItemListAdapter(Context context, int resourceId, IList<ItemSection> items,
            Protocol.SelectionConfiguration configurationManager, ISelectionManager selectionManager, bool useSingleSelector)
            : base(context, resourceId, items, selectionManager, useSingleSelector)
        {
            this.configurationManager = configurationManager;
        }

        /// <summary>
        /// Its own cleanup runs at most once, guarded by isDisposed, and any exception is reported
        /// rather than thrown; the finally block still calls base.Dispose either way.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (isDisposed)
                    return;

                if (disposing)
                {
                    configurationManager = null;
                }

                isDisposed = true;
            }
            catch (Exception exception)
            {
                AppBootstrap.ErrorReporter.ReportException(exception);
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        public void UpdateList(IList<ItemSection> updatedList)
        {
            // Replaces the row data by running the new sections through DehydrateList.
            m_Data = DehydrateList(updatedList);
        }

        /// <summary>
        /// Each title is followed by its section's items, so title strings act as header rows. For
        /// section A with items a1 and a2 and section B with b1, the result is "A", a1, a2, "B",
        /// b1: five positions, with headers at 0 and 3. A null title becomes an empty string, so no
        /// header slot is null.
        /// </summary>
        protected override List<object> DehydrateList(IList<ItemSection> data)
        {
            var hydratedList = new List<object>();

            foreach (var eventLogItemSection in data)
            {
                hydratedList.Add(eventLogItemSection.Title ?? string.Empty);
                hydratedList.AddRange(eventLogItemSection.Items);
            }

            return hydratedList;
        }

        protected override View GetItemView(int position, ref View convertView)
        {
            ListItemHolder itemHolder;

            // convertView is reused only when its Tag already holds a ListItemHolder; otherwise a
            // new row is inflated and its holder built.
            if (convertView is null || !(convertView.Tag is ListItemHolder convertViewItemHolder))
            {
                itemHolder = null;
                InflateView(ref convertView, ref itemHolder);
            }
            else
            {
                itemHolder = convertViewItemHolder;
            }

            // Header strings are not ListItem, so their view is returned without binding.
            if (m_Data[position] is ListItem eventItem)
            {
                BindItem(itemHolder, eventItem);
            }

            return convertView;
        }

        private void InflateView(ref View convertView, ref ListItemHolder itemHolder)
        {
            LayoutInflater inflater = (LayoutInflater)Context.GetSystemService(StringTable.TextAt44522Len30());
            convertView = inflater.Inflate(m_ResourceId, null);

            itemHolder = CreateItemHolder(convertView);
            // Keeping the holder in Tag lets GetItemView skip the view lookups on reuse;
            // ListItemHolder derives from Java.Lang.Object because a view's Tag takes a Java
            // object.
            convertView.Tag = itemHolder;
        }

        private void BindItem(ListItemHolder itemHolder, ListItem eventItem)
        {
            itemHolder.DisplayNameTextView.Text = eventItem.GetDisplayName();
            // The holder keeps its item so the row click handler can tell which item was tapped.
            itemHolder.LoggableItem = eventItem;

            var isSelected = configurationManager.IsSelected(eventItem);

            if (isUsingSingleSelector)
            {
                itemHolder.SingleSelectedImageView.Visibility =
                    isSelected ? ViewStates.Visible : ViewStates.Invisible;
            }
            else
            {
                // The checkbox Tag carries a wrapper around the item, so OnSelectedCheckBoxClick
                // can recover the item from the clicked box alone.
                var javaObjectWrapper =
                    new JavaObjectWrapper<ListItem>(eventItem);

                itemHolder.SelectedCheckBox.Tag = javaObjectWrapper;
                itemHolder.SelectedCheckBox.Checked = isSelected;
            }
        }

        private ListItemHolder CreateItemHolder(View convertView)
        {
            ListItemHolder itemHolder = new ListItemHolder();

            itemHolder.MainLayout = convertView.FindViewById<LinearLayout>(Resource.Id.loggable_item_layout);
            // Handlers are attached once, when the row is created; reused rows keep them and only
            // get new data.
            itemHolder.MainLayout.Click += OnMainLayoutClick;

            itemHolder.DisplayNameTextView = convertView.FindViewById<TextView>(Resource.Id.loggable_item_name);

            if (isUsingSingleSelector)
            {
                itemHolder.SingleSelectedImageView =
                    convertView.FindViewById<ImageView>(Resource.Id.loggable_item_single);
            }
            else
            {
                itemHolder.SelectedCheckBox = convertView.FindViewById<CheckBox>(Resource.Id.loggable_item_check);
                itemHolder.SelectedCheckBox.Click += OnSelectedCheckBoxClick;
            }

            return itemHolder;
        }

        /// <summary>
        /// Acts only when the sender is a LinearLayout whose Tag holds a ListItemHolder. In single
        /// mode a tap always shows the marker and selects the item; in multi mode it flips the
        /// row's checkbox and reports the new checked state. Exceptions are reported, not thrown.
        /// </summary>
        private void OnMainLayoutClick(object sender, EventArgs args)
        {
            try
            {
                if (sender is LinearLayout mainLayout)
                {
                    if (mainLayout.Tag is ListItemHolder listItemHolder)
                    {
                        var associatedItem = listItemHolder.LoggableItem;

                        if (isUsingSingleSelector)
                        {
                            var selectedImageView =
                                mainLayout.FindViewById<ImageView>(Resource.Id.loggable_item_single);

                            selectedImageView.Visibility = ViewStates.Visible;
                            OnSelectionChanged(true, associatedItem);
                        }
                        else
                        {
                            var selectedCheckBox =
                                mainLayout.FindViewById<CheckBox>(Resource.Id.loggable_item_check);

                            if (selectedCheckBox != null)
                            {
                                selectedCheckBox.Checked = !selectedCheckBox.Checked;
                                OnSelectionChanged(selectedCheckBox.Checked, associatedItem);
                            }
                        }
                    }
                }
            }
            catch (Exception eventLogMainLayoutClickException)
            {
                AppBootstrap.ErrorReporter.ReportException(eventLogMainLayoutClickException);
            }
        }

        private void OnSelectedCheckBoxClick(object sender, EventArgs args)
        {
            try
            {
                // A CheckBox toggles itself before its click listeners run, so Checked already
                // holds the new state here.
                if (sender is CheckBox eventLogSelectedCheckBox)
                {
                    var javaObjectWrapper =
                        eventLogSelectedCheckBox.Tag as
                            JavaObjectWrapper<ListItem>;

                    ListItem eventItem = null;

                    if (javaObjectWrapper != null)
                        eventItem = javaObjectWrapper.Value;

                    if (eventItem != null)
                        OnSelectionChanged(eventLogSelectedCheckBox.Checked, eventItem);
                }
            }
            catch (Exception eventLogSelectedCheckBoxClickException)
            {
                AppBootstrap.ErrorReporter.ReportException(eventLogSelectedCheckBoxClickException);
            }
        }

        /// <summary>
        /// After the configuration is updated and the selection manager is asked to save on close,
        /// single mode redraws every row so each marker again matches IsSelected; checkboxes
        /// already show their own new state.
        /// </summary>
        private void OnSelectionChanged(bool isSelected, ListItem eventItem)
        {
            if (isSelected)
                configurationManager.Select(eventItem);
            else
                configurationManager.Deselect(eventItem);

            SelectionManager.SaveConfigurationOnClose();

            if (isUsingSingleSelector)
                NotifyDataSetChanged();
        }

        protected class ListItemHolder : Java.Lang.Object
        {
            public LinearLayout MainLayout { get; set; }
            public TextView DisplayNameTextView { get; set; }
            public CheckBox SelectedCheckBox { get; set; }
            public ImageView SingleSelectedImageView { get; set; }
            public ListItem LoggableItem { get; set; }
        }
    }
}
