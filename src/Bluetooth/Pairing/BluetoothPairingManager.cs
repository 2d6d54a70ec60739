/*
 * Keeps one shared manager that runs classic Bluetooth discovery and bonding for an Android
 * activity. BeginDiscovery prepares the device list and asks the adapter to scan.
 * RegisterPairingReceiver subscribes the nested receiver to four broadcast actions. The receiver
 * hands each matching broadcast back through the IBluetoothCallbacks methods, which update the
 * list and raise the public events. TryStartPairing either reports an existing bond at once or
 * asks the device to bond, with the outcome arriving later as a broadcast. The list must exist
 * before broadcasts arrive, the receiver must be registered before scanning to see results, and it
 * must be unregistered on the same activity.
 */
namespace Bluetooth.Pairing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Android.App;
    using Android.Bluetooth;
    using Android.Content;
    using App;

    [Alias("")]
    public partial class BluetoothPairingManager : IBluetoothCallbacks
    {
        /// <summary>
        /// Created once in the constructor and reused, so the object that RegisterPairingReceiver
        /// registers is the same one that UnregisterPairingReceiver removes.
        /// </summary>
        private readonly BluetoothPairingBroadcastReceiver Receiver;
        /// <summary>
        /// Backing field for Instance; it stays null until Instance is first read.
        /// </summary>
        private static BluetoothPairingManager SharedInstance;
        /// <summary>
        /// Null until BeginDiscovery or the DiscoveredDevices setter supplies a list; OnDeviceFound
        /// reads it without a null check.
        /// </summary>
        private List<BluetoothDevice> Devices;

        /// <summary>
        /// Creates the manager on first access and returns that same object on every later access,
        /// so all callers share one device list and one set of event subscribers.
        /// </summary>
        public static BluetoothPairingManager Instance
        {
            get
            {
                if (SharedInstance == null)
                {
                    SharedInstance = new BluetoothPairingManager();
                }
                return SharedInstance;
            }
        }

        /// <summary>
        /// The setter swaps the whole list. The events pass this same list object rather than a
        /// copy, so a handler that holds it sees later additions.
        /// </summary>
        public List<BluetoothDevice> DiscoveredDevices
        {
            get
            {
                return Devices;
            }
            set
            {
                Devices = value;
            }
        }

        /// <summary>
        /// Private, so instances only come from Instance; the receiver is given this manager as its
        /// callback target.
        /// </summary>
        private BluetoothPairingManager()
        {
            Receiver = new BluetoothPairingBroadcastReceiver(this);
        }

        /// <summary>
        /// The list is reset before the adapter null check, so even a false return leaves a fresh
        /// list. BeginDiscovery(null, true) empties the list and returns false, while
        /// BeginDiscovery(adapter, false) keeps earlier devices and returns whatever StartDiscovery
        /// reports.
        /// </summary>
        public bool BeginDiscovery(BluetoothAdapter adapter, bool resetDevices)
        {
            if (resetDevices || DiscoveredDevices == null)
            {
                DiscoveredDevices = new List<BluetoothDevice>();
            }
            if (adapter == null)
            {
                return false;
            }
            return adapter.StartDiscovery();
        }

        /// <summary>
        /// A null adapter is treated as already stopped and reports true; otherwise the adapter's
        /// CancelDiscovery result is returned.
        /// </summary>
        public bool StopDiscovery(BluetoothAdapter adapter)
        {
            if (adapter == null)
            {
                return true;
            }
            return adapter.CancelDiscovery();
        }

        public void RegisterPairingReceiver(Activity activity)
        {
            // The first action goes into the filter constructor and the other three are added,
            // giving the same four actions that OnReceive compares against.
            IntentFilter filter = new IntentFilter(StringTable.aagg());
            filter.AddAction(StringTable.aagk());
            filter.AddAction(StringTable.aagi());
            filter.AddAction(StringTable.aagj());
            activity.RegisterReceiver(Receiver, filter);
        }

        /// <summary>
        /// Pass the activity used in RegisterPairingReceiver, since the shared receiver was
        /// registered on that one.
        /// </summary>
        public void UnregisterPairingReceiver(Activity activity)
        {
            activity.UnregisterReceiver(Receiver);
        }

        /// <summary>
        /// For a device that is already bonded, BondStateChanged is raised synchronously with true,
        /// and the method returns true with AlreadyBonded. Otherwise it returns the result of
        /// CreateBond, so true here only means that bonding began; the final state comes later
        /// through OnBondStateChanged.
        /// </summary>
        public bool TryStartPairing(BluetoothDevice device, out StartPairingStatus status)
        {
            if (device.BondState == Bond.Bonded)
            {
                RaiseBondStateChanged(new BondStateEventArgs(device, true));
                status = StartPairingStatus.AlreadyBonded;
                return true;
            }
            bool started = device.CreateBond();
            status = started ? StartPairingStatus.StartedSuccessfully : StartPairingStatus.Failed;
            return started;
        }

        /// <summary>
        /// Called by the receiver for the aagi action, which it surfaces as DiscoveryStarted.
        /// </summary>
        public void OnConnected()
        {
            RaiseDiscoveryStarted(EventArgs.Empty);
        }

        /// <summary>
        /// Called by the receiver for the aagj action; it hands subscribers the current list, which
        /// is null if no list was ever set.
        /// </summary>
        public void OnDisconnected()
        {
            RaiseDevicesUpdated(new DevicesEventArgs(DiscoveredDevices));
        }

        /// <summary>
        /// Keeps only devices of type Classic or Dual and drops any other type. A device is added
        /// only if the list does not already contain it and holder.IsDifferent returns true for
        /// every listed device. On an empty list All is true, so the first device found is added as
        /// long as Contains is false. DeviceAdded fires only when a device was actually added.
        /// </summary>
        public void OnDeviceFound(BluetoothDevice device)
        {
            // Wrapping the device lets holder.IsDifferent be passed directly to All as its
            // predicate.
            DeviceHolder holder = new DeviceHolder();
            holder.device = device;
            if (holder.device.Type == BluetoothDeviceType.Classic || holder.device.Type == BluetoothDeviceType.Dual)
            {
                if (!DiscoveredDevices.Contains(holder.device) && DiscoveredDevices.All(holder.IsDifferent))
                {
                    DiscoveredDevices.Add(holder.device);
                    RaiseDeviceAdded(new DevicesEventArgs(DiscoveredDevices));
                }
            }
        }

        /// <summary>
        /// Called by the receiver for the aagk action, after the receiver has filtered out every
        /// state other than bonded and none.
        /// </summary>
        public void OnBondStateChanged(BluetoothDevice device, bool isBonded)
        {
            RaiseBondStateChanged(new BondStateEventArgs(device, isBonded));
        }

        public event EventHandler DiscoveryStarted;

        /// <summary>
        /// Copying the event into a local before the null check means that a subscriber removed
        /// between the check and the call cannot cause a null invocation; the other Raise methods
        /// follow the same pattern.
        /// </summary>
        protected void RaiseDiscoveryStarted(EventArgs e)
        {
            EventHandler handler = DiscoveryStarted;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler<DevicesEventArgs> DevicesUpdated;

        protected void RaiseDevicesUpdated(DevicesEventArgs e)
        {
            EventHandler<DevicesEventArgs> handler = DevicesUpdated;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler<DevicesEventArgs> DeviceAdded;

        protected void RaiseDeviceAdded(DevicesEventArgs e)
        {
            EventHandler<DevicesEventArgs> handler = DeviceAdded;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler<BondStateEventArgs> BondStateChanged;

        protected void RaiseBondStateChanged(BondStateEventArgs e)
        {
            EventHandler<BondStateEventArgs> handler = BondStateChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Holds the callbacks interface rather than the manager, so its only path back is through
        /// the IBluetoothCallbacks methods.
        /// </summary>
        private class BluetoothPairingBroadcastReceiver : BroadcastReceiver
        {
            private readonly IBluetoothCallbacks bluetoothPairingDiscoveryResponder;

            public BluetoothPairingBroadcastReceiver(IBluetoothCallbacks responder)
            {
                bluetoothPairingDiscoveryResponder = responder;
            }

            /// <summary>
            /// Compares the intent's action with four string-table values and ignores any other
            /// action. The empty catch discards every exception raised here, including those from
            /// the callbacks and their event handlers, so broadcast handling never throws.
            /// </summary>
            public override void OnReceive(Context context, Intent intent)
            {
                try
                {
                    string action = intent.Action;
                    if (action == StringTable.aagg())
                    {
                        // The as cast yields null when the extra is missing or of another type,
                        // and such broadcasts are skipped.
                        BluetoothDevice device = intent.GetParcelableExtra(StringTable.aagh()) as BluetoothDevice;
                        if (device != null)
                        {
                            bluetoothPairingDiscoveryResponder.OnDeviceFound(device);
                        }
                    }
                    else if (action == StringTable.aagi())
                    {
                        bluetoothPairingDiscoveryResponder.OnConnected();
                    }
                    else if (action == StringTable.aagj())
                    {
                        bluetoothPairingDiscoveryResponder.OnDisconnected();
                    }
                    else if (action == StringTable.aagk())
                    {
                        // int.MinValue is the fallback when the extra is absent, so it matches
                        // neither Bond value and the broadcast is dropped. Only Bonded and None
                        // pass, the intermediate Bonding state is never forwarded, and isBonded is
                        // true only for Bonded.
                        int state = intent.GetIntExtra(StringTable.aagl(), int.MinValue);
                        BluetoothDevice device = intent.GetParcelableExtra(StringTable.aagh()) as BluetoothDevice;
                        if (state == (int)Bond.Bonded || state == (int)Bond.None)
                        {
                            if (device != null)
                            {
                                bool isBonded = state == (int)Bond.Bonded;
                                bluetoothPairingDiscoveryResponder.OnBondStateChanged(device, isBonded);
                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }

        private sealed partial class DeviceHolder
        {
            /// <summary>
            /// Set in OnDeviceFound right after construction, before IsDifferent is used.
            /// </summary>
            public BluetoothDevice device;
        }

        /// <summary>
        /// Reported through the out parameter of TryStartPairing: AlreadyBonded and
        /// StartedSuccessfully go with a true return, and Failed goes with false.
        /// </summary>
        public enum StartPairingStatus : int
        {
            AlreadyBonded = 0,
            StartedSuccessfully = 1,
            Failed = 2,
        }
    }
}
