namespace WelmeBex.Mobile.Applications
{
    public partial class Resource
    {
        public partial class Xml
        {
            /// <summary>The advanced settings screen (advanced_preferences).</summary>
            public const int settingsadvanced = advanced_preferences;
        }

        public partial class Layout
        {
            /// <summary>
            /// These layouts are inflated by ID. The two settings screens under Xml are preference
            /// resources, not layouts.
            /// </summary>
            public const int settingsadvancedcustomsequence = 2131427700;
            public const int settingsadvancedunsupportedcommands = 2131427701;
            public const int listitem_name_value = 2131427495;
        }

        public partial class String
        {
            public const int about_web_page_title = 2131820769;
            public const int about_website_title = 2131820545;
        }

        public partial class Menu
        {
            public const int settings_transfer_menu = 2131558420;
        }

        public partial class Id
        {
            /// <summary>
            /// settings_export and settings_import share the class with every other Id constant. A
            /// name reused from another partial file stops the build.
            /// </summary>
            public const int settings_export = 2131231327;
            public const int settings_import = 2131231328;
            public const int name_value_delete = 2131230969;
            public const int name_value_name = 2131230970;
            public const int name_value_tag = 2131230971;
            public const int name_value_value = 2131230972;
            public const int TB_InitializationList = 2131231900;
            public const int TB_UnsupportedCommands = 2131231901;
            public const int CB_RememberUnsupportedCommands = 2131231902;
            public const int CB_EnableUnsupportedCommands = 2131231903;
        }
    }
}
