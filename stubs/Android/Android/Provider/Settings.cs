// Stand-in for Android.Provider.Settings (Mono.Android): the system settings screens' actions.
namespace Android.Provider
{
	public static class Settings
	{
		public const string ActionSettings = "android.settings.SETTINGS";
		public const string ActionBluetoothSettings = "android.settings.BLUETOOTH_SETTINGS";
		public const string ActionWifiSettings = "android.settings.WIFI_SETTINGS";
		public const string ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS";
		public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
	}
}
