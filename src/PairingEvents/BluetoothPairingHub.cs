using System;
using Android.App;
using Android.Bluetooth;
using Bluetooth.Pairing;

namespace PairingEvents
{
    /// <summary>
    /// The pairing of Bluetooth adapters as the screens use it: BluetoothPairingManager, with its
    /// events as handlers and a pairing-complete event.
    /// </summary>
    internal class BluetoothPairingHub
    {
        private static readonly BluetoothPairingHub instance = new BluetoothPairingHub();
        private readonly BluetoothPairingManager manager = BluetoothPairingManager.Instance;
        private EventHandler<PairingCompleteEventArgs> pairingComplete;
        private EventHandler<DiscoveryFinishedEventArgs> devicesFound;
        private EventHandler<DiscoveryFinishedEventArgs> discoveryFinished;

        private BluetoothPairingHub()
        {
            manager.BondStateChanged += (sender, e) => pairingComplete?.Invoke(this, new PairingCompleteEventArgs(e.GetDevice(), e.GetIsBonded()));
            manager.DeviceAdded += (sender, e) => devicesFound?.Invoke(this, new DiscoveryFinishedEventArgs(manager.DiscoveredDevices));
            manager.DevicesUpdated += (sender, e) => discoveryFinished?.Invoke(this, new DiscoveryFinishedEventArgs(manager.DiscoveredDevices));
        }

        internal enum StartPairingStatus
        {
            InProgress,
            Started,
            NotEnabled
        }

        internal static BluetoothPairingHub GetInstance() => instance;

        internal void RegisterReceivers(Activity activity) => manager.RegisterPairingReceiver(activity);

        internal void UnregisterReceivers(Activity activity) => manager.UnregisterPairingReceiver(activity);

        internal void AddPairingCompleteHandler(EventHandler<PairingCompleteEventArgs> handler) => pairingComplete += handler;

        internal void RemovePairingCompleteHandler(EventHandler<PairingCompleteEventArgs> handler) => pairingComplete -= handler;

        internal void AddDevicesFoundHandler(EventHandler<DiscoveryFinishedEventArgs> handler) => devicesFound += handler;

        internal void RemoveDevicesFoundHandler(EventHandler<DiscoveryFinishedEventArgs> handler) => devicesFound -= handler;

        internal void AddDiscoveryFinishedHandler(EventHandler<DiscoveryFinishedEventArgs> handler) => discoveryFinished += handler;

        internal void RemoveDiscoveryFinishedHandler(EventHandler<DiscoveryFinishedEventArgs> handler) => discoveryFinished -= handler;

        /// <summary>
        /// With startDiscovery, a new search over the adapter (false without one); otherwise the
        /// devices found so far are handed on again.
        /// </summary>
        internal bool FindDevices(BluetoothAdapter adapter, bool startDiscovery)
        {
            if (startDiscovery)
                return manager.BeginDiscovery(adapter, true);
            devicesFound?.Invoke(this, new DiscoveryFinishedEventArgs(manager.DiscoveredDevices));
            return true;
        }

        internal void CancelDiscovery(BluetoothAdapter adapter) => manager.StopDiscovery(adapter);

        /// <summary>
        /// Starts bonding with the device: Started when bonding began or the device was bonded
        /// already, NotEnabled without an enabled Bluetooth adapter, InProgress otherwise.
        /// </summary>
        internal void StartPairing(BluetoothDevice device, ref StartPairingStatus status)
        {
            if (BluetoothAdapter.DefaultAdapter == null || !BluetoothAdapter.DefaultAdapter.IsEnabled)
            {
                status = StartPairingStatus.NotEnabled;
                return;
            }
            manager.TryStartPairing(device, out BluetoothPairingManager.StartPairingStatus started);
            status = started == BluetoothPairingManager.StartPairingStatus.Failed ? StartPairingStatus.InProgress : StartPairingStatus.Started;
        }
    }

    /// <summary>The end of a pairing: the device, and whether it is bonded now.</summary>
    internal class PairingCompleteEventArgs : EventArgs
    {
        private readonly BluetoothDevice device;
        private readonly bool bonded;

        internal PairingCompleteEventArgs(BluetoothDevice device, bool bonded)
        {
            this.device = device;
            this.bonded = bonded;
        }

        internal bool WasPairedSuccessfully() => bonded;

        internal BluetoothDevice GetPairedDevice() => device;
    }

    /// <summary>The devices a search has found.</summary>
    internal class DiscoveryFinishedEventArgs : EventArgs
    {
        private readonly System.Collections.Generic.List<BluetoothDevice> devices;

        internal DiscoveryFinishedEventArgs(System.Collections.Generic.List<BluetoothDevice> devices)
        {
            this.devices = devices;
        }

        internal System.Collections.Generic.List<BluetoothDevice> GetDevices() => devices;
    }
}
