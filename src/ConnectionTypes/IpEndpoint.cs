/*
 * Connection settings that hold an IP address and a port exactly as given, with no checks on
 * either.
 */
namespace ConnectionTypes
{
	public partial class IpEndpoint : Core.ConnectionSettings
	{
		private System.Net.IPAddress address;
		private int port;

		public IpEndpoint(
				System.Net.IPAddress address,
				int port
			) : base()
		{
			this.address = address;
			this.port = port;
		}
	} // class
}
