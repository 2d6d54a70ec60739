/*
 * Holds small types used around pairing: a disposable scope whose Dispose runs Release, a timeout
 * exception that also keeps a timeout value, and the event data objects that the pairing manager
 * raises.
 */
namespace Bluetooth.Pairing
{
    using System;
    using System.Collections.Generic;
    using Android.Bluetooth;

    public partial class ResourceScope : IDisposable
    {
        private Core.ConnectionHandle Connection;
        private readonly Reporting.StatusNotifier Notifier;
        public ResourceScope()
        {
            Notifier = new Reporting.StatusNotifier();
        }
        /// <summary>
        /// Lets a using block trigger Release, so cleanup happens when the block is left.
        /// </summary>
        public void Dispose()
        {
            Release();
        }
    }

    internal class PairingTimeoutException : TimeoutException
    {
        private readonly double Timeout;
        public PairingTimeoutException(string message, double timeout) : base(message)
        {
            Timeout = timeout;
        }
    }

    public class BondStateEventArgs : EventArgs
    {
        private readonly bool IsBonded;
        private readonly BluetoothDevice Device;
        public BondStateEventArgs(BluetoothDevice device, bool isBonded)
        {
            Device = device;
            IsBonded = isBonded;
        }

        public BluetoothDevice GetDevice() => Device;

        public bool GetIsBonded() => IsBonded;
    }

    /// <summary>
    /// Keeps the list reference it is given, so handlers see the manager's live list rather than a
    /// snapshot.
    /// </summary>
    public class DevicesEventArgs : EventArgs
    {
        private readonly List<BluetoothDevice> Devices;
        public DevicesEventArgs(List<BluetoothDevice> devices)
        {
            Devices = devices;
        }
    }
}
