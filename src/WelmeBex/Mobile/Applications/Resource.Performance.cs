namespace WelmeBex.Mobile.Applications
{
    public partial class Resource
    {
        public partial class Layout
        {
            public const int fragment_trip_meters = 2131427587;
            public const int listitem_trip_meter = 2131427586;
            public const int fragment_message_log = 2131427457;
            public const int listitem_message = 2131427458;
            public const int tripStatsVw = 2131427713;
            /// <summary>
            /// Layout.Maps and Menu.Maps_menu have different names. Renaming the menu to Maps would
            /// still compile, since they sit in different nested classes.
            /// </summary>
            public const int Maps = 2131427714;
        }

        public partial class Id
        {
            public const int trip_meter_title = 2131231346;
            public const int trip_meter_reset = 2131231347;
            public const int message_log_refresh = 2131230947;
            public const int message_log_send = 2131230948;
            public const int message_text = 2131230949;
            public const int statsContainer = 2131239713;
            public const int bottomContainer = 2131239714;
            public const int prevHistoryBtn = 2131239715;
            public const int nextHistoryBtn = 2131239716;
            public const int statsTypeSettingChanged = 2131239717;
            public const int timePeriodSettingChanged = 2131239718;
            public const int MileLineValue = 2131239719;
            public const int mapColorBar = 2131239720;
            public const int buttonActions = 2131239721;
            public const int map = 2131239722;
            public const int map_value = 2131239723;
            public const int map_type = 2131239724;
            public const int map_clear = 2131239725;
        }

        public partial class String
        {
            /// <summary>
            /// trip_meter_reset, message_log_refresh, message_log_send, map_value, map_type and
            /// map_clear each exist in both Id and String. Qualify them with the right nested
            /// class: the wrong one still compiles as an int.
            /// </summary>
            public const int trip_meter_reset = 2131821713;
            public const int message_log_refresh = 2131821714;
            public const int message_log_send = 2131821715;
            public const int trip_stats_earlier = 2131821716;
            public const int trip_stats_later = 2131821717;
            public const int trip_stats_measure = 2131821718;
            public const int trip_stats_period = 2131821719;
            public const int message_log = 2131821720;
            public const int map_value = 2131821721;
            public const int map_type = 2131821722;
            public const int map_clear = 2131821723;
        }

        public partial class Menu
        {
            /// <summary>
            /// message_log is a menu here and a string in String. The layout that pairs with it is
            /// named fragment_message_log.
            /// </summary>
            public const int message_log = 2131558411;
            public const int settingsVw = 2131558713;
            public const int Maps_menu = 2131558714;
        }
    }
}
