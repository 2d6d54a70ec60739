// The settings types are also named through the namespace's other name.
global using __n421dd6c30feb9149b349ae67 = ConnectionTypes;

using System.Net;
using Core;
using Reporting;
using WelmeBex.Resources.General;

namespace ConnectionTypes
{
    /// <summary>
    /// The Wi-Fi adapter's address and port, reached through <see cref="TcpConnection"/>.
    /// </summary>
    public partial class IpEndpoint
    {
        /// <summary>The port the adapter listens on unless the settings name another.</summary>
        internal const int DefaultPort = 35000;

        /// <summary>
        /// The endpoint used when none is stored: the adapter on this machine's loopback address.
        /// </summary>
        public static IpEndpoint CreateDefault()
        {
            return new IpEndpoint(IPAddress.Loopback, DefaultPort);
        }

        public IPAddress GetAddress()
        {
            return address;
        }

        public int GetPort()
        {
            return port;
        }

        internal override AdapterConnection CreateConnection(StatusNotifier notifier)
        {
            return new TcpConnection(notifier, this);
        }
    }

    /// <summary>
    /// The mode of the USB adapter's settings, kept as the text it is stored as.
    /// </summary>
    public class AuthMode
    {
        private readonly string name;

        private AuthMode(string name)
        {
            this.name = name;
        }

        public static AuthMode __n9e52cd92026db42f1deabe7f()
        {
            return new AuthMode(nameof(__n9e52cd92026db42f1deabe7f));
        }

        /// <summary>Any non-empty text is a mode.</summary>
        public static bool TryParse(string text, ref AuthMode mode)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            mode = new AuthMode(text);
            return true;
        }

        public override string ToString()
        {
            return name;
        }
    }

    /// <summary>
    /// The application context the USB transport is opened with, and the default user text.
    /// </summary>
    public class AuthDefaults
    {
        public static readonly string __n9011d0a95f31372a374d2349 = nameof(__n9011d0a95f31372a374d2349);

        private readonly Android.Content.Context context;

        public AuthDefaults(Android.Content.Context context)
        {
            this.context = context;
        }

        internal Android.Content.Context Context
        {
            get { return context; }
        }
    }

    /// <summary>
    /// The USB adapter's settings (PreferenceStore.Auth).
    /// </summary>
    public class UsbConnectionSettings : ConnectionSettings
    {
        private readonly AuthMode mode;
        private readonly string user;
        private AuthDefaults defaults;

        public UsbConnectionSettings(AuthMode mode, string user)
        {
            this.mode = mode;
            this.user = user;
        }

        public void SetAuthDefaults(AuthDefaults defaults)
        {
            this.defaults = defaults;
        }

        internal override AdapterConnection CreateConnection(StatusNotifier notifier)
        {
            return new Io.Buffers.StreamBuffer(notifier) { UsbSettings = this, Context = defaults.Context };
        }
    }

    /// <summary>
    /// The Bluetooth LE adapter's settings: the adapter is found by searching, so they hold nothing.
    /// </summary>
    public class BleSettings : ConnectionSettings
    {
        internal override AdapterConnection CreateConnection(StatusNotifier notifier)
        {
            return new UnavailableConnection(notifier, this, ConnectionError.BluetoothLENoCompatibleDevicesFound);
        }
    }

    /// <summary>
    /// A transport the app has no I/O for (Bluetooth LE): connecting fails with the error code of
    /// its kind.
    /// </summary>
    internal class UnavailableConnection : AdapterConnection
    {
        private readonly ConnectionSettings settings;
        private readonly ConnectionError error;

        internal UnavailableConnection(StatusNotifier notifier, ConnectionSettings settings, ConnectionError error) : base(notifier)
        {
            this.settings = settings;
            this.error = error;
        }

        public override ConnectionSettings Settings
        {
            get { return settings; }
        }

        public override string DeviceName
        {
            get { return string.Empty; }
        }

        public override string DeviceAddress
        {
            get { return string.Empty; }
        }

        public override void Connect()
        {
            throw new ErrorCodedDeviceException(Strings.ConnectionFailureText, string.Empty, error);
        }

        public override bool IsReady()
        {
            return false;
        }

        public override void Send(byte[] data)
        {
            throw new NotConnectedException();
        }
    }
}
