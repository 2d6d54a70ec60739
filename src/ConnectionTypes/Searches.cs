using System;
using System.Linq;
using Android.Bluetooth;
using ConnectionTypes;

namespace BluetoothAutoConnect
{
    /// <summary>
    /// Auto-connect's Bluetooth search: whether the adapter the settings name (or any, when they
    /// name none) is among the phone's paired devices.
    /// </summary>
    internal class BluetoothAdapterSearch : IDisposable
    {
        private bool canceled;

        internal bool HasPairedAdapter(ProfileSettings settings)
        {
            BluetoothAdapter adapter = settings.Adapter;
            if (canceled || adapter == null || !adapter.IsEnabled)
            {
                return false;
            }
            string wanted = settings.GetAddress();
            return adapter.BondedDevices.Any(device => string.IsNullOrEmpty(wanted) || string.Equals(device.Address, wanted, StringComparison.OrdinalIgnoreCase));
        }

        internal void Cancel()
        {
            canceled = true;
        }

        public void Dispose()
        {
        }
    }
}

namespace ConnectionTypes
{
    /// <summary>
    /// Auto-connect's Bluetooth LE search. The app has no Bluetooth LE transport, so the search
    /// ends at once without an adapter.
    /// </summary>
    internal class BleAdapterSearch : IDisposable
    {
        internal void StartSearch(Action onFinished)
        {
            onFinished();
        }

        internal bool HasFoundAdapter()
        {
            return false;
        }

        public void Dispose()
        {
        }
    }
}
