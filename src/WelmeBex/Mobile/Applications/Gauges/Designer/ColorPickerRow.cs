using Android.Content;
using Android.Util;
using Android.Widget;

namespace WelmeBex.Mobile.Applications.Gauges.Designer
{
    /// <summary>A row with a label and the colour chosen.</summary>
    public class ColorPickerRow : LinearLayout
    {
        private readonly TextView label;
        /// <summary>
        /// Holds System.Drawing.Color's default, Color.Empty, until a colour is set.
        /// </summary>
        private System.Drawing.Color selectedColor;

        public ColorPickerRow(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            label = new TextView(context);
            AddView(label);
        }

        internal System.Drawing.Color SelectedColor
        {
            get => selectedColor;
            // Only stores the value. Nothing on screen changes when it is set.
            set => selectedColor = value;
        }

        internal void SetLabel(string text) => label.Text = text;
    }
}
