/*
 * Starts a settings screen from the held activity, using an intent action taken from the string
 * table; IsSupported reports true unconditionally.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Widget;

namespace Dialogs
{
    internal class SettingsNavigator
    {
        private readonly Activity activity;

        internal SettingsNavigator(Activity activity)
        {
            this.activity = activity;
        }

        internal bool IsSupported
        {
            get { return true; }
        }

        internal void OpenSystemSettings()
        {
            this.activity.StartActivity(new Intent(global::App.StringTable.ewd()));
        }
    }
}
