/*
 * Wraps the device's Bluetooth adapter, looked up once and cached in static fields. Every member
 * reads it through Adapter and falls back to false, no request or an empty list when there is
 * none. FilterKnownDevices then narrows bonded devices by name unless a preference turns filtering
 * off.
 */
using System.Linq;

namespace Dialogs
{
    internal static class BluetoothHelper
    {
        internal const int DefaultCode = 1;

        private static bool adapterRequested;
        private static Android.Bluetooth.BluetoothAdapter cachedAdapter;

        internal static Android.Bluetooth.BluetoothAdapter Adapter
        {
            get
            {
                if (cachedAdapter == null && !adapterRequested)
                {
                    // Marked before the lookup so that when the service or its adapter is null,
                    // later reads return null without asking the system again.
                    adapterRequested = true;
                    cachedAdapter = ((Android.Bluetooth.BluetoothManager)
                        Android.App.Application.Context.GetSystemService(global::App.StringTable.ewf()))?.Adapter;
                }

                return cachedAdapter;
            }
        }

        internal static bool IsAvailable
        {
            get { return Adapter != null; }
        }

        internal static bool IsEnabled
        {
            get
            {
                Android.Bluetooth.BluetoothAdapter bl = Adapter;
                if (bl == null)
                {
                    return false;
                }

                return bl.IsEnabled;
            }
        }

        internal static bool RequestEnable(
               Android.App.Activity activity,
               AndroidX.Activity.Result.ActivityResultLauncher launcher
           )
        {
            Android.Bluetooth.BluetoothAdapter bl = Adapter;
            // Launches only when an adapter exists and is off. The user's answer comes back
            // through the launcher's registered callback; the return value only says whether a
            // request was made.
            if (bl != null && !bl.IsEnabled)
            {
                Android.Content.Intent i = new Android.Content.Intent(global::App.StringTable.ewe());
                launcher.Launch((Java.Lang.Object)i);
                return true;
            }
            return false;
        }


        internal static System.Collections.Generic.ICollection<Android.Bluetooth.BluetoothDevice> GetBondedDevices(Android.Content.Context context)
        {
            Android.Bluetooth.BluetoothAdapter adapter = Adapter;
            if (adapter != null)
            {
                return adapter.BondedDevices;
            }
            else
            {
                // A new empty list lets callers enumerate without a null check when there is no
                // adapter.
                return new System.Collections.Generic.List<Android.Bluetooth.BluetoothDevice>();
            }
        }

        internal static System.Collections.Generic.ICollection<Android.Bluetooth.BluetoothDevice> FilterKnownDevices(
            System.Collections.Generic.ICollection<Android.Bluetooth.BluetoothDevice> bondedDevices)
        {
            // When this preference flag is true, every bonded device is returned unfiltered.
            if (AppBootstrap.Preferences2.GeneralSection.Flag)
            {
                return bondedDevices;
            }

            // Keeps a device only if its name is non-blank and contains either string-table
            // fragment, ignoring case, so a device with a null or whitespace name is dropped.
            return System.Linq.Enumerable.ToList(System.Linq.Enumerable.Where(bondedDevices,
                device => !string.IsNullOrWhiteSpace(device.Name) && (device.Name.Contains(global::App.StringTable.ReadText58Len14(),
                    System.StringComparison.OrdinalIgnoreCase) || device.Name.Contains(global::App.StringTable.ReadText39074Len26(),
                    System.StringComparison.OrdinalIgnoreCase))));
        }
    }
}
