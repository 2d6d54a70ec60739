namespace App.Views
{
    using Android.App;
    using Android.Widget;

    /// <summary>The views and state of a graph settings row.</summary>
    internal partial class FrameSelectorRow
    {
        private Activity activity;
        private Logging.ListItem selectedItem;
        private CheckBox mainCheckBox;
        private CheckBox secondaryCheckBox;
        private WelmeBex.Mobile.Applications.Gauges.Designer.ColorPickerRow colorPicker;
        private LinearLayout selectorLayout;
        private TextView nameText;
        private ImageView statusImage;
    }
}
