namespace App
{
    /// <summary>A list entry paired with the row it is read as.</summary>
    internal class RowPair<TItem, TRow>
    {
        internal readonly TItem item;
        internal readonly TRow networkRow;

        internal RowPair(TItem item, TRow networkRow)
        {
            this.item = item;
            this.networkRow = networkRow;
        }
    }
}

namespace App.Dialogs.Adapters
{
    /// <summary>A list entry that builds its own row view (HeaderAwareAdapter asks it).</summary>
    internal interface CustomViewItem
    {
        Android.Views.View GetView(Android.Views.View convertView);
    }

    /// <summary>A list entry shown by its name (NameListAdapter rows).</summary>
    internal class ResultBase
    {
        internal ResultBase(string name)
        {
            Name = name;
        }

        internal string Name { get; }
    }
}
