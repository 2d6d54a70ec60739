using System.Threading;
using System.Threading.Tasks;
using AdapterProtocol;
using Core;
using WelmeBex.Resources.General;

namespace ConnectionTypes
{
    /// <summary>
    /// The Wi-Fi adapter's settings from <see cref="AdapterDiscovery"/>.
    /// </summary>
    internal static class WifiDiscovery
    {
        /// <summary>
        /// The endpoint discovery found; a discovery that found nothing ends in an error-coded
        /// exception.
        /// </summary>
        internal static IpEndpoint GetFoundEndpoint(Task<DiscoveredAdapter> discovery)
        {
            DiscoveredAdapter found = discovery.Result;
            if (found == null)
            {
                throw new ErrorCodedDeviceException(Strings.ConnectionFailureText, string.Empty, ConnectionError.WiFiUnableToEstablishAConnection);
            }
            return new IpEndpoint(found.GetAddress(), found.GetPort());
        }

        internal static DiscoveredAdapter DiscoverAdapter(int timeout, CancellationToken token)
        {
            return AdapterDiscovery.DiscoverAsync(timeout, token).Result;
        }
    }

    /// <summary>
    /// Which connection modes reach a vehicle through an adapter.
    /// </summary>
    internal static class AdapterConnectionModes
    {
        internal static bool UsesAdapter(ConnectionMode mode)
        {
            return mode == ConnectionMode.Bluetooth || mode == ConnectionMode.BluetoothLowEnergy || mode == ConnectionMode.Usb || mode == ConnectionMode.Wifi;
        }
    }
}
