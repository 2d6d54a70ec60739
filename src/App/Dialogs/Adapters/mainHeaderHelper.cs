/*
 * Binds detail rows made of a name and a value, in two list adapters that share the same row
 * logic. Each row uses either a side-by-side layout with NameValueRowHolder or a stacked compact
 * layout with CompactNameValueHolder; side-by-side is chosen when the adapter-wide flag or the
 * item's own flag is set. DetailAdapter works on a typed DetailItem list;
 * ConfigurableDetailAdapter takes a mixed object list through HeaderAwareAdapter, binds only
 * DetailItem entries, and can reapply a caller-set text size and column weights on every bind. Two
 * DetailItem subtypes attach a string tag or an integer rank to an entry.
 */
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using UiComponents;

namespace App.Dialogs.Adapters
{
    /// <summary>
    /// A DetailItem carrying an extra string fixed at construction; its Tag is unrelated to
    /// View.Tag.
    /// </summary>
    internal class TaggedDetailItem : DetailItem 
    {
        private readonly string _tag;
        internal TaggedDetailItem(string name, string value, string tag)
            : base(name, value)
        {
            _tag = tag;
        }

        internal string Tag
        {
            get { return _tag; }
        }
    }

    /// <summary>
    /// A DetailItem carrying an integer fixed at construction; nothing in these adapters orders
    /// rows by it.
    /// </summary>
    internal class RankedDetailItem : DetailItem
    {
        private readonly int _rank;

        internal RankedDetailItem(string name, string value, int rank)
            : base(name, value)
        {
            _rank = rank;
        }

        internal int Rank
        {
            get { return _rank; }
        }
    }

  

    internal class DetailAdapter : Android.Widget.ArrayAdapter<DetailItem>
    {
        private readonly IList<DetailItem> _items;
        private readonly bool _nameValueOnSameLine;

        /// <summary>
        /// Defaults to side-by-side rows, which makes each item's own flag irrelevant.
        /// </summary>
        internal DetailAdapter(Android.Content.Context context, int textViewResourceId, IList<DetailItem> items)
            : this(context, textViewResourceId, items, true)
        {
        }

        internal DetailAdapter(Android.Content.Context context, int textViewResourceId, IList<DetailItem> items, bool nameValueOnSameLine)
            : base(context, textViewResourceId, items)
        {
            _items = items;
            _nameValueOnSameLine = nameValueOnSameLine;
        }

        public override Android.Views.View GetView(int position, Android.Views.View convertView, Android.Views.ViewGroup parent)
        {
            Android.Views.View row = convertView;
            if (position >= 0 && position < _items.Count)
            {
                DetailItem item = _items[position];
                // The adapter flag wins. Example: adapter false and item true gives side-by-side;
                // adapter true and item false still gives side-by-side; only both false gives the
                // compact layout.
                if (_nameValueOnSameLine || item.NameValueOnSameLine)
                {
                    NameValueRowHolder hl;

                    // A recycled row is reused only if it was built for this layout; a compact row
                    // arriving here fails the check and a new row is inflated.
                    if (row != null && row.Tag is NameValueRowHolder)
                    {
                        hl = (NameValueRowHolder)row.Tag;
                    }
                    else
                    {
                        LayoutInflater inflater = (LayoutInflater)this.Context.GetSystemService(StringTable.TextAt44522Len30());
                        row = inflater.Inflate(Resource.Layout.listitem_detail, null);
                        hl = new NameValueRowHolder();

                        hl.NameTextView = row.FindViewById<TextView>(Resource.Id.detail_name);
                        hl.ValueTextView = row.FindViewById<TextView>(Resource.Id.detail_value);
                        row.Tag = hl;
                    }

                    if (hl.NameTextView != null)
                    {
                        hl.NameTextView.Text = item.Name;
                    }

                    if (hl.ValueTextView != null)
                    {
                        hl.ValueTextView.Text = item.Value;
                    }
                }
                else
                {
                    CompactNameValueHolder hl;

                    // The same type check in reverse: a side-by-side row cannot be reused for a
                    // compact item.
                    if (row != null && row.Tag is CompactNameValueHolder)
                    {
                        hl = (CompactNameValueHolder)row.Tag;
                    }
                    else
                    {
                        LayoutInflater inflater = (LayoutInflater)this.Context.GetSystemService(StringTable.TextAt44522Len30());
                        row = inflater.Inflate(Resource.Layout.listitem_detail_compact, null);
                        hl = new CompactNameValueHolder();

                        hl.NameTextView = row.FindViewById<TextView>(Resource.Id.detail_compact_name);
                        hl.ValueTextView = row.FindViewById<TextView>(Resource.Id.detail_compact_value);

                        row.Tag = hl;
                    }

                    if (hl.NameTextView != null)
                    {
                        hl.NameTextView.Text = item.Name;
                    }

                    if (hl.ValueTextView != null)
                    {
                        hl.ValueTextView.Text = item.Value;
                    }
                }
            }
            // Positions outside the list return convertView, which may be null.
            return row;
        }
    }

    
    [ComponentName("nvsa")]
    internal class ConfigurableDetailAdapter : HeaderAwareAdapter
    {
        /// <summary>
        /// Fixed at construction, with the same precedence over item flags as in DetailAdapter.
        /// </summary>
        private readonly bool _nameValueOnSameLine;
        /// <summary>
        /// Each override flag stays false until its method runs, so rows keep the layout's own
        /// sizes and weights by default; once set, nothing turns it off.
        /// </summary>
        private bool _overrideWeight = false;
        private int _nameWeight;
        private int _valueWeight;
        private bool _overrideTextSize = false;
        private float _textSize;

        public ConfigurableDetailAdapter(Android.Content.Context context, int textViewResourceId, IList<object> items)
            : this(context, textViewResourceId, items, true)
        {
        }

        public ConfigurableDetailAdapter(Android.Content.Context context, int textViewResourceId, IList<object> items, bool nameValueOnSameLine)
            : base(context, textViewResourceId, items)
        {
            _nameValueOnSameLine = nameValueOnSameLine;
        }

        /// <summary>
        /// Only stores the values: rows already shown change when next bound, and nothing here
        /// triggers a refresh. Example: OverrideWeight(1, 3) has name and value share the row's
        /// spare width one part to three.
        /// </summary>
        public void OverrideWeight(int nameWeight, int valueWeight)
        {
            _nameWeight = nameWeight;
            _valueWeight = valueWeight;
            _overrideWeight = true;
        }

        /// <summary>
        /// Applied to both name and value in either layout; TextView.TextSize interprets the number
        /// as scaled pixels.
        /// </summary>
        public void OverrideTextSize(float textSize)
        {
            _textSize = textSize;
            _overrideTextSize = true;
        }

        protected override View CreateRowView(View convertView, object item)
        {
            View row = convertView;
            // Entries that are not DetailItem return convertView untouched.
            DetailItem viewItem = item as DetailItem;
            if (viewItem != null)
            {
                if (_nameValueOnSameLine || viewItem.NameValueOnSameLine)
                {
                    NameValueRowHolder hl;

                    if (row != null && row.Tag is NameValueRowHolder)
                    {
                        hl = (NameValueRowHolder)row.Tag;
                    }
                    else
                    {
                        LayoutInflater inflater = (LayoutInflater)this.Context.GetSystemService(StringTable.TextAt44522Len30());
                        row = inflater.Inflate(Resource.Layout.listitem_detail, null);
                        hl = new NameValueRowHolder();

                        hl.NameTextView = row.FindViewById<TextView>(Resource.Id.detail_name);
                        hl.ValueTextView = row.FindViewById<TextView>(Resource.Id.detail_value);
                        row.Tag = hl;
                    }

                    if (hl.NameTextView != null)
                    {
                        hl.NameTextView.Text = viewItem.Name;
                        if (_overrideTextSize)
                        {
                            hl.NameTextView.TextSize = _textSize;
                        }

                        // Weights are set only in the side-by-side layout; the cast requires the
                        // text view's layout params to be LinearLayout.LayoutParams, or it throws
                        // InvalidCastException.
                        if (_overrideWeight)
                        {
                            ((LinearLayout.LayoutParams)hl.NameTextView.LayoutParameters).Weight = (float)_nameWeight;
                        }


                    }

                    if (hl.ValueTextView != null)
                    {

                        hl.ValueTextView.Text = viewItem.Value;
                        if (_overrideTextSize)
                        {
                            hl.ValueTextView.TextSize = _textSize;
                        }

                        if (_overrideWeight)
                        {
                            ((LinearLayout.LayoutParams)hl.ValueTextView.LayoutParameters).Weight = (float)_valueWeight;
                        }

                    }
                }
                else
                {
                    // Compact rows receive only the text-size override, never weights.
                    CompactNameValueHolder hl;

                    if (row != null && row.Tag is CompactNameValueHolder)
                    {
                        hl = (CompactNameValueHolder)row.Tag;
                    }
                    else
                    {
                        LayoutInflater inflater = (LayoutInflater)this.Context.GetSystemService(StringTable.TextAt44522Len30());
                        row = inflater.Inflate(Resource.Layout.listitem_detail_compact, null);
                        hl = new CompactNameValueHolder();

                        hl.NameTextView = row.FindViewById<TextView>(Resource.Id.detail_compact_name);
                        hl.ValueTextView = row.FindViewById<TextView>(Resource.Id.detail_compact_value);

                        row.Tag = hl;
                    }

                    if (hl.NameTextView != null)
                    {
                        hl.NameTextView.Text = viewItem.Name;
                        if (_overrideTextSize)
                        {
                            hl.NameTextView.TextSize = _textSize;
                        }
                    }

                    if (hl.ValueTextView != null)
                    {
                        hl.ValueTextView.Text = viewItem.Value;
                        if (_overrideTextSize)
                        {
                            hl.ValueTextView.TextSize = _textSize;
                        }
                    }
                }
            }

            return row;
        }

    }
}
