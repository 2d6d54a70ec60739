// Stand-in for Android.Bluetooth.BluetoothDevice (Mono.Android): a remote Bluetooth device.
namespace Android.Bluetooth
{
	public class BluetoothDevice
	{
	}
}
