/*
 * Binds a list of ResourceResolver entries to list rows that show each entry's title and icon.
 * Tapping a row starts the interface setup screen for that entry. The constructor copies the
 * entries into an object list, and Count and GetView read that list. GetView reuses a recycled row
 * when its Tag holds a ListItemHolder and otherwise inflates a new one, then fills it through
 * UpdateUI. The holder links a row to its entry: GetHolder wires the click, UpdateUI stores the
 * entry, and Row_Click reads it back to hand it on through a static field.
 */
using System;
using System.Collections.Generic;

using Android.Content;
using Android.Views;
using Android.Widget;
using Dialogs;
using WelmeBex.Mobile.Applications.Screens.Settings.OBDLink;
using ResourceLookup;

namespace OBDLinkAdapters
{
    [UiComponents.ComponentName("swra")]
    internal class ConnectionListAdapter : ArrayAdapter<ResourceResolver>
    {
        /// <summary>
        /// Holds its own copy of the entry references, so rows added to the caller's list after
        /// construction never change Count or GetView.
        /// </summary>
        private List<object> _items;
        private int _localLayoutID;
        private OBDLinkSetupWizardRootActivity _context;
        public override int Count
        {
            get { return _items.Count; }
        }
        internal ConnectionListAdapter(OBDLinkSetupWizardRootActivity p_context, int p_viewResourceId, List<ResourceResolver> p_items) : base(p_context, p_viewResourceId, p_items)
        {
            _items = ConvertItems(p_items);
            _localLayoutID = p_viewResourceId;
            _context = p_context;
        }

        private List<object> ConvertItems(List<ResourceResolver> p_setupList)
        {
            List<object> returnListAsObjects = new List<object>();
            returnListAsObjects.AddRange(p_setupList);
            return returnListAsObjects;
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Kept so the catch path can still return the incoming recycled view, which may be
            // null when there is none.
            View view = convertView; // re-use an existing view, if one is available
            try
            {
                ResourceResolver currentItem = _items[position] as ResourceResolver;
                ListItemHolder holder = null;
                if (convertView == null)
                    InflateLayout(ref convertView, ref holder);
                else
                {
                    // A recycled view whose Tag is not a ListItemHolder is replaced by a fresh
                    // inflation instead of being reused.
                    holder = convertView.Tag as ListItemHolder;
                    if (holder == null)
                        InflateLayout(ref convertView, ref holder);
                }
                UpdateUI(holder, currentItem);
                // Returns convertView, which InflateLayout may have replaced through its ref
                // parameter.
                return convertView;
            } catch (Exception ex) {
                AppBootstrap.ErrorReporter.HandleException(ex);
            }
            return view;
        }
        /// <summary>
        /// Both arguments are passed by ref so GetView sees the new view and its holder.
        /// </summary>
        private void InflateLayout(ref View convertView, ref ListItemHolder holder)
        {
            var inflater = (LayoutInflater)Context.GetSystemService(Context.LayoutInflaterService);
            convertView = inflater.Inflate(_localLayoutID, null);
            holder = GetHolder(convertView);
            // Storing the holder in the Tag is what lets a later GetView call reuse this row
            // without looking its views up again.
            convertView.Tag = holder;
        }
        private void UpdateUI(ListItemHolder p_holder, ResourceResolver p_item)
        {
            p_holder.TitleText.Text = p_item.KindTitle;
            p_holder.Icon.SetImageResource(p_item.KindIconId);
            // Updated on every bind, so a recycled row that is tapped uses the entry it currently
            // shows and not the one it first showed.
            p_holder.Connection = p_item;
        }
        private ListItemHolder GetHolder(View p_view)
        {
            ListItemHolder holder = new ConnectionListAdapter.ListItemHolder();
            holder.Container = p_view.FindViewById<LinearLayout>(Resource.Id.llContainer);
            // The handler is attached once per inflated row, so reusing a row does not stack
            // handlers.
            holder.Container.Click += Row_Click;
            holder.TitleText = p_view.FindViewById<TextView>(Resource.Id.tvName);
            holder.Icon = p_view.FindViewById<ImageView>(Resource.Id.ivPhoto);
            return holder;
        }
        /// <summary>
        /// Acts only when the sender is a ViewGroup whose Tag holds a ListItemHolder; otherwise the
        /// tap does nothing.
        /// </summary>
        private void Row_Click(object sender, EventArgs e)
        {
            try
            {
                ViewGroup vg = sender as ViewGroup;
                if (vg != null)
                {
                    ListItemHolder holder = vg.Tag as ListItemHolder;
                    if (holder != null)
                    {
                        // Must be set before StartActivity, because the setup activity reads
                        // SetupHelper while it draws its first step during OnCreate.
                        OBDLinkSetupWizardInterfaceSetupActivity.SetupHelper = holder.Connection;
                        AppBootstrap.Preferences2.CurrentConfiguration.InterfaceType = holder.Connection.KindPriority;
                        Intent intent = new Intent(this.Context, typeof(OBDLinkSetupWizardInterfaceSetupActivity));
                        this.Context.StartActivity(intent);
                    }
                }
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.HandleException(ex);
            }
        }

        /// <summary>
        /// Derives from Java.Lang.Object because View.Tag only accepts Java objects.
        /// </summary>
        protected class ListItemHolder : Java.Lang.Object
        {
            private LinearLayout _vgRow;
            private TextView _tvName;
            private ImageView _ivPhoto;
            private ResourceResolver _item;

            internal LinearLayout Container
            {
                get { return _vgRow; }
                set { _vgRow = value; }
            }
            internal TextView TitleText
            {
                get { return _tvName; }
                set { _tvName = value; }
            } 
            internal ImageView Icon
            {
                get { return _ivPhoto; }
                set { _ivPhoto = value; }
            } 
            internal ResourceResolver Connection
            {
                get { return _item; }
                set { _item = value; }
            }
        }
    }
}
