using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using ConnectionTypes;

namespace AdapterProtocol
{
    /// <summary>
    /// A Wi-Fi adapter that discovery found.
    /// </summary>
    internal class DiscoveredAdapter
    {
        private readonly IPAddress address;
        private readonly int port;

        internal DiscoveredAdapter(IPAddress address, int port)
        {
            this.address = address;
            this.port = port;
        }

        internal IPAddress GetAddress()
        {
            return address;
        }

        internal int GetPort()
        {
            return port;
        }
    }

    /// <summary>
    /// Looks for the Wi-Fi adapter where it answers by default (<see cref="IpEndpoint"/>'s
    /// default address and port).
    /// </summary>
    internal static class AdapterDiscovery
    {
        /// <summary>
        /// The adapter, or null when nothing accepts a connection there within the timeout.
        /// </summary>
        internal static Task<DiscoveredAdapter> DiscoverAsync(int timeout)
        {
            return DiscoverAsync(timeout, CancellationToken.None);
        }

        internal static async Task<DiscoveredAdapter> DiscoverAsync(int timeout, CancellationToken token)
        {
            IpEndpoint candidate = IpEndpoint.CreateDefault();
            using (var limit = CancellationTokenSource.CreateLinkedTokenSource(token))
            using (var client = new TcpClient())
            {
                limit.CancelAfter(timeout);
                try
                {
                    await client.ConnectAsync(candidate.GetAddress(), candidate.GetPort(), limit.Token).ConfigureAwait(false);
                    return new DiscoveredAdapter(candidate.GetAddress(), candidate.GetPort());
                }
                catch (Exception e) when (e is SocketException || e is OperationCanceledException && !token.IsCancellationRequested)
                {
                    return null;
                }
            }
        }
    }
}
