namespace WelmeBex.Mobile.Applications
{
    // The adapter setup wizard's resources.
    public partial class Resource
    {
        public partial class Layout
        {
            /// <summary>
            /// The wizard's layouts join the shared Layout class. Their names must stay unique
            /// across all partial files.
            /// </summary>
            public const int activity_obdlink_setup_wizard_root = 2131427800;
            public const int activity_obdlink_setup_wizard_root_list_item = 2131427801;
            public const int activity_obdlink_setup_wizard_interface_setup = 2131427802;
            public const int activity_obdlink_setup_wizard_vehicle_connection = 2131427803;
            public const int dialog_pairing = 2131427359;
        }

        public partial class Id
        {
            /// <summary>
            /// Only names are checked for uniqueness. Two Id constants with the same value would
            /// compile, and FindViewById would return whichever view carries that ID.
            /// </summary>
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
            public const int pairing_devices = 2131230732;
        }

        public partial class Menu
        {
            /// <summary>
            /// Menu resource IDs for the wizard's options menus. Their items are found through Id,
            /// such as action_get_out_of_setup_without_completing.
            /// </summary>
            public const int obd_link_wizard_menu = 2131558800;
            public const int menu_root = 2131558801;
        }

        public partial class Drawable
        {
            /// <summary>
            /// power_off and power_on are separate image resources. The integer only selects the
            /// resource.
            /// </summary>
            public const int power_off = 2131165800;
            public const int power_on = 2131165801;
            public const int photo_power_led = 2131165802;
            public const int button_secondary_normal_shape = 2131165803;
            public const int button_tertiary_normal_shape = 2131165804;
            // The pictures of the adapter kinds and of the setup steps (ResourceLookup.ResourceResolver).
            public const int adapter_standard = 2131165374;
            /// <summary>
            /// The name-to-ID pairs here must stay as they are. Code that builds a resource name
            /// from an adapter kind and a step would otherwise get a different image or none.
            /// </summary>
            public const int adapter_alternate = 2131165375;
            public const int adapter_contrast = 2131165376;
            public const int adapter_minimal = 2131165377;
            public const int setup_start = 2131165365;
            public const int setup_plug_in = 2131165366;
            public const int setup_check_power = 2131165367;
            public const int setup_pair = 2131165368;
            public const int setup_pairing = 2131165369;
            public const int setup_standard_start = 2131165536;
            public const int setup_standard_plug_in = 2131165537;
            public const int setup_standard_check_power = 2131165538;
            public const int setup_start_still = 2131165503;
            public const int standard_plug_in_still = 2131165507;
            public const int standard_check_power_still = 2131165504;
            public const int alternate_plug_in_still = 2131165513;
            public const int alternate_check_power_still = 2131165510;
            public const int alternate_pair_still = 2131165514;
            public const int contrast_plug_in_still = 2131165520;
            public const int contrast_check_power_still = 2131165517;
            public const int contrast_pair_still = 2131165521;
            public const int minimal_plug_in_still = 2131165527;
            public const int minimal_check_power_still = 2131165524;
            public const int minimal_pair_still = 2131165528;
            public const int standard_test_still = 2131165506;
            public const int standard_ignition_still = 2131165505;
            public const int standard_result_still = 2131165509;
            public const int standard_complete_still = 2131165508;
            public const int alternate_test_still = 2131165512;
            public const int alternate_ignition_still = 2131165511;
            public const int alternate_result_still = 2131165516;
            public const int alternate_complete_still = 2131165515;
            public const int contrast_test_still = 2131165519;
            public const int contrast_ignition_still = 2131165518;
            public const int contrast_result_still = 2131165523;
            public const int contrast_complete_still = 2131165522;
            public const int minimal_test_still = 2131165526;
            public const int minimal_ignition_still = 2131165525;
            public const int minimal_result_still = 2131165530;
        }

        public partial class Color
        {
            /// <summary>
            /// Color constants are resource IDs, not ARGB values. Using one directly as a color
            /// gives a meaningless color, so resolve it through the resources first.
            /// </summary>
            public const int whitesmoke = 2131034800;
            public const int cornflowerblue_75_opacity = 2131034801;
        }

        public partial class String
        {
            /// <summary>
            /// String IDs read with GetString. A value with no matching string makes GetString
            /// throw.
            /// </summary>
            public const int wizard_home = 2131820800;
            public const int wizard_exit = 2131820801;
        }
    }
}
