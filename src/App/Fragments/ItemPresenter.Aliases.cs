namespace App.Fragments
{
    partial class ItemPresenter
    {
        /// <summary>The last scan's items, as the screens it opens read them.</summary>
        internal static Reports.StatusSnapshot CurrentItem => Snapshot;

        internal static Reports.StatusSnapshot DataHolder => Snapshot;
    }
}
