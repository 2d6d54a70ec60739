/*
 * Hold references to a row's child views so list adapters can rebind recycled rows without looking
 * the views up again. Each holder derives from Java.Lang.Object so it can be stored in a View's
 * Tag, and has only get/set properties with no logic. Because the holder types are distinct, an
 * adapter can tell by type which layout a recycled row was built from.
 */
using UiComponents;

namespace App.Dialogs.Adapters
{
    /// <summary>
    /// Side-by-side name and value row; used by both detail adapters.
    /// </summary>
    [ComponentName("nvvh")]
    internal class NameValueRowHolder : Java.Lang.Object
    {
        private Android.Widget.TextView _nameTextView = null;
        private Android.Widget.TextView _valueTextView = null;
        
        public Android.Widget.TextView NameTextView
        {
            get { return _nameTextView; }
            set { _nameTextView = value; }
        }

        public Android.Widget.TextView ValueTextView
        {
            get { return _valueTextView; }
            set { _valueTextView = value; }
        }

    }

    /// <summary>
    /// Adds an image view to the name and value pair.
    /// </summary>
    [ComponentName("nvivh")]
    internal class NameValueImageRowHolder : Java.Lang.Object
    {
        private Android.Widget.TextView _nameTextView = null;
        private Android.Widget.TextView _valueTextView = null;
        private Android.Widget.ImageView _imageView = null;

        public Android.Widget.TextView NameTextView
        {
            get { return _nameTextView; }
            set { _nameTextView = value; }
        }

        public Android.Widget.TextView ValueTextView
        {
            get { return _valueTextView; }
            set { _valueTextView = value; }
        }

        public Android.Widget.ImageView ImageView
        {
            get { return _imageView; }
            set { _imageView = value; }
        }

    }

    /// <summary>
    /// Used for the stacked compact layout in the detail adapters.
    /// </summary>
    [ComponentName("m.stackedTwoLinerNameValueViewHolder")]
    internal class CompactNameValueHolder : Java.Lang.Object
    {
        private Android.Widget.TextView _nameTextView = null;
        private Android.Widget.TextView _valueTextView = null;

        public Android.Widget.TextView NameTextView
        {
            get { return _nameTextView; }
            set { _nameTextView = value; }
        }

        public Android.Widget.TextView ValueTextView
        {
            get { return _valueTextView; }
            set { _valueTextView = value; }
        }

    }
}
