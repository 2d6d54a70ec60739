namespace Bluetooth.Pairing
{
    public partial class BluetoothPairingManager
    {
        private sealed partial class DeviceHolder
        {
            /// <summary>Whether the other device has another address than this one.</summary>
            internal bool IsDifferent(Android.Bluetooth.BluetoothDevice other)
            {
                return device.Address != other.Address;
            }
        }
    }
}
