using Android.Bluetooth;
using Core;
using Reporting;

namespace ConnectionTypes
{
    /// <summary>
    /// The Bluetooth adapter's settings: the address of the paired adapter to use (empty for the
    /// first paired one), as stored in the settings, with the phone's Bluetooth adapter.
    /// </summary>
    public class ProfileSettings : ConnectionSettings
    {
        private readonly string address;
        private bool remember;
        private bool reconnect;
        private BluetoothAdapter adapter;

        public ProfileSettings(string text)
        {
            address = text ?? string.Empty;
        }

        public static ProfileSettings CreateDefault()
        {
            return new ProfileSettings(string.Empty);
        }

        /// <summary>The text the settings are stored as.</summary>
        public string GetAddress()
        {
            return address;
        }

        public void SetRemember(bool remember)
        {
            this.remember = remember;
        }

        public void SetReconnect(bool reconnect)
        {
            this.reconnect = reconnect;
        }

        public void SetAdapter(BluetoothAdapter adapter)
        {
            this.adapter = adapter;
        }

        internal BluetoothAdapter Adapter
        {
            get { return adapter; }
        }

        internal override AdapterConnection CreateConnection(StatusNotifier notifier)
        {
            return new BluetoothConnection(notifier, this);
        }
    }
}
