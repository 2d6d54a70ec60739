namespace WelmeBex.Mobile.Applications
{
    public partial class Resource
    {
        public partial class Layout
        {
            /// <summary>
            /// fragment_graph is a layout and Menu.graph is a menu. Both are plain ints, so passing
            /// one where the other is expected compiles and loads the wrong resource.
            /// </summary>
            public const int fragment_graph = 2131427408;
            public const int dialog_graph_settings = 2131427410;
            public const int listitem_graph_item = 2131427409;
            public const int fragment_statistics = 2131427532;
            public const int listitem_statistics = 2131427534;
            public const int listitem_loggable_group = 2131427630;
            public const int listitem_loggable_item = 2131427631;
        }

        public partial class Id
        {
            public const int graph_container = 2131230824;
            public const int loggable_group_layout = 2131230889;
            public const int loggable_group_name = 2131230888;
            public const int loggable_group_count = 2131230890;
            public const int loggable_item_layout = 2131230894;
            public const int loggable_item_name = 2131230895;
            public const int loggable_item_single = 2131230893;
            public const int loggable_item_check = 2131230892;
            public const int statistics_item_latest = 2131231061;
            public const int statistics_item_maximum = 2131231062;
            public const int statistics_item_minimum = 2131231063;
            public const int statistics_item_name = 2131231064;
            public const int statistics_item_value = 2131231065;
            public const int statistics_reset = 2131231057;
            public const int statistics_edit = 2131231058;
            public const int graph_settings = 2131230840;
            public const int graph_start = 2131230841;
            public const int graph_stop = 2131230842;
        }

        public partial class String
        {
            /// <summary>
            /// graph_settings, graph_start, graph_stop, statistics_reset and statistics_edit exist
            /// in both Id and String with different values. Passing Resource.Id.graph_start to
            /// GetString compiles, because both are int, but finds the wrong string or none.
            /// </summary>
            public const int graph_settings = 2131821700;
            public const int graph_start = 2131821701;
            public const int graph_stop = 2131821702;
            public const int statistics_reset = 2131821703;
            public const int statistics_edit = 2131821704;
        }

        public partial class Menu
        {
            public const int graph = 2131558405;
            public const int statistics = 2131558418;
        }
    }
}
