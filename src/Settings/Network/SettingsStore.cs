/*
 * Holds settings types: a store that keeps the Wi-Fi manager it was given, plus plain preference
 * and network configuration objects with default values.
 */
namespace Settings.Network
{
    using App;

    public class SettingsStore
    {
        private readonly Core.WifiManager Wifi;
        public SettingsStore(Core.WifiManager wifi)
        {
            Wifi = wifi;
        }
        private static class StoreKeys
        {
            internal static readonly string firstKey;
            internal static readonly string secondKey;
            internal static readonly string thirdKey;
            /// <summary>
            /// Runs once before StoreKeys is first used and reads the three keys from the string
            /// table, so they stay fixed afterwards.
            /// </summary>
            static StoreKeys()
            {
                firstKey = StringTable.aagd();
                secondKey = StringTable.aage();
                thirdKey = StringTable.aagf();
            }
        }
    }
    public class PreferenceItem
    {
        private string Name;
        private bool IsEnabled;
        private bool IsVisible;
        /// <summary>
        /// Both retry fields default to 5 unless they are changed elsewhere.
        /// </summary>
        private int RetryCount = 5;
        private int RetryInterval = 5;
    }
    public class NetworkConfig
    {
        private SignOption Option;
        private double Tolerance = 0.2;
        private int TimeoutMilliseconds = 1000;
    }
}
