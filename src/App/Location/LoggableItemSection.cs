using System.Collections.Generic;

namespace App.Location
{
    /// <summary>
    /// A titled section of the loggable-item menus: a group of menus (GroupSection) or a list of
    /// items (ItemSection).
    /// </summary>
    internal abstract class LoggableItemSection
    {
        internal LoggableItemSection(string title)
        {
            Title = title;
        }

        internal string Title { get; }
    }

    /// <summary>A section listing items.</summary>
    internal class ItemSection : LoggableItemSection
    {
        internal ItemSection(string title, List<Logging.ListItem> items) : base(title)
        {
            Items = items;
        }

        internal List<Logging.ListItem> Items { get; }
    }

    /// <summary>An item a menu counts when its filter matches it.</summary>
    internal partial interface FilterableItem
    {
        string GetDisplayName();
    }

    /// <summary>Decides which items of a menu count as matched (selected).</summary>
    internal interface ItemFilter
    {
        bool Matches(FilterableItem item);
    }

    internal partial class MenuGroup
    {
        private readonly ItemFilter filter;
    }

    /// <summary>The screen that shows the menus: it opens a menu's sections and saves the choice.</summary>
    internal interface ISelectionManager
    {
        void SwitchToSubGroup(List<LoggableItemSection> sections);

        void SaveConfigurationOnClose();
    }
}
