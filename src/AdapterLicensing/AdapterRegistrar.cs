/*
 * Registers the adapter named by the current connection preferences. RegisterCurrentAdapter
 * resolves an endpoint for the saved mode and falls back to network discovery for one Wi-Fi
 * adapter type. Register then connects a session to that endpoint. When the connected adapter's
 * serial number is not yet in the device database, a record built from the session is saved;
 * otherwise nothing is written.
 */
using System;
using WelmeBex.Resources;
using App;
using Dialogs;
using ConnectionTypes;
using AdapterProtocol;

namespace AdapterLicensing
{
    internal static class AdapterRegistrar
    {
        /// <summary>
        /// Register the adapter of the current connection settings.
        /// </summary>
        /// <returns>true if the adapter could be reached</returns>
        internal static bool RegisterCurrentAdapter()
        {
            ConnectionMode mode = AppBootstrap.Preferences2.Current.Mode;
            Core.ConnectionSettings endpoint = AppBootstrap.ConnectionService.GetEndpoint(mode);
            // Discovery is tried only when no endpoint is stored, the mode is Wi-Fi and the chosen
            // adapter type is IxtaVelMXWifi; any other null endpoint is passed to Register as it
            // is.
            if (endpoint == null && mode == ConnectionMode.Wifi && AppBootstrap.Preferences2.Current.AdapterType == LocationKind.IxtaVelMXWifi)
            {
                endpoint = DiscoverWifiEndpoint();
            }
            return Register(mode, endpoint);
        }

        private static bool Register(ConnectionMode mode, Core.ConnectionSettings endpoint)
        {
            using (AdapterSession session = new AdapterSession(null, null))
            {
                session.Configure(mode, endpoint);
                if (session.Connect())
                {
                    // The method returns true whenever Connect succeeds, even when the serial
                    // number is already known and nothing is saved.
                    if (!DeviceDatabase.ContainsSerialNumber(AppBootstrap.DatabaseDirectory, session.GetSerialNumber()))
                    {
                        DeviceRecord record = new DeviceRecord
                        {
                            Name = ResourceUtilities.GetDescription(session.GetDeviceType()),
                            SerialNumber = session.GetSerialNumber(),
                            ModelCode = session.GetDeviceType().ToString((string)StringTable.EnumValueFormat()),
                            FirmwareVersion = (string)StringTable.ReadText7134Len10(),
                            RegisteredAt = DateTime.Now
                        };
                        DeviceDatabase.SaveDevice(AppBootstrap.DatabaseDirectory, record);
                        session.Disconnect();
                    }
                    return true;
                }
                return false;
            }
        }

        private static IpEndpoint DiscoverWifiEndpoint()
        {
            IpEndpoint endpoint = IpEndpoint.CreateDefault();
            try
            {
                // Blocks the caller until the discovery task completes; a null result or any
                // exception, including one wrapped by the task, leaves the endpoint from
                // CreateDefault.
                DiscoveredAdapter found = AdapterDiscovery.DiscoverAsync(30000).Result;
                if (found != null)
                {
                    endpoint = new IpEndpoint(found.GetAddress(), found.GetPort());
                }
            }
            catch
            {
            }
            return endpoint;
        }
    }
}
