using Android.Bluetooth;

namespace Core
{
	public partial class AddressedDeviceException
	{
		/// <summary>
		/// The address of the adapter the failure concerns, shown under the message.
		/// </summary>
		public string __nce6d69ce9c023011479a2227()
		{
			return address;
		}
	}

	public partial class BluetoothDeviceException
	{
		/// <summary>
		/// The device that must be paired before it can be reached.
		/// </summary>
		public BluetoothDevice __nd785e59be3df9b1b7cc38479()
		{
			return device;
		}
	}
}
