namespace WelmeBex.Mobile.Applications
{
    public partial class Resource
    {
        public partial class Layout
        {
            /// <summary>
            /// These names join the shared Layout class. A name already used in another partial
            /// file stops the build.
            /// </summary>
            public const int dialog_add_vehicle = 2131427439;
            public const int dialog_vehicle_selection = 2131427535;
            public const int listitem_vehicle_selector = 2131427536;
            public const int vehicle_editor = 2131427100;
        }

        public partial class Id
        {
            /// <summary>
            /// add_vehicle_* and vehicle_selection_* are view IDs for FindViewById. A value that
            /// matches no view in the current layout returns null.
            /// </summary>
            public const int add_vehicle_caption = 2131230927;
            public const int add_vehicle_name = 2131230929;
            public const int add_vehicle_vin = 2131230931;
            public const int vehicle_selection_caption = 2131231075;
            public const int vehicle_selection_list = 2131231076;
            public const int vehicle_selector_icon = 2131231072;
            public const int vehicle_selector_row = 2131231073;
            public const int vehicle_selector_label = 2131231074;
            public const int vehicle_editor_list = 2131239100;
            public const int vehicle_editor_add = 2131239101;
            public const int vehicle_editor_delete = 2131239102;
        }
    }
}
