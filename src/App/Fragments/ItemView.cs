namespace App.Fragments
{
    /// <summary>The status items a scan reads, in the order it reads them.</summary>
    internal enum StatusItem
    {
        Primary,
        Secondary,
        Tertiary,
        Filter,
        Type,
        Detail,
        Pids
    }

    internal enum ItemState
    {
        Loading,
        HasData,
        NoData,
        NotSupported,
        Error
    }

    /// <summary>The screen an <see cref="ItemPresenter"/> shows the status items on.</summary>
    internal interface ItemView
    {
        void SetItemState(StatusItem item, ItemState state);

        void SetItemData(StatusItem item, ItemState state, object data);
    }
}
