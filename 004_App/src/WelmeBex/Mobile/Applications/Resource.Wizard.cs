namespace WelmeBex.Mobile.Applications
{
    // The adapter setup wizard's resources.
    public partial class Resource
    {
        public partial class Layout
        {
            public const int activity_obdlink_setup_wizard_root = 2131427800;
            public const int activity_obdlink_setup_wizard_root_list_item = 2131427801;
            public const int activity_obdlink_setup_wizard_interface_setup = 2131427802;
            public const int activity_obdlink_setup_wizard_vehicle_connection = 2131427803;
        }

        public partial class Id
        {
            public const int lvDevices = 2131232800;
            public const int llContainer = 2131232801;
            public const int tvName = 2131232802;
            public const int ivPhoto = 2131232803;
            public const int ivGraphicView = 2131232804;
            public const int lblStep = 2131232805;
            public const int gifView = 2131232806;
            public const int btnCurrentStep = 2131232807;
            public const int btnBack = 2131232808;
            public const int vgOBDSetupElements = 2131232809;
            public const int ivPower = 2131232810;
            public const int ivPowerReminder = 2131232811;
            public const int itmLocateBluetoothDevice = 2131232812;
            public const int action_get_out_of_setup_without_completing = 2131232813;
        }

        public partial class Menu
        {
            public const int obd_link_wizard_menu = 2131558800;
            public const int menu_root = 2131558801;
        }

        public partial class Drawable
        {
            public const int power_off = 2131165800;
            public const int power_on = 2131165801;
            public const int photo_power_led = 2131165802;
            public const int button_secondary_normal_shape = 2131165803;
            public const int button_tertiary_normal_shape = 2131165804;
        }

        public partial class Color
        {
            public const int whitesmoke = 2131034800;
            public const int cornflowerblue_75_opacity = 2131034801;
        }

        public partial class String
        {
            public const int wizard_home = 2131820800;
            public const int wizard_exit = 2131820801;
        }
    }
}
