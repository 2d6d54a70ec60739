#pragma warning disable 1591

namespace WelmeBex.Mobile.Applications {
	
	
	public partial class Resource {
		
		/// <summary>XML resources used within the app.</summary>
		public partial class Xml {
			
			// aapt resource value: 0x7f140000
			public const int about_preferences = 2132017152;
			
			// aapt resource value: 0x7f140001
			public const int advanced_preferences = 2132017153;
			
			// aapt resource value: 0x7f140002
			public const int communications_preferences = 2132017154;
			
			// aapt resource value: 0x7f140003
			public const int device_filter = 2132017155;
			
			// aapt resource value: 0x7f140004
			public const int file_provider_paths = 2132017156;
			
			// aapt resource value: 0x7f140005
			public const int general_preferences = 2132017157;
			
			// aapt resource value: 0x7f140006
			public const int image_share_filepaths = 2132017158;
			
			// aapt resource value: 0x7f140007
			public const int logging_preferences = 2132017159;
			
			// aapt resource value: 0x7f140008
			public const int obdlinkconfiguration_preferences = 2132017160;
			
			// aapt resource value: 0x7f140009
			public const int preferences = 2132017161;
			
			// aapt resource value: 0x7f14000a
			public const int root_preferences = 2132017162;
			
			// aapt resource value: 0x7f14000b
			public const int xamarin_essentials_fileprovider_file_paths = 2132017163;
			
			static Xml() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml() {
			}
		}
		
		/// <summary>Attributes that are set on a styleable resource.</summary>
		public partial class Styleable {
			
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591
