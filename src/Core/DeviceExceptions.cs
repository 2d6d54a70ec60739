using Android.Bluetooth;

namespace Core
{
	public partial class AddressedDeviceException
	{
		/// <summary>
		/// The address of the adapter the failure concerns, shown under the message.
		/// </summary>
		public string GetAddress()
		{
			return address;
		}
	}

	public partial class BluetoothDeviceException
	{
		/// <summary>
		/// The device that must be paired before it can be reached.
		/// </summary>
		public BluetoothDevice GetDevice()
		{
			return device;
		}
	}
}
