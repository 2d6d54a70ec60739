using Logging;

namespace Protocol
{
    /// <summary>
    /// What the item chooser fills: a list of items (the statistics, a log) or the one item of a
    /// graph row. A list adds and removes items; a row replaces its item; each kind answers the
    /// other's calls through its own.
    /// </summary>
    internal interface SelectionConfiguration : App.Location.ItemFilter
    {
        /// <summary>A menu counts the items chosen.</summary>
        bool App.Location.ItemFilter.Matches(App.Location.FilterableItem item) => item is ListItem listItem && IsSelected(listItem);

        void RemoveItem(ListItem item);

        void ClearItems();

        void AddItem(ListItem item) => SetItem(item);

        bool ContainsItem(ListItem item) => IsItemSelected(item);

        void SetItem(ListItem item) => AddItem(item);

        bool IsItemSelected(ListItem item) => ContainsItem(item);

        bool IsSelected(ListItem item) => ContainsItem(item);

        void Select(ListItem item) => AddItem(item);

        void Deselect(ListItem item) => RemoveItem(item);

        /// <summary>An item offered as chosen, and one offered as not chosen.</summary>
        void AddEnabledItem(ListItem item) => AddItem(item);

        void AddDisabledItem(ListItem item) => RemoveItem(item);
    }
}
