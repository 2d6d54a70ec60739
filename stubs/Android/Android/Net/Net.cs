// Stand-in for Android.Net (Mono.Android): Uri, and connectivity/Wi-Fi managers reporting one connected Wi-Fi network.
using System;

namespace Android.Net
{
	public class Uri : Java.Lang.Object, Android.OS.IParcelable
	{
		readonly string text;
		Uri(string text) { this.text = text; }
		public static Uri Parse(string uriString) => new Uri(uriString);
		public static Uri FromFile(Java.IO.File file) => new Uri("file://" + file.AbsolutePath);
		public string Scheme => text.Contains(':') ? text.Substring(0, text.IndexOf(':')) : null;
		public string Path => Scheme == "file" ? text.Substring(7) : System.Uri.TryCreate(text, UriKind.Absolute, out var u) ? u.AbsolutePath : text;
		public string Host => System.Uri.TryCreate(text, UriKind.Absolute, out var u) ? u.Host : null;
		public string LastPathSegment => System.IO.Path.GetFileName(Path);
		public override string ToString() => text;
	}

	public enum ConnectivityType { Mobile = 0, Wifi = 1, Ethernet = 9 }

	public class ConnectivityManager : Java.Lang.Object
	{
		public NetworkInfo ActiveNetworkInfo => new NetworkInfo();
		public Network ActiveNetwork => new Network();
		public NetworkCapabilities GetNetworkCapabilities(Network network) => new NetworkCapabilities();
		public bool BindProcessToNetwork(Network network) => true;
	}

	public class Network : Java.Lang.Object { }

	public enum TransportType { Cellular = 0, Wifi = 1, Ethernet = 3 }
	public enum NetCapability { Internet = 12, Validated = 16 }

	public class NetworkCapabilities : Java.Lang.Object
	{
		public bool HasTransport(TransportType transportType) => transportType == TransportType.Wifi;
		/// <summary>
		/// Every capability is reported present here; Android reports only those the network has.
		/// </summary>
		public bool HasCapability(NetCapability capability) => true;
	}

	public class NetworkInfo : Java.Lang.Object
	{
		public bool IsConnected => true;
		public bool IsConnectedOrConnecting => true;
		public bool IsAvailable => true;
		public ConnectivityType Type => ConnectivityType.Wifi;
		public string TypeName => "WIFI";
		public string ExtraInfo => "\"OBDII-SIM\"";
	}
}

namespace Android.Net.Wifi
{
	public class WifiManager : Java.Lang.Object
	{
		public bool IsWifiEnabled => true;
		public WifiInfo ConnectionInfo => new WifiInfo();
	}

	public class WifiInfo : Java.Lang.Object
	{
		public string SSID => "\"OBDII-SIM\"";
		public string BSSID => "02:00:00:00:00:02";
		public int IpAddress => 0x0100007f;
		public int NetworkId => 1;
		public int Rssi => -50;
	}
}
