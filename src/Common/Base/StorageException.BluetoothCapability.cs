namespace Common.Base
{
    public partial class StorageException
    {
        /// <summary>Whether the device the storage belongs to can use Bluetooth.</summary>
        public bool HasBluetoothCapability
        {
            get { return hasBluetoothCapability; }
            private set { hasBluetoothCapability = value; }
        }
    }
}
