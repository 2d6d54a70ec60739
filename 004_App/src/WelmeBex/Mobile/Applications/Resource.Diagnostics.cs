namespace WelmeBex.Mobile.Applications
{
    public partial class Resource
    {
        public partial class Layout
        {
            public const int fragment_stored_items = 2131427140;
        }

        public partial class Id
        {
            public const int stored_items_progress = 2131231140;
            public const int stored_items_refresh = 2131231141;
            public const int stored_items_clear = 2131231142;
        }

        public partial class Menu
        {
            public const int stored_items_menu = 2131558140;
        }

        public partial class String
        {
            public const int trouble_codes = 2131820140;
            public const int clear_codes = 2131820141;
        }
    }
}
