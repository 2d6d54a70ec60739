using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using App.Location;

namespace WelmeBex.Mobile.Applications.Adapters
{
    /// <summary>
    /// Shows sections as one flat row list: the subclass flattens them (a title string, then the
    /// section's entries) and builds the entry rows; title rows are header rows drawn here.
    /// </summary>
    internal abstract class LoggableItemSectionAdapter<T> : BaseAdapter<object>
    {
        protected List<object> m_Data;
        protected readonly int m_ResourceId;
        protected readonly bool isUsingSingleSelector;
        protected bool isDisposed;

        protected LoggableItemSectionAdapter(Context context, int resourceId, IList<T> sections, ISelectionManager selectionManager, bool useSingleSelector)
        {
            Context = context;
            m_ResourceId = resourceId;
            SelectionManager = selectionManager;
            isUsingSingleSelector = useSingleSelector;
            // DehydrateList runs from the base constructor, before any subclass constructor body.
            // An override must not depend on subclass fields set there.
            m_Data = DehydrateList(sections);
        }

        protected Context Context { get; }

        protected ISelectionManager SelectionManager { get; }

        public override int Count => m_Data.Count;

        public override object this[int position] => m_Data[position];

        /// <summary>
        /// Ids are positions, so an id points at a different row once the flat list changes.
        /// </summary>
        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Any string entry is a section title and becomes a header row. Entries that must draw
            // as items therefore can't be strings.
            if (m_Data[position] is string title)
            {
                // A recycled view with no header_text, such as an item row, is not reused. A new
                // header row is inflated instead.
                TextView header = convertView?.FindViewById<TextView>(Resource.Id.header_text);
                if (header == null)
                {
                    // Inflated with no parent, so layout params on the root of listitem_header are
                    // not applied.
                    convertView = LayoutInflater.From(Context).Inflate(Resource.Layout.listitem_header, null);
                    header = convertView.FindViewById<TextView>(Resource.Id.header_text);
                }
                header.Text = title;
                return convertView;
            }
            return GetItemView(position, ref convertView);
        }

        protected abstract List<object> DehydrateList(IList<T> data);

        protected abstract View GetItemView(int position, ref View convertView);
    }
}
