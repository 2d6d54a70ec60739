using System;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;
using WelmeBex.Resources;

namespace WelmeBex.Mobile.Applications.Adapters
{
    /// <summary>
    /// A spinner's list of enum members, each shown by its description; all members of the enum
    /// unless the caller names some.
    /// </summary>
    public class EnumArrayAdapter<T> : ArrayAdapter<T> where T : struct, Enum
    {
        public EnumArrayAdapter(Context context, int resource) : this(context, resource, Enum.GetValues(typeof(T)).Cast<T>().ToArray())
        {
        }

        public EnumArrayAdapter(Context context, int resource, T[] values) : base(context, resource, values)
        {
        }

        /// <summary>The rows' text size; 0 keeps the layout's.</summary>
        public float TextSize { get; set; }

        /// <summary>The position of a member in the list.</summary>
        public int QO(T value)
        {
            return GetPosition(value);
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            return Describe(base.GetView(position, convertView, parent), position);
        }

        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            return Describe(base.GetDropDownView(position, convertView, parent), position);
        }

        private View Describe(View view, int position)
        {
            if (view is TextView text)
            {
                text.Text = ResourceUtilities.GetDescription(GetItem(position));
                if (TextSize > 0)
                {
                    text.TextSize = TextSize;
                }
            }
            return view;
        }
    }
}
