using WelmeBex.Mobile.Applications.Adapters;

namespace App.Dialogs.Adapters
{
    /// <summary>
    /// Represents a Free AddOn Selector Row
    /// </summary>
    internal class AdapterInfo
    {
        private string serialNumber;
        private string adapterName;

        /// <summary>
        /// The Serial Number of the OBD Link
        /// </summary>
        internal string SerialNumber
        {
            get
            {
                return serialNumber;
            }
            private set
            {
                serialNumber = value;
            }
        }

        /// <summary>
        /// The Name of the OBD Link
        /// </summary>
        internal string AdapterName
        {
            get
            {
                return adapterName;
            }
            private set
            {
                adapterName = value;
            }
        }

        /// <summary>
        /// Creates a new instance of the class
        /// </summary>
        /// <param name="serialNumber">The Serial Number of the OBD Link</param>
        /// <param name="adapterName">The Name of the OBD Link</param>
        public AdapterInfo(string serialNumber, string adapterName)
        {
            // Neither value is checked for null. A null AdapterName shows as empty text in the
            // row.
            SerialNumber = serialNumber;
            AdapterName = adapterName;
        }
    }

    /// <summary>
    /// Adapter for Free AddOn Selection
    /// </summary>
    [global::UiComponents.ComponentName("faosa")]
    internal class FreeAddOnSelectorAdapter : HeaderAwareAdapter
    {
        /// <summary>
        /// Represents a Free AddOn Selector Row View
        /// </summary>
        private class FreeAddOnSelectorRowViewHolder : Java.Lang.Object
        {
            private Android.Widget.TextView nameView;
            private Android.Widget.ImageView selectedView;
            private AdapterInfo adapter;

            /// <summary>
            /// The TextView containing the Display Name for the adapter
            /// </summary>
            internal Android.Widget.TextView NameView
            {
                get
                {
                    return nameView;
                }
                set
                {
                    nameView = value;
                }
            }

            /// <summary>
            /// The ImageView marking the selected row
            /// </summary>
            internal Android.Widget.ImageView SelectedView
            {
                get
                {
                    return selectedView;
                }
                set
                {
                    selectedView = value;
                }
            }

            /// <summary>
            /// The adapter for which the row is Displaying
            /// </summary>
            internal AdapterInfo Adapter
            {
                get
                {
                    return adapter;
                }
                set
                {
                    adapter = value;
                }
            }
        }

        private AdapterInfo selectedAdapter;

        /// <summary>
        /// The currently selected Free AddOn
        /// </summary>
        internal AdapterInfo SelectedAdapter
        {
            get
            {
                return selectedAdapter;
            }
            private set
            {
                selectedAdapter = value;
            }
        }

        /// <summary>
        /// Creates a new instance of the class.
        /// </summary>
        /// <param name="context">The current context.</param>
        /// <param name="items">The items to populate the box.</param>
        public FreeAddOnSelectorAdapter(Android.Content.Context context, System.Collections.Generic.IList<object> items) : base(context, 2131427494, items)
        {

            // The first item is preselected when it is an AdapterInfo. With an empty list, or a
            // first item of another type such as a header, nothing is selected and no row shows
            // the mark.
            SelectedAdapter = System.Linq.Enumerable.FirstOrDefault<object>((System.Collections.Generic.IEnumerable<object>)items) as AdapterInfo;
        }

        /// <summary>
        /// Gets the View to display for the current Value.
        /// </summary>
        /// <param name="convertView">The view that was passed in to be re-used.</param>
        /// <param name="value">The currently selected value.</param>
        /// <returns>The resulting View</returns>
        protected override Android.Views.View CreateRowView(Android.Views.View convertView, object value)
        {
            // The collapsed view uses the same row layout as the dropdown, including the selection
            // mark and click handler.
            return BuildRow(convertView, value);
        }

        /// <summary>
        /// Gets the drop down view.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <param name="convertView">The convert view.</param>
        /// <param name="parent">The parent.</param>
        /// <returns></returns>
        public override Android.Views.View GetDropDownView(int position, Android.Views.View convertView, Android.Views.ViewGroup parent)
        {
            // Out-of-range positions return convertView unchanged, which may be null when the list
            // asks for a fresh view.
            if (position >= 0 && position < items.Count)
            {
                return BuildRow(convertView, items[position]);
            }
            return convertView;
        }

        /// <summary>
        /// Builds the adapter row.
        /// </summary>
        /// <param name="convertView">The convert view.</param>
        /// <param name="viewItem">The view item.</param>
        /// <returns></returns>
        private Android.Views.View BuildRow(Android.Views.View convertView, object viewItem)
        {
            // Items that are not AdapterInfo, such as header objects, pass convertView back
            // untouched. That may be null or a view bound to another item.
            Android.Views.View view = convertView;
            AdapterInfo row = viewItem as AdapterInfo;
            if (row != null)
            {
                FreeAddOnSelectorRowViewHolder holder;
                // A recycled view is reused only if it carries this adapter's holder type. Views
                // inflated for other item kinds are replaced, so a holder cast never fails.
                if (view == null || !(view.Tag is FreeAddOnSelectorRowViewHolder))
                {
                    view = ((Android.Views.LayoutInflater)Context.GetSystemService(global::App.StringTable.TextAt44522Len30())).Inflate(Resource.Layout.listitem_free_addon, null);
                    holder = new FreeAddOnSelectorRowViewHolder
                    {
                        NameView = view.FindViewById<Android.Widget.TextView>(Resource.Id.free_addon_row_name),
                        SelectedView = view.FindViewById<Android.Widget.ImageView>(Resource.Id.free_addon_row_selected)
                    };
                    view.Tag = holder;
                    // The click is attached to the inner layout, not the root view, so that layout
                    // gets its own Tag. OnRowClick reads the holder from the sender's Tag.
                    Android.Widget.LinearLayout layout = view.FindViewById<Android.Widget.LinearLayout>(Resource.Id.free_addon_row);
                    layout.Tag = holder;
                    // The handler is wired only when a row is inflated. Recycled rows keep their
                    // single subscription, so a click never fires twice.
                    layout.Click += OnRowClick;
                }
                else
                {
                    holder = view.Tag as FreeAddOnSelectorRowViewHolder;
                }
                // Rebinding on every call keeps a recycled row pointing at its current item.
                // Otherwise a click would select whatever the view last showed.
                holder.Adapter = row;
                holder.NameView.Text = row.AdapterName;
                // Reference equality: a different AdapterInfo holding the same serial number does
                // not count as selected.
                holder.SelectedView.Visibility = (SelectedAdapter == row) ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Invisible;
            }
            return view;
        }

        /// <summary>
        /// Handles a click on a row.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void OnRowClick(object sender, System.EventArgs e)
        {
            try
            {
                Android.Widget.LinearLayout layout = sender as Android.Widget.LinearLayout;
                if (layout != null)
                {
                    FreeAddOnSelectorRowViewHolder holder = layout.Tag as FreeAddOnSelectorRowViewHolder;
                    if (holder != null)
                    {
                        // After the selection changes, NotifyDataSetChanged redraws every row so
                        // exactly one mark stays visible.
                        SelectedAdapter = holder.Adapter;
                        NotifyDataSetChanged();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions are reported and swallowed so a failing click cannot crash the UI
                // thread.
                global::Dialogs.AppBootstrap.ErrorReporter.Report(ex);
            }
        }

    }

    /// <summary>
    /// Represents a network row
    /// </summary>
    internal partial class ConnectionKind
    {
        private string name;
        private string description;
        private System.Nullable<ConnectionTypes.ObdProtocol> protocol;
        private __nafd335e41d3bbca938bfd9e1.EnhancedNetwork grouping;

        /// <summary>
        /// The display name for the network
        /// </summary>
        internal string Name
        {
            get
            {
                return name;
            }
            private set
            {
                name = value;
            }
        }

        /// <summary>
        /// The OBD protocol for the network
        /// </summary>
        internal System.Nullable<ConnectionTypes.ObdProtocol> Protocol
        {
            // Null means the row has no OBD protocol. SelectNetwork treats null as a value it can
            // match, so a null request selects these rows.
            get
            {
                return protocol;
            }
            private set
            {
                protocol = value;
            }
        }

        /// <summary>
        /// The note for the network
        /// </summary>
        internal string Description
        {
            get
            {
                return description;
            }
            private set
            {
                description = value;
            }
        }

        /// <summary>
        /// The network information
        /// </summary>
        internal __nafd335e41d3bbca938bfd9e1.EnhancedNetwork Grouping
        {
            get
            {
                return grouping;
            }
            private set
            {
                grouping = value;
            }
        }

        /// <summary>
        /// Creates a new instance of the class.
        /// </summary>
        /// <param name="name">The display name for the network.</param>
        /// <param name="protocol">The OBD protocol for the network.</param>
        /// <param name="description">The note for the network.</param>
        /// <param name="grouping">The network to use.</param>
        internal ConnectionKind(string name, System.Nullable<ConnectionTypes.ObdProtocol> protocol, string description, __nafd335e41d3bbca938bfd9e1.EnhancedNetwork grouping = null)
        {
            // Grouping defaults to null. SelectNetwork's grouping-code match skips such rows but
            // can still pick them as the fallback.
            Name = name;
            Protocol = protocol;
            Description = description;
            Grouping = grouping;
        }
    }

    /// <summary>
    /// Adapter for Enhanced Network Selection
    /// </summary>
    [global::UiComponents.ComponentName("ensa")]
    internal class EnhancedNetworkSelectorAdapter : HeaderAwareAdapter
    {
        /// <summary>
        /// Represents an Enhanced Network Selector Row View
        /// </summary>
        private class EnhancedNetworkSelectorRowViewHolder : Java.Lang.Object
        {
            private Android.Widget.TextView nameView;
            private Android.Widget.TextView descriptionView;
            private Android.Widget.ImageView iconView;
            private ConnectionKind network;

            /// <summary>
            /// The TextView containing the Display Name of the Network
            /// </summary>
            internal Android.Widget.TextView NameView
            {
                get
                {
                    return nameView;
                }
                set
                {
                    nameView = value;
                }
            }

            /// <summary>
            /// The TextView containing the Note of the Network
            /// </summary>
            internal Android.Widget.TextView DescriptionView
            {
                get
                {
                    return descriptionView;
                }
                set
                {
                    descriptionView = value;
                }
            }

            /// <summary>
            /// The ImageView marking the selected row
            /// </summary>
            internal Android.Widget.ImageView IconView
            {
                get
                {
                    return iconView;
                }
                set
                {
                    iconView = value;
                }
            }

            /// <summary>
            /// The Network for which the row is Displaying
            /// </summary>
            internal ConnectionKind Network
            {
                get
                {
                    return network;
                }
                set
                {
                    network = value;
                }
            }
        }
        /// <summary>
        /// Set only in the constructor. When true, the collapsed view shows just the selected
        /// network's name instead of a full row.
        /// </summary>
        private readonly bool dropdownMode;
        private ConnectionKind selectedNetwork;

        /// <summary>
        /// The network information.
        /// </summary>
        internal __nafd335e41d3bbca938bfd9e1.EnhancedNetwork SelectedGrouping
        {
            get
            {
                // Null when nothing is selected, for example with an empty list or a first item
                // that is not a ConnectionKind.
                ConnectionKind row = SelectedNetwork;
                if (row == null)
                {
                    return null;
                }
                return row.Grouping;
            }
        }

        /// <summary>
        /// The network row.
        /// </summary>
        internal ConnectionKind SelectedNetwork
        {
            get
            {
                return selectedNetwork;
            }
            private set
            {
                selectedNetwork = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="items">The items to display in the list.</param>
        /// <param name="dropdownMode">if set to <c>true</c> then we're in dropdown mode.</param>
        public EnhancedNetworkSelectorAdapter(Android.Content.Context context, System.Collections.Generic.IList<object> items, bool dropdownMode) : base(context, 2131427494, items)
        {

            this.dropdownMode = dropdownMode;
            // The first item is preselected only when it is a ConnectionKind. An empty list leaves
            // the selection null.
            SelectedNetwork = System.Linq.Enumerable.FirstOrDefault<object>((System.Collections.Generic.IEnumerable<object>)items) as ConnectionKind;
        }

        /// <summary>
        /// Selects the network that matches the given protocol and grouping code
        /// </summary>
        internal void SelectNetwork(System.Nullable<ConnectionTypes.ObdProtocol> protocol, string groupingCode)
        {
            // Items that are not ConnectionKind, such as headers, are skipped. Protocol comparison
            // uses lifted nullable equality: null matches null.
            System.Collections.Generic.List<ConnectionKind> matches = System.Linq.Enumerable.ToList<ConnectionKind>(System.Linq.Enumerable.Select<global::App.RowPair<object, ConnectionKind>, ConnectionKind>(System.Linq.Enumerable.Where<global::App.RowPair<object, ConnectionKind>>(System.Linq.Enumerable.Select<object, global::App.RowPair<object, ConnectionKind>>((System.Collections.Generic.IEnumerable<object>)items, (System.Func<object, global::App.RowPair<object, ConnectionKind>>)((object item) => new global::App.RowPair<object, ConnectionKind>(item, item as ConnectionKind))), (System.Func<global::App.RowPair<object, ConnectionKind>, bool>)((global::App.RowPair<object, ConnectionKind> pair) => pair.networkRow != null && pair.networkRow.Protocol == protocol)), (System.Func<global::App.RowPair<object, ConnectionKind>, ConnectionKind>)((global::App.RowPair<object, ConnectionKind> pair) => pair.networkRow)));

            // A single protocol match wins without looking at the grouping code.
            if (matches.Count == 1)
            {
                SelectedNetwork = matches[0];
                return;
            }

            // With several matches, the first with an equal grouping code wins, otherwise the
            // first match. With no match, the selection becomes null and any previous choice is
            // cleared.
            SelectedNetwork = System.Linq.Enumerable.FirstOrDefault<ConnectionKind>(matches, (System.Func<ConnectionKind, bool>)((ConnectionKind row) => row.Grouping != null && row.Grouping.GetGroupingCode() == groupingCode)) ?? System.Linq.Enumerable.FirstOrDefault<ConnectionKind>(matches);
        }

        /// <summary>
        /// Gets the View to display for the current Value.
        /// </summary>
        /// <param name="convertView">The view that was passed in to be re-used.</param>
        /// <param name="value">The currently selected value.</param>
        /// <returns>The resulting View</returns>
        protected override Android.Views.View CreateRowView(Android.Views.View convertView, object value)
        {
            // In dropdown mode the collapsed view always shows the selected network and falls back
            // to the item only when nothing is selected.
            if (dropdownMode)
            {
                // SelectedNetwork ?? value is cast to ConnectionKind in BuildDisplayRow, so a
                // non-network value with no selection throws there.
                return BuildDisplayRow(convertView, SelectedNetwork ?? value);
            }
            return BuildRow(convertView, value);
        }

        /// <summary>
        /// Gets the drop down view.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <param name="convertView">The convert view.</param>
        /// <param name="parent">The parent.</param>
        /// <returns></returns>
        public override Android.Views.View GetDropDownView(int position, Android.Views.View convertView, Android.Views.ViewGroup parent)
        {
            if (position >= 0 && position < items.Count)
            {
                return BuildRow(convertView, items[position]);
            }
            return convertView;
        }

        /// <summary>
        /// Builds the network row.
        /// </summary>
        /// <param name="convertView">The convert view.</param>
        /// <param name="viewItem">The view item.</param>
        /// <returns></returns>
        private Android.Views.View BuildRow(Android.Views.View convertView, object viewItem)
        {
            Android.Views.View view = convertView;
            ConnectionKind row = viewItem as ConnectionKind;
            if (row != null)
            {
                EnhancedNetworkSelectorRowViewHolder holder;
                // Reuse requires this adapter's holder. Views from BuildDisplayRow are plain
                // TextViews with no Tag, so they are never rebound as full rows.
                if (view == null || !(view.Tag is EnhancedNetworkSelectorRowViewHolder))
                {
                    view = ((Android.Views.LayoutInflater)Context.GetSystemService(global::App.StringTable.TextAt44522Len30())).Inflate(Resource.Layout.listitem_network, null);
                    holder = new EnhancedNetworkSelectorRowViewHolder
                    {
                        NameView = view.FindViewById<Android.Widget.TextView>(Resource.Id.network_row_name),
                        DescriptionView = view.FindViewById<Android.Widget.TextView>(Resource.Id.network_row_description),
                        IconView = view.FindViewById<Android.Widget.ImageView>(Resource.Id.network_row_selected)
                    };
                    view.Tag = holder;
                    // As in the add-on adapter, the inner layout carries the holder so OnRowClick
                    // can find the network from the sender.
                    Android.Widget.LinearLayout layout = view.FindViewById<Android.Widget.LinearLayout>(Resource.Id.network_row);
                    layout.Tag = holder;
                    layout.Click += OnRowClick;
                }
                else
                {
                    holder = view.Tag as EnhancedNetworkSelectorRowViewHolder;
                }
                holder.Network = row;
                holder.NameView.Text = row.Name;
                holder.DescriptionView.Text = row.Description;
                // Reference equality decides which single row shows the icon.
                holder.IconView.Visibility = (SelectedNetwork == row) ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Invisible;
            }
            return view;
        }

        /// <summary>
        /// Builds the display row.
        /// </summary>
        /// <param name="convertView">The convert view.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        private Android.Views.View BuildDisplayRow(Android.Views.View convertView, object value)
        {
            // Any recycled TextView is reused as is; styling is applied only to newly created
            // views.
            Android.Widget.TextView textView = convertView as Android.Widget.TextView;
            if (textView == null)
            {
                textView = new Android.Widget.TextView(Context);
                textView.TextSize = 18f;
                // These are raw pixels, not density-scaled units, so spacing looks smaller on
                // dense screens.
                textView.SetPadding(8, 14, 8, 14);
            }
            ConnectionKind row = (ConnectionKind)value;
            textView.Text = row.Name;
            return textView;
        }

        /// <summary>
        /// Handles a click on a row.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void OnRowClick(object sender, System.EventArgs e)
        {
            try
            {
                Android.Widget.LinearLayout layout = sender as Android.Widget.LinearLayout;
                if (layout != null)
                {
                    EnhancedNetworkSelectorRowViewHolder holder = layout.Tag as EnhancedNetworkSelectorRowViewHolder;
                    if (holder != null)
                    {
                        // This only changes the selection; dropdown mode's collapsed view picks it
                        // up after NotifyDataSetChanged.
                        SelectedNetwork = holder.Network;
                        NotifyDataSetChanged();
                    }
                }
            }
            catch (System.Exception ex)
            {
                global::Dialogs.AppBootstrap.ErrorReporter.Report(ex);
            }
        }
    }

    [global::UiComponents.ComponentName("ligsa")]
    internal class LoggableItemGroupSectionAdapter : LoggableItemSectionAdapter<global::App.Location.GroupSection>
    {
        protected class ListItemHolder : Java.Lang.Object
        {
            private global::App.Location.MenuGroup group;
            private Android.Widget.LinearLayout mainLayout;
            private Android.Widget.TextView displayNameTextView;
            private Android.Widget.TextView numberSelectedTextView;


            public global::App.Location.MenuGroup Group
            {
                get
                {
                    return group;
                }
                set
                {
                    group = value;
                }
            }

            public Android.Widget.LinearLayout MainLayout
            {
                get
                {
                    return mainLayout;
                }
                set
                {
                    mainLayout = value;
                }
            }

            public Android.Widget.TextView DisplayNameTextView
            {
                get
                {
                    return displayNameTextView;
                }
                set
                {
                    displayNameTextView = value;
                }
            }

            public Android.Widget.TextView NumberSelectedTextView
            {
                get
                {
                    return numberSelectedTextView;
                }
                set
                {
                    numberSelectedTextView = value;
                }
            }
        }
        public LoggableItemGroupSectionAdapter(Android.Content.Context context, int resourceId, System.Collections.Generic.IList<global::App.Location.GroupSection> groups, global::App.Location.ISelectionManager selectionManager, bool useSingleSelector) : base(context, resourceId, groups, selectionManager, useSingleSelector)
        {
        }

        /// <summary>
        /// Flattens the sections into one list: each section's title, followed by its children. For
        /// example, two sections of 3 and 2 children give 7 entries, with titles at positions 0 and
        /// 4.
        /// </summary>
        protected override System.Collections.Generic.List<object> DehydrateList(System.Collections.Generic.IList<global::App.Location.GroupSection> sections)
        {
            System.Collections.Generic.List<object> result = new System.Collections.Generic.List<object>();
            foreach (global::App.Location.GroupSection section in sections)
            {
                result.Add(section.Title);
                result.AddRange(section.Children);
            }
            return result;
        }

        protected override Android.Views.View GetItemView(int position, ref Android.Views.View convertView)
        {
            // Title entries are not MenuGroup, so group is null at those positions, and
            // BindListItem would then throw when reading the title.
            global::App.Location.MenuGroup group = m_Data[position] as global::App.Location.MenuGroup;
            ListItemHolder holder = null;
            if (convertView == null)
            {
                InflateListItem(ref convertView, ref holder);
            }
            else
            {
                holder = convertView.Tag as ListItemHolder;
                // A recycled view without this holder comes from another layout and is replaced,
                // not bound.
                if (holder == null)
                {
                    InflateListItem(ref convertView, ref holder);
                }
            }
            BindListItem(holder, group);
            return convertView;
        }

        private void InflateListItem(ref Android.Views.View view, ref ListItemHolder holder)
        {
            Android.Views.LayoutInflater inflater = (Android.Views.LayoutInflater)Context.GetSystemService(global::App.StringTable.TextAt44522Len30());
            // A null root means layout parameters from the XML root are not applied against a
            // parent.
            view = inflater.Inflate(m_ResourceId, null);
            holder = CreateHolder(view);
            view.Tag = holder;
        }

        private void BindListItem(ListItemHolder holder, global::App.Location.MenuGroup group)
        {
            holder.DisplayNameTextView.Text = group.Title;
            // White marks a group with no matches; any match switches to the accent color.
            Android.Graphics.Color color = ((group.MatchCount == 0) ? Android.Graphics.Color.White : global::App.Location.ThemeColors.AccentColor);
            holder.Group = group;
            holder.NumberSelectedTextView.SetTextColor(color);
            // In single-selector mode the row shows the first matched item's name. Otherwise it
            // shows the count through a format string, for example 3 matches passed as argument
            // {0}.
            holder.NumberSelectedTextView.Text = isUsingSingleSelector ? GetSelectedItemText(group) : string.Format(global::App.StringTable.ReadText45354Len24(), group.MatchCount);
        }

        private string GetSelectedItemText(global::App.Location.MenuGroup group)
        {
            // An empty match list yields empty text instead of an index error.
            if (group.MatchedItems.Count <= 0)
            {
                return string.Empty;
            }
            return group.MatchedItems[0].GetDisplayName();
        }

        private ListItemHolder CreateHolder(Android.Views.View view)
        {
            ListItemHolder holder = new ListItemHolder
            {
                MainLayout = view.FindViewById<Android.Widget.LinearLayout>(Resource.Id.loggable_group_layout),
                DisplayNameTextView = view.FindViewById<Android.Widget.TextView>(Resource.Id.loggable_group_name),
                NumberSelectedTextView = view.FindViewById<Android.Widget.TextView>(Resource.Id.loggable_group_count)
            };
            // Subscribed once per holder, and holders are created only on inflation, so recycled
            // rows never gain extra handlers.
            holder.MainLayout.Click += OnMainLayoutClick;
            return holder;
        }

        private void OnMainLayoutClick(object sender, System.EventArgs e)
        {
            try
            {
                Android.Widget.LinearLayout layout = sender as Android.Widget.LinearLayout;
                if (layout != null)
                {
                    ListItemHolder holder = layout.Tag as ListItemHolder;
                    if (holder != null)
                    {
                        // Opens the group's own sections as a new level of the list.
                        SelectionManager.SwitchToSubGroup(holder.Group.Sections);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Errors are reported and swallowed so a failing navigation leaves the list
                // usable.
                global::Dialogs.AppBootstrap.ErrorReporter.Report(ex);
            }
        }
    }
}
