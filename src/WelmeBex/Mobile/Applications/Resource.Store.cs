namespace WelmeBex.Mobile.Applications
{
    // The add-on store's and the adapter's own screens.
    public partial class Resource
    {
        public partial class Layout
        {
            /// <summary>
            /// Each iap_ layout is a row or screen of the add-on store in StoreActivities.cs.
            /// iap_category_item and iap_product_item are the row layouts passed to the list
            /// adapters.
            /// </summary>
            public const int iap_category_spacer = 2131427413;
            public const int iap_restore_item = 2131427419;
            public const int iap_product_header = 2131427426;
            /// <summary>
            /// Layout.iap_list and Id.iap_list share a name. StoreActivities passes the layout to
            /// SetContentView and the ID to FindViewById, and swapping the two compiles but leaves
            /// FindViewById returning null.
            /// </summary>
            public const int iap_list = 2131427950;
            public const int iap_category_item = 2131427951;
            public const int iap_product_item = 2131427952;
            public const int iap_product_details = 2131427953;
            public const int ixtavel_registration = 2131427528;
            public const int ixtavel_firmware = 2131427954;
            public const int ixtavel_setting = 2131427955;
        }

        public partial class Id
        {
            public const int iap_category_spacer_text = 2131230846;
            public const int iap_category_row = 2131230847;
            public const int iap_category_count = 2131230850;
            public const int iap_category_name = 2131230852;
            public const int iap_restore_row = 2131230873;
            public const int iap_restore_text = 2131230874;
            public const int iap_product_header_text = 2131230891;
            public const int iap_product_action = 2131230861;
            public const int iap_product_progress = 2131230863;
            public const int iap_product_progress_text = 2131230864;
            public const int iap_product_row = 2131230865;
            public const int iap_product_status = 2131230866;
            public const int iap_product_icon = 2131230867;
            public const int iap_product_count = 2131230870;
            public const int iap_product_name = 2131230872;
            public const int ixtavel_registration_email = 2131231045;
            public const int ixtavel_registration_first_name = 2131231047;
            public const int ixtavel_registration_last_name = 2131231049;
            public const int ixtavel_registration_contact = 2131231050;
            public const int ixtavel_registration_message = 2131231051;
            public const int iap_list = 2131239150;
            public const int iap_details_description = 2131239151;
            public const int iap_details_price = 2131239152;
            public const int iap_details_owned = 2131239153;
            /// <summary>
            /// IAPProductDetailsActivity hides iap_details_buy when the product is owned and
            /// disables it while a purchase is under way.
            /// </summary>
            public const int iap_details_buy = 2131239154;
            public const int iap_details_restore = 2131239155;
            public const int ixtavel_firmware_version = 2131239156;
            public const int ixtavel_firmware_update = 2131239157;
            public const int ixtavel_setting_label1 = 2131239158;
            public const int ixtavel_setting_value1 = 2131239159;
            public const int ixtavel_setting_label2 = 2131239160;
            public const int ixtavel_setting_value2 = 2131239161;
            public const int ixtavel_setting_save = 2131239162;
        }

        public partial class Drawable
        {
            /// <summary>
            /// Drawable IDs for product row states. The integer is a resource handle, not the
            /// image.
            /// </summary>
            public const int iap_retry = 2131165359;
            public const int iap_download = 2131165360;
            public const int iap_stop = 2131165361;
            public const int iap_complete = 2131165544;
        }

        public partial class String
        {
            /// <summary>
            /// ShowState picks one of these two strings from IsOwnedOrLicensed, so each needs a
            /// resource.
            /// </summary>
            public const int iap_owned = 2131820950;
            public const int iap_not_owned = 2131820951;
            public const int ixtavel_firmware_none = 2131820952;
            public const int ixtavel_save = 2131820953;
            public const int ixtavel_setting_refused = 2131820954;
            public const int ixtavel_bluetooth_name = 2131820955;
            public const int ixtavel_bluetooth_cod = 2131820956;
            public const int ixtavel_sleep = 2131820957;
            public const int ixtavel_wakeup = 2131820958;
            public const int ixtavel_sleep_wakeup = 2131820959;
            public const int ixtavel_firmware_version = 2131820960;
        }
    }
}
