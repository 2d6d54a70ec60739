/*
 * Counts and collects the items of a menu tree that pass a filter, and sends popup menu clicks to
 * an activity. A MenuGroup holds sections; a GroupSection nests further MenuGroups, while an
 * ItemSection holds items that are tested against the filter. MatchCount and MatchedItems both
 * walk the tree through CountMatches and CountSectionMatches. These recurse into nested groups but
 * test every item with the filter of the group whose property was read.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using WelmeBex.Mobile.Applications;
using Dialogs;
using UiComponents;

namespace App.Location
{
    /// <summary>
    /// A section whose content is further MenuGroups instead of items; a null Children list adds no
    /// matches.
    /// </summary>
    internal class GroupSection : LoggableItemSection
    {
        private readonly List<MenuGroup> children;

        internal List<MenuGroup> Children
        {
            get
            {
                return this.children;
            }
        }

        internal GroupSection(string name, List<MenuGroup> children) : base(name)
        {
            this.children = children;
        }
    }

    internal partial class MenuGroup
    {
        private readonly string title;

        private readonly List<LoggableItemSection> sections;

        internal string Title
        {
            get
            {
                return this.title;
            }
        }

        internal List<LoggableItemSection> Sections
        {
            get
            {
                return this.sections;
            }
        }

        /// <summary>
        /// Passes a null list, so items are only counted, not collected.
        /// </summary>
        internal int MatchCount
        {
            get
            {
                List<FilterableItem> matches = null;
                return this.CountMatches(this, matches);
            }
        }

        /// <summary>
        /// Fills a new list in tree order: sections in their order, with a nested group's matches
        /// placed before those of later sections. Its Count equals MatchCount for the same data.
        /// </summary>
        internal List<FilterableItem> MatchedItems
        {
            get
            {
                List<FilterableItem> list = new List<FilterableItem>();
                this.CountMatches(this, list);
                return list;
            }
        }

        internal MenuGroup(string displayText, List<LoggableItemSection> fragmentList, ItemFilter itemFilter)
        {
            this.title = displayText;
            this.sections = fragmentList;
            this.filter = itemFilter;
        }

        /// <summary>
        /// Sums matches over the given group's sections; group may be a nested one while this stays
        /// the group whose filter is used.
        /// </summary>
        private int CountMatches(MenuGroup group, List<FilterableItem> list)
        {
            int num = 0;
            foreach (LoggableItemSection section in group.Sections)
            {
                num += this.CountSectionMatches(section, list);
            }
            return num;
        }

        /// <summary>
        /// A GroupSection recurses through CountMatches for each child group. Items of an
        /// ItemSection are tested with this instance's filter, so a nested group's own filter is
        /// not used. Any other section type, or a null filter or item list, adds 0. Example: an
        /// ItemSection with 5 items of which 2 match adds 2.
        /// </summary>
        private int CountSectionMatches(LoggableItemSection section, List<FilterableItem> list)
        {
            int num = 0;
            GroupSection groupSection = section as GroupSection;
            if (groupSection != null)
            {
                if (groupSection.Children != null)
                {
                    foreach (MenuGroup current in groupSection.Children)
                    {
                        num += this.CountMatches(current, list);
                    }
                }
            }
            else
            {
                ItemSection itemSection = section as ItemSection;
                if (itemSection != null && itemSection.Items != null && this.filter != null)
                {
                    foreach (FilterableItem current2 in itemSection.Items)
                    {
                        if (this.filter.Matches(current2))
                        {
                            // The list is null when only counting.
                            if (list != null)
                            {
                                list.Add(current2);
                            }
                            num++;
                        }
                    }
                }
            }
            return num;
        }
    }

    /// <summary>
    /// Popup menu listener that passes each chosen item to the activity's OnOptionsItemSelected, so
    /// the popup and the options menu share one handler.
    /// </summary>
    [ComponentNameAttribute("pmcl")]
    internal class OptionsMenuClickListener : Java.Lang.Object, PopupMenu.IOnMenuItemClickListener
    {
        private readonly Activity m_activity;

        /// <summary>
        /// Constructor used by Xamarin when wrapping an existing Java object; m_activity stays null
        /// on this path.
        /// </summary>
        public OptionsMenuClickListener(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public OptionsMenuClickListener(Activity activity)
        {
            this.m_activity = activity;
        }

        /// <summary>
        /// True when the device has no hardware menu key, or when the configuration asks for the
        /// menu button anyway.
        /// </summary>
        internal static bool ShouldShowMenu(Context context)
        {
            return !ViewConfiguration.Get(context).HasPermanentMenuKey || AppBootstrap.Config.Display.ShowMenuButton;
        }

        public bool OnMenuItemClick(IMenuItem item)
        {
            return this.m_activity.OnOptionsItemSelected(item);
        }
    }
}
