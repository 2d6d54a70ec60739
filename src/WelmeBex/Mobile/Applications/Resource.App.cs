[assembly: Android.Runtime.ResourceDesigner("WelmeBex.Mobile.Applications.Resource", IsApplication = true)]

namespace WelmeBex.Mobile.Applications
{
    public partial class Resource
    {
        public partial class Layout
        {
            /// <summary>
            /// Layout IDs go to SetContentView or serve as an adapter's row layout. Each value must
            /// equal the ID that the packaged resources give the layout of the same name. Otherwise
            /// inflation loads another layout or fails.
            /// </summary>
            public const int activity_main = 2131427300;
            public const int tabbed_activity = 2131427499;
            public const int menu_buttons = 2131427438;
            public const int dialog_message = 2131427357;
            public const int dialog_yesno_fixedWidth = 2131427301;
            public const int dialog_yesno_checkbox_fixedWidth = 2131427302;
            public const int dialog_unsupported_tool = 2131427585;
            public const int progress_detailed = 2131427555;
            public const int progress_simple = 2131427556;
            public const int dialog_network_selection = 2131427399;
            public const int listitem_network = 2131427400;
            public const int listitem_free_addon = 2131427403;
            public const int listitem_header = 2131427423;
            public const int fragment_vehicle_info = 2131427596;
            public const int listitem_detail = 2131427496;
            public const int listitem_detail_compact = 2131427497;
            public const int fragment_mtf = 2131427610;
            public const int mtf_list_item = 2131427611;
            public const int mtf_summary_item = 2131427612;
            public const int fragment_freeze_frame = 2131427404;
            public const int listview_menulayout = 2131427533;
            public const int DataLogList = 2131427620;
            public const int ListItem_DataLog = 2131427621;
            public const int ListItem_FileDetails = 2131427622;
        }

        public partial class Id
        {
            /// <summary>
            /// FindViewById returns null when no view in the current layout has the ID. A wrong
            /// value here surfaces as a NullReferenceException at the view's first use, not at
            /// lookup.
            /// </summary>
            public const int menuPager = 2131230700;
            public const int menuPages = 2131230701;
            public const int DataLogList_Progress = 2131230900;
            public const int DataLogList_ActiveVehicle = 2131230901;
            public const int ListItemDataLog_DataLog = 2131230902;
            public const int ListItemDataLog_TimeInfo = 2131230903;
            public const int EnableLoggingMenuItem = 2131230904;
            public const int DisableLoggingMenuItem = 2131230905;
            public const int tabbed_activity_tabs = 2131230980;
            public const int tabbed_activity_pager = 2131230982;
            public const int menu_button1 = 2131230910;
            public const int menu_button2 = 2131230911;
            public const int menu_button3 = 2131230912;
            public const int menu_button4 = 2131230913;
            public const int menu_button5 = 2131230914;
            public const int menu_button6 = 2131230915;
            public const int dialog_message_text = 2131230729;
            public const int message = 2131230702;
            public const int checkbox = 2131230703;
            public const int unsupported_tool_message = 2131231344;
            public const int unsupported_tool_checkbox = 2131231345;
            public const int progress_bar = 2131231102;
            public const int progress_message = 2131231723;
            public const int progress_percent = 2131231104;
            public const int progress_percent_of = 2131231103;
            public const int menu_connect = 2131230704;
            public const int menu_disconnect = 2131230705;
            public const int network_selection_list = 2131230797;
            public const int network_selection_message = 2131230798;
            public const int network_selection_vehicle = 2131230799;
            public const int network_row_selected = 2131230793;
            public const int network_row = 2131230794;
            public const int network_row_description = 2131230795;
            public const int network_row_name = 2131230796;
            public const int free_addon_row_name = 2131230801;
            public const int free_addon_row_selected = 2131230802;
            public const int free_addon_row = 2131230803;
            public const int header_text = 2131230881;
            public const int vehicle_info_progress = 2131231452;
            public const int vehicle_info_refresh = 2131231451;
            public const int detail_name = 2131230975;
            public const int detail_value = 2131230976;
            public const int detail_compact_name = 2131230973;
            public const int detail_compact_value = 2131230974;
            public const int progBar = 2131231810;
            public const int menu_item_SelectProtocol = 2131231811;
            public const int menu_item_Refresh = 2131231812;
            public const int TestStatusListItemName = 2131231813;
            public const int TestStatusListItemStatusText = 2131231814;
            public const int TestStatusListItemStatusImage = 2131231815;
            public const int ReadyText = 2131231816;
            public const int ReadyImage = 2131231817;
            public const int MilOnOffText = 2131231818;
            public const int MilOnOffImage = 2131231819;
            public const int NumberStoredCodesText = 2131231820;
            public const int NumberStoredCodesImage = 2131231821;
            public const int ReadinessStatusListItemStatusText = 2131231822;
            public const int ReadinessStatusListItemStatusImage = 2131231823;
            public const int freeze_frame_progress = 2131230808;
            public const int freeze_frame_refresh = 2131230807;
            public const int label = 2131231824;
            public const int value = 2131231825;
            public const int image = 2131231826;
        }

        public partial class Menu
        {
            /// <summary>
            /// Menu IDs name whole menu resources. The items inside them are found through Id, as
            /// menu_connect and menu_disconnect are.
            /// </summary>
            public const int main_menu = 2131558400;
            public const int vehicle_info_menu = 2131558427;
            public const int mtfmenu = 2131558460;
            public const int freeze_frame_menu = 2131558403;
            public const int datalogs = 2131558470;
        }

        public partial class Drawable
        {
            /// <summary>
            /// Drawable IDs identify images in the resources. The integer is a handle to pass to
            /// Android, not image data.
            /// </summary>
            public const int menu_settings = 2131165502;
            public const int menu_diagnostics = 2131165357;
            public const int menu_dashboard = 2131165346;
            public const int menu_maps = 2131165418;
            public const int menu_monitors = 2131165429;
            public const int menu_logs = 2131165407;
            public const int menu_performance = 2131165485;
            public const int notification_icon = 2131165531;
            public const int greencheck = 2131165610;
            public const int redx = 2131165611;
            public const int question = 2131165612;
            public const int pendingcheck = 2131165613;
            public const int question_gray = 2131165614;
            public const int ic_settings_black_24dp = 2131165615;
            public const int ic_menu_black_24dp = 2131165616;
            public const int fs_gauge = 2131165617;
            public const int ic_input_black_24dp = 2131165618;
            public const int fs_blue = 2131165619;
        }

        public partial class String
        {
            /// <summary>
            /// String IDs are read with GetString, as IAPProductDetailsActivity does with
            /// iap_owned. GetString throws if no string resource carries the value.
            /// </summary>
            public const int app_name = 2131820700;
            public const int ok = 2131820754;
            public const int settings = 2131820701;
            public const int diagnostics = 2131820702;
            public const int dashboard = 2131820703;
            public const int maps = 2131820704;
            public const int monitors = 2131820705;
            public const int performance = 2131820706;
            public const int logs = 2131820707;
            public const int connect = 2131820708;
            public const int disconnect = 2131820709;
            public const int refresh = 2131820710;
            public const int readiness_standard = 2131820711;
            public const int enable_logging = 2131820712;
            public const int disable_logging = 2131820713;
        }
    }
}
