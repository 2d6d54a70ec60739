namespace WelmeBex.Mobile.Applications
{
    public partial class Resource
    {
        public partial class Layout
        {
            /// <summary>
            /// These names join the same Layout, Id, Drawable, Menu and String classes as
            /// Resource.App.cs. A name already used in the same nested class there will not
            /// compile.
            /// </summary>
            public const int fragment_stored_items = 2131427140;
            public const int test_result_row = 2131427584;
            public const int supported_pids_viewer = 2131427364;
            public const int vehicle_feature_viewer = 2131427141;
            public const int list_item_definition = 2131427142;
        }

        public partial class Id
        {
            public const int stored_items_progress = 2131231140;
            public const int stored_items_refresh = 2131231141;
            public const int stored_items_clear = 2131231142;
            public const int supported_pids_list = 2131230739;
            public const int vehicleFeatures_LinearLayout = 2131231143;
            public const int vehicleFeatures_clearButton = 2131231144;
            public const int definitionTextView = 2131231145;
            public const int test_result_failed = 2131231338;
            public const int test_result_passed = 2131231339;
            public const int test_result_title = 2131231340;
            public const int test_result_icon = 2131231341;
            public const int test_result_comment = 2131231342;
            public const int test_result_score = 2131231343;
        }

        public partial class Drawable
        {
            public const int test_passed = 2131165316;
            public const int test_failed = 2131165470;
            public const int test_not_available = 2131165542;
        }

        public partial class Menu
        {
            public const int stored_items_menu = 2131558140;
        }

        public partial class String
        {
            /// <summary>
            /// clear and clear_codes are separate string resources. Swapping one for the other
            /// compiles and shows the other text.
            /// </summary>
            public const int trouble_codes = 2131820140;
            public const int clear_codes = 2131820141;
            public const int clear = 2131820142;
        }
    }
}
