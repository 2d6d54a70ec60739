namespace App.Views
{
    using System;
    using Android.App;
    using Android.Content;
    using Android.OS;
    using Android.Runtime;
    using Android.Util;
    using Android.Views;
    using Android.Widget;
    using AndroidX.Core.Content;
    using App.Location;
    using global::Dialogs;
    using General = global::WelmeBex.Resources.General;

    /// <summary>
    /// MY PIDs configuration item view.
    /// </summary>
    [global::UiComponents.ComponentName("giv")]
    internal partial class FrameSelectorRow : LinearLayout, Protocol.SelectionConfiguration
    {
        /// <summary>
        /// Java wrapper constructor. Do not use for normal application code.
        /// </summary>
        protected FrameSelectorRow(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            // This path has no activity, so ShowAvailability and OnSelectorClick would have no
            // context to use from this instance.
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FrameSelectorRow"/> class.
        /// </summary>
        /// <param name="activity">Activity.</param>
        /// <param name="attrs">Attributes.</param>
        public FrameSelectorRow(Activity activity, IAttributeSet attrs) : base(activity, attrs)
        {
            this.activity = activity;
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FrameSelectorRow"/> class.
        /// </summary>
        /// <param name="activity">Activity.</param>
        /// <param name="attrs">Attributes.</param>
        /// <param name="defStyle">Def style.</param>
        public FrameSelectorRow(Activity activity, IAttributeSet attrs, int defStyle) : base(activity, attrs, defStyle)
        {
            this.activity = activity;
            Initialize();
        }

        /// <summary>
        /// Gets or sets the PID configuration.
        /// </summary>
        /// <value>The PID configuration.</value>
        internal Logging.ListItem SelectedItem
        {
            get
            {
                return selectedItem;
            }
            private set
            {
                selectedItem = value;
                // A null item keeps the previous name text and availability colouring on screen.
                if (selectedItem != null)
                {
                    nameText.Text = selectedItem.GetName();
                    // The status icon and name colour reflect whether a matching PID is known for
                    // the item.
                    ShowAvailability(PidSectionBuilder.HasMatchingPid(selectedItem));
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="FrameSelectorRow"/> is checked.
        /// </summary>
        /// <value><c>true</c> if checked; otherwise, <c>false</c>.</value>
        internal bool IsMainChecked
        {
            get
            {
                return mainCheckBox.Checked;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the secondary check box of this <see cref="FrameSelectorRow"/> is checked.
        /// </summary>
        /// <value><c>true</c> if checked; otherwise, <c>false</c>.</value>
        internal bool IsSecondaryChecked
        {
            get
            {
                return secondaryCheckBox.Checked;
            }
        }

        /// <summary>
        /// Gets the color of the line.
        /// </summary>
        /// <value>The color of the line.</value>
        internal System.Drawing.Color RowColor
        {
            get
            {
                return colorPicker.SelectedColor;
            }
        }

        private void Initialize()
        {
            ((LayoutInflater)Context.GetSystemService(StringTable.TextAt44522Len30())).Inflate(Resource.Layout.listitem_graph_item, this);
            mainCheckBox = FindViewById<CheckBox>(2131230826);
            secondaryCheckBox = FindViewById<CheckBox>(2131230831);
            colorPicker = FindViewById<WelmeBex.Mobile.Applications.Gauges.Designer.ColorPickerRow>(2131230825);
            selectorLayout = FindViewById<LinearLayout>(2131230828);
            selectorLayout.Click += OnSelectorClick;
            nameText = FindViewById<TextView>(2131230829);
            statusImage = FindViewById<ImageView>(2131230827);
        }

        /// <summary>
        /// Initializes this item.
        /// </summary>
        /// <param name="availablePID">Available PID.</param>
        /// <param name="checkBoxesVisible">If set to <c>true</c> shows check boxes.</param>
        /// <param name="itemIdx">Item index.</param>
        internal void BindItem(Graphs.GraphItemConfiguration availablePID, bool checkBoxesVisible, int itemIdx)
        {
            // Item numbers are shown one-based, so itemIdx 0 is labelled as item 1.
            FindViewById<TextView>(2131230830).Text = string.Format(General.Strings.GraphItemFormatString, itemIdx + 1);
            if (checkBoxesVisible)
            {
                mainCheckBox.Visibility = ViewStates.Visible;
                mainCheckBox.Checked = availablePID != null && availablePID.IsEnabled();
            }
            else
            {
                mainCheckBox.Visibility = ViewStates.Gone;
                // With the check boxes hidden the row always counts as enabled, so IsMainChecked
                // is true for every item.
                mainCheckBox.Checked = true;
            }
            secondaryCheckBox.Checked = availablePID != null && availablePID.IsSecondaryEnabled();
            colorPicker.SetLabel(General.Strings.ColorText);
            if (availablePID != null)
                colorPicker.SelectedColor = availablePID.GetColor();
            // GetItem is called even when availablePID is null, unlike the checks above, so
            // callers must pass a non-null configuration.
            SelectedItem = availablePID.GetItem();
        }

        private void ShowAvailability(bool available)
        {
            if (available)
            {
                statusImage.SetImageResource(2131165363);
                nameText.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(activity, 2131034888)));
            }
            else
            {
                statusImage.SetImageResource(2131165362);
                nameText.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(activity, 2131034310)));
            }
        }

        private void OnSelectorClick(object sender, EventArgs e)
        {
            try
            {
                Intent i = new Intent(activity, typeof(WelmeBex.Mobile.Applications.LoggableItemSelectionActivity));
                Bundle bundle = new Bundle();
                bundle.PutInt(WelmeBex.Mobile.Applications.LoggableItemSelectionActivity.SelectionTypeKey, 2);
                // Single-item mode: picking an item in the selection screen replaces this row's
                // one item rather than adding to a list.
                bundle.PutBoolean(WelmeBex.Mobile.Applications.LoggableItemSelectionActivity.SingleItemKey, true);
                i.PutExtra(WelmeBex.Mobile.Applications.LoggableItemSelectionActivity.OptionsKey, bundle);
                // The selection screen reports the picked item back through this static target, so
                // it must be set before the activity starts; SetItem and IsItemSelected are then
                // called on this row.
                WelmeBex.Mobile.Applications.LoggableItemSelectionActivity.SelectionTarget = this;
                activity.StartActivity(i);
            }
            catch (Exception exc)
            {
                AppBootstrap.ErrorReporter.Report(exc);
            }
        }

        /// <summary>
        /// Sets the PID associated with this statistic to the specified PID.
        /// </summary>
        /// <param name="pid">New PID.</param>
        public void SetItem(Logging.ListItem pid)
        {
            // SelectedItem must already be set, as through BindItem; re-selecting the same item
            // leaves the row and its check box untouched.
            if (!SelectedItem.IsSameItem(pid))
            {
                SelectedItem = pid;
                // Choosing a different item also enables the row, so a newly picked item is
                // graphed without a separate tap.
                mainCheckBox.Checked = true;
            }
        }

        /// <summary>
        /// Determines whether this PID exists in this PID configuration item.
        /// </summary>
        public bool IsItemSelected(Logging.ListItem pid)
        {
            // Like SetItem, this needs SelectedItem to be non-null.
            return SelectedItem.IsSameItem(pid);
        }

        public void RemoveItem(Logging.ListItem pid)
        {
        }

        public void ClearItems()
        {
        }
    }
}
