/*
 * An exception that carries, besides its message, a flag for whether Bluetooth capability was
 * present.
 */
namespace Common.Base
{
    using System;

    public partial class StorageException : Exception
    {
        private bool hasBluetoothCapability;
        public StorageException(string message, bool hasBluetoothCapability) : base(message)
        {
            this.HasBluetoothCapability = hasBluetoothCapability;
        }
    }
}
