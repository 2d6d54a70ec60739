/*
 * Opens a link by starting an intent whose action and URI both come from the string table, and
 * shows a short toast instead when no installed app can handle it.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Widget;

namespace Dialogs
{
    internal static class BrowserLauncher
    {
        internal static void OpenLink(Context c)
        {
            Intent intent = new Intent(global::App.StringTable.ReadText1476Len52());
            Uri data = Uri.Parse(global::App.StringTable.ewg());
            intent.SetData(data);
            try
            {
                c.StartActivity(intent);
            }
            catch (ActivityNotFoundException _)
            {
                Toast.MakeText(c, global::App.StringTable.ReadText42256Len52(), ToastLength.Short).Show();
            }
        }
    }
}
