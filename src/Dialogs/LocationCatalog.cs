using System;
using System.Collections.Generic;

namespace Dialogs
{
    /// <summary>
    /// The kinds of Wi-Fi adapter: one reached at the address and port stored in the settings,
    /// and one whose address is found by discovery.
    /// </summary>
    internal enum LocationKind
    {
        Generic,
        OBDLinkMXWifi,
        IxtaVelMXWifi = OBDLinkMXWifi
    }

    /// <summary>
    /// The Wi-Fi adapters the app offers, their settings, and the Wi-Fi network the phone is on.
    /// </summary>
    internal static class LocationCatalog
    {
        private static readonly List<LocationKind> kinds = new List<LocationKind>();

        /// <summary>Raised when the phone joins another Wi-Fi network.</summary>
        internal static event EventHandler NetworkChanged;

        /// <summary>The kind used until the settings name one.</summary>
        internal static LocationKind DefaultKind
        {
            get { return LocationKind.Generic; }
        }

        /// <summary>The network the last change was raised for.</summary>
        internal static string LastKnownSsid { get; private set; }

        internal static void RegisterDefaults()
        {
            kinds.Clear();
            kinds.Add(LocationKind.Generic);
            kinds.Add(LocationKind.OBDLinkMXWifi);
        }

        /// <summary>The kinds the settings may hold.</summary>
        internal static IList<LocationKind> GetKinds()
        {
            return kinds;
        }

        /// <summary>
        /// The Wi-Fi settings of a kind: the adapter's address and port as stored in the settings.
        /// </summary>
        internal static ConnectionTypes.IpEndpoint GetWifiEndpoint(LocationKind kind)
        {
            return AppBootstrap.Config.GeneralSection.Endpoint;
        }

        internal static string LT()
        {
            return GetCurrentSsid();
        }

        /// <summary>The name of the Wi-Fi network the phone is on, or null.</summary>
        internal static string GetCurrentSsid()
        {
            var wifi = Android.App.Application.Context.GetSystemService(Android.Content.Context.WifiService) as Android.Net.Wifi.WifiManager;
            return wifi?.ConnectionInfo?.SSID;
        }

        internal static void RaiseNetworkChanged(EventArgs e)
        {
            LastKnownSsid = GetCurrentSsid();
            NetworkChanged?.Invoke(null, e);
        }
    }
}
