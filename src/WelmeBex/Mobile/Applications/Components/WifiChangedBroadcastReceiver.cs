/*
 * Reacts to the broadcast whose action matches StringTable.WifiChangedAction(): when
 * LocationCatalog's current SSID is non-empty and differs from LastKnownSsid, it raises the
 * network-changed event. Exceptions are logged through the app profile rather than escaping
 * OnReceive.
 */
using Android.Content;
using EventArgs = System.EventArgs;
using Dialogs;

namespace WelmeBex.Mobile.Applications.Components
{
    public class WifiChangedBroadcastReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            try
            {
                if (intent.Action == global::App.StringTable.WifiChangedAction())
                {
                    string SsidNow = LocationCatalog.GetCurrentSsid();
                    if (!string.IsNullOrEmpty(SsidNow) && SsidNow != LocationCatalog.LastKnownSsid)
                    {
                        global::Dialogs.LocationCatalog.RaiseNetworkChanged(EventArgs.Empty);
                    }
                }
            }
            catch (System.Exception exception)
            {
                global::Dialogs.AppBootstrap.Profile.LogException(exception);
            }
        }
    }
}
