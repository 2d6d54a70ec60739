using System.Collections.Generic;
using Android.Widget;

namespace WelmeBex.Mobile.Applications
{
    /// <summary>
    /// A screen of one list. The items to show are handed over through <see cref="PendingItems"/>
    /// before the screen is started; the screen reads and clears them.
    /// </summary>
    public abstract class ListViewActivityBase : AndroidX.AppCompat.App.AppCompatActivity
    {
        internal static List<Settings.PidSupport.SyncItem> PendingItems { get; set; }

        protected ListView listView;

        protected IListAdapter adapter;
    }
}
