/*
 * Builds the nested menu tree of selectable items for a selection screen, searches that tree, and
 * feeds its items into a SelectionConfiguration. BuildPidSections returns top-level GroupSections;
 * each one wraps a single MenuGroup holding fuel parameters, sensors, standard PIDs, calculated
 * PIDs, trip values, user-defined PIDs, per-module PIDs of the current connection, or location
 * values. HasMatchingPid rebuilds the same sources to test whether one item would still be
 * offered. The search and Apply methods walk the tree the same way: GroupSection, then its
 * MenuGroups, then their sections, down to the ListItems of each ItemSection. Results depend on
 * the database connection state and stores at the moment of each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ConnectionTypes;
using Dialogs;
using Location2;
using LoggableItems;
using Logging;
using Modules;
using __nafd335e41d3bbca938bfd9e1;
using WelmeBex.Mobile.Applications;
using WelmeBex.Resources;
using WelmeBex.Resources.General;
using Protocol;
using Sensors;
using Trips;


namespace App.Location
{
    internal static partial class PidSectionBuilder
    {
        /// <summary>
        /// Values combine bitwise. For example, ExcludeSensors | SupportedOnly (3) drops the sensor
        /// menu and also limits the standard PIDs to supported, displayable ones.
        /// </summary>
        [Flags]
        public enum PidBuildOptions
        {
            None = 0,
            ExcludeSensors = 1,
            SupportedOnly = 2,
        }

        /// <summary>
        /// Adds top-level groups in a fixed order: fuel, sensors, SAE PIDs, calculated, trip,
        /// user-defined, connection modules, location. Fuel, SAE PIDs, trip and location are added
        /// even when their item lists are empty. The other four depend on options, store contents
        /// or the connection. Every top-level GroupSection has an empty title and exactly one
        /// MenuGroup.
        /// </summary>
        internal static List<GroupSection> BuildPidSections(SelectionConfiguration configuration, PidBuildOptions options)
        {
            List<GroupSection> groups = new List<GroupSection>();

            // Units are read once per build, so the fuel items reflect the unit setting at call
            // time only.
            List<LoggableItemSection> fuelSections = new List<LoggableItemSection>
            {
                new ItemSection(Strings.FuelText, FuelParameters.Create(ItemDetails.GetCurrentUnits()).GetItems().Select(fuel => (ListItem)new FuelListItem(fuel)).ToList())
            };
            MenuGroup fuelMenu = new MenuGroup(Strings.FuelText, fuelSections, configuration);
            groups.Add(new GroupSection(string.Empty, new List<MenuGroup> { fuelMenu }));

            // Tests only the ExcludeSensors bit, so other bits in options do not affect this
            // branch.
            if ((options & PidBuildOptions.ExcludeSensors) == 0)
            {
                List<LoggableItemSection> sensorSections = new List<LoggableItemSection>
                {
                    new ItemSection(Strings.SensorsText, SensorCatalog.Create(ItemDetails.GetCurrentUnits()).GetItems().Select(sensor => (ListItem)new SensorListItem(sensor)).ToList())
                };
                MenuGroup sensorMenu = new MenuGroup(Strings.SensorsText, sensorSections, configuration);
                groups.Add(new GroupSection(string.Empty, new List<MenuGroup> { sensorMenu }));
            }

            IEnumerable<ItemDetails> pids;
            // Two conditions pick one of four registry lists: supported-only or all, and connected
            // or not. For example, SupportedOnly while disconnected gives
            // GetAvailableSupportedPids, then the displayable filter.
            if ((options & PidBuildOptions.SupportedOnly) == 0)
            {
                if (AppBootstrap.Database.GetConnectionState().IsConnected())
                {
                    pids = AppBootstrap.Database.GetPidRegistry().GetConnectedPids();
                }
                else
                {
                    pids = AppBootstrap.Database.GetPidRegistry().GetAvailablePids();
                }
            }
            else
            {
                if (AppBootstrap.Database.GetConnectionState().IsConnected())
                {
                    pids = AppBootstrap.Database.GetPidRegistry().GetConnectedSupportedPids();
                }
                else
                {
                    pids = AppBootstrap.Database.GetPidRegistry().GetAvailableSupportedPids();
                }
                // The displayability filter runs only in the supported-only branch and is lazy;
                // the ToList below evaluates it once.
                pids = pids.Where(IsDisplayablePid);
            }
            List<LoggableItemSection> pidSections = new List<LoggableItemSection>
            {
                new ItemSection(Strings.SAEPidsText, pids.Select(pid => (ListItem)new SensorItem(pid)).ToList())
            };
            MenuGroup pidMenu = new MenuGroup(Strings.SAEPidsText, pidSections, configuration);
            groups.Add(new GroupSection(string.Empty, new List<MenuGroup> { pidMenu }));

            CalculatedPid[] calculatedPids = ItemDetails.GetCalculatedPidStore().GetAll(AppBootstrap.Database);
            // A null or empty array from the calculated store means no calculated menu at all.
            if (calculatedPids != null && calculatedPids.Length != 0)
            {
                List<LoggableItemSection> calculatedSections = new List<LoggableItemSection>
                {
                    new ItemSection(Strings.CalculatedPidsText, calculatedPids.Select(pid => (ListItem)new SensorItem(pid)).ToList())
                };
                MenuGroup calculatedMenu = new MenuGroup(Strings.CalculatedPidsText, calculatedSections, configuration);
                groups.Add(new GroupSection(string.Empty, new List<MenuGroup> { calculatedMenu }));
            }

            List<LoggableItemSection> tripSections = new List<LoggableItemSection>
            {
                new ItemSection(Strings.TripText, TripPidCatalog.Create(ItemDetails.GetCurrentUnits()).GetItems().Select(pid => (ListItem)new SensorItem(pid)).ToList())
            };
            MenuGroup tripMenu = new MenuGroup(Strings.TripText, tripSections, configuration);
            groups.Add(new GroupSection(string.Empty, new List<MenuGroup> { tripMenu }));

            // User-defined PIDs are offered while disconnected, or while connected if the database
            // reports the UserDefinedPids feature.
            if (!AppBootstrap.Database.GetConnectionState().IsConnected() || AppBootstrap.Database.HasFeature(Feature.UserDefinedPids))
            {
                UserPid[] userPids = UserPidStore.GetAll();
                // An empty user store adds no menu, so the menu never appears empty.
                if (userPids.Length != 0)
                {
                    List<LoggableItemSection> userSections = new List<LoggableItemSection>
                    {
                        new ItemSection(Strings.UserDefinedPIDsText, userPids.Select(pid => (ListItem)new SensorItem(pid)).ToList())
                    };
                    MenuGroup userMenu = new MenuGroup(Strings.UserDefinedPIDsText, userSections, configuration);
                    groups.Add(new GroupSection(string.Empty, new List<MenuGroup> { userMenu }));
                }
            }

            DiagnosticConnection connection = AppBootstrap.GetSyncedSession();
            // Module menus need a synced session that reports at least one ECU; otherwise this
            // whole block is skipped.
            if (connection != null && connection.GetEcus().Count > 0)
            {
                // Keys are display names. Modules with the same group name, or with no group and
                // the same module-type description, end up under one key.
                Dictionary<string, List<VehicleModule>> modulesByGroup = new Dictionary<string, List<VehicleModule>>();
                IList<VehicleModule> modules = connection.GetModules(AppBootstrap.Database);
                IList<ModuleGroup> moduleGroups = connection.GetModuleGroups();
                foreach (VehicleModule module in modules)
                {
                    // The first group whose module list contains this module wins. Each module
                    // means a linear scan over all groups.
                    ModuleGroup moduleGroup = moduleGroups.FirstOrDefault(group => group.GetModules().Contains(module));
                    string groupName = moduleGroup != null ? moduleGroup.GetName() : ResourceUtilities.GetShortDescription(module.GetModuleType());
                    List<VehicleModule> groupModules;
                    if (!modulesByGroup.TryGetValue(groupName, out groupModules))
                    {
                        groupModules = new List<VehicleModule>();
                        modulesByGroup.Add(groupName, groupModules);
                    }
                    groupModules.Add(module);
                }

                List<LoggableItemSection> moduleSections = new List<LoggableItemSection>();
                foreach (KeyValuePair<string, List<VehicleModule>> entry in modulesByGroup)
                {
                    List<MenuGroup> moduleMenus = new List<MenuGroup>();
                    foreach (VehicleModule module in entry.Value)
                    {
                        IList<ModulePid> modulePids = connection.GetModulePids(module);
                        // Modules without PIDs get no menu, but their group key still produces a
                        // GroupSection below, possibly with no menus.
                        if (modulePids.Count > 0)
                        {
                            List<ListItem> moduleItems = modulePids.Select(pid => (ListItem)new SensorItem(pid)).ToList();
                            string moduleName = module.GetName();
                            List<LoggableItemSection> moduleItemSections = new List<LoggableItemSection>
                            {
                                new ItemSection(module.GetName(), moduleItems)
                            };
                            moduleMenus.Add(new MenuGroup(moduleName, moduleItemSections, configuration));
                        }
                    }
                    // One GroupSection is added per dictionary key, so this list is non-empty
                    // whenever at least one module was returned, even if none had PIDs.
                    moduleSections.Add(new GroupSection(entry.Key, moduleMenus));
                }

                if (moduleSections.Count > 0)
                {
                    // Here a MenuGroup takes GroupSections as its sections. This gives an extra
                    // level: connection menu, module groups, module menus, PID items.
                    MenuGroup connectionMenu = new MenuGroup(connection.GetName(), moduleSections, configuration);
                    groups.Add(new GroupSection(string.Empty, new List<MenuGroup> { connectionMenu }));
                }
            }

            // The location section and its menu share the title from StringTable.GetSectionTitle.
            List<LoggableItemSection> locationSections = new List<LoggableItemSection>
            {
                new ItemSection(StringTable.GetSectionTitle(), LocationPidCatalog.Create(ItemDetails.GetCurrentUnits()).GetItems().Select(pid => (ListItem)new SensorItem(pid)).ToList())
            };
            MenuGroup locationMenu = new MenuGroup(StringTable.GetSectionTitle(), locationSections, configuration);
            groups.Add(new GroupSection(string.Empty, new List<MenuGroup> { locationMenu }));
            return groups;
        }

        /// <summary>
        /// Reports whether an item would still be offered, by testing its type against sources
        /// rebuilt now. Fuel and sensor items are compared with IsSameItem against fresh catalogs.
        /// A SensorItem is checked in order against the location or trip catalog, then supported
        /// standard PIDs, calculated, user-defined and module PIDs, and returns on the first hit.
        /// Any other ListItem type returns false.
        /// </summary>
        internal static bool HasMatchingPid(ListItem item)
        {
            if (item is FuelListItem)
            {
                return FuelParameters.Create(ItemDetails.GetCurrentUnits()).GetItems().Select(fuel => new FuelListItem(fuel)).Any(fuelItem => ((ListItem)fuelItem).IsSameItem(item));
            }
            if (item is SensorListItem)
            {
                return SensorCatalog.Create(ItemDetails.GetCurrentUnits()).GetItems().Select(sensor => new SensorListItem(sensor)).Any(sensorItem => ((ListItem)sensorItem).IsSameItem(item));
            }
            if (item is SensorItem)
            {
                SensorItem pidItem = (SensorItem)item;
                // A SensorItem with a null PID skips both category checks and falls through to the
                // list searches.
                if (pidItem.GetPid() != null && pidItem.GetPid().GetCategory() == PidCategory.Location)
                {
                    // Location and trip entries match by reference identity with the catalog
                    // objects, not by IsSameItem.
                    return LocationPidCatalog.Create(ItemDetails.GetCurrentUnits()).Any(pid => ReferenceEquals(pid, pidItem.GetPid()));
                }
                if (pidItem.GetPid() != null && pidItem.GetPid().GetCategory() == PidCategory.Trip)
                {
                    return TripPidCatalog.Create(ItemDetails.GetCurrentUnits()).Any(pid => ReferenceEquals(pid, pidItem.GetPid()));
                }

                // Always checks the supported, displayable list, the same set BuildPidSections
                // gives under SupportedOnly, whatever options were used to build the list.
                IEnumerable<ItemDetails> pids;
                if (AppBootstrap.Database.GetConnectionState().IsConnected())
                {
                    pids = AppBootstrap.Database.GetPidRegistry().GetConnectedSupportedPids();
                }
                else
                {
                    pids = AppBootstrap.Database.GetPidRegistry().GetAvailableSupportedPids();
                }
                pids = pids.Where(IsDisplayablePid);
                if (pids.Select(pid => new SensorItem(pid)).Any(sensorItem => ((ListItem)sensorItem).IsSameItem(item)))
                {
                    return true;
                }

                bool foundCalculated = false;
                CalculatedPid[] calculatedPids = ItemDetails.GetCalculatedPidStore().GetAll(AppBootstrap.Database);
                if (calculatedPids != null && calculatedPids.Length != 0)
                {
                    foundCalculated = calculatedPids.Select(pid => new SensorItem(pid)).Any(calculatedItem => ((ListItem)calculatedItem).IsSameItem(item));
                }
                if (foundCalculated)
                {
                    return true;
                }

                bool foundUserDefined = false;
                // Applies the same gate as the user-defined menu in BuildPidSections, so an item
                // is found here only if that menu would be shown.
                if (!AppBootstrap.Database.GetConnectionState().IsConnected() || AppBootstrap.Database.HasFeature(Feature.UserDefinedPids))
                {
                    UserPid[] userPids = UserPidStore.GetAll();
                    if (userPids.Length != 0)
                    {
                        foundUserDefined = userPids.Select(pid => new SensorItem(pid)).Any(userItem => ((ListItem)userItem).IsSameItem(item));
                    }
                }
                if (foundUserDefined)
                {
                    return true;
                }

                bool foundInModules = false;
                // Module PIDs are looked up through AppBootstrap.Billing's connection. A null
                // Billing, a null connection or no ECUs yields false.
                if (AppBootstrap.Billing != null)
                {
                    DiagnosticConnection connection = AppBootstrap.Billing.GetConnection();
                    if (connection != null && connection.GetEcus().Count > 0)
                    {
                        foreach (VehicleModule module in connection.GetModules(AppBootstrap.Database))
                        {
                            if (connection.GetModulePids(module).Select(pid => new SensorItem(pid)).Any(moduleItem => ((ListItem)moduleItem).IsSameItem(item)))
                            {
                                foundInModules = true;
                                // Stops at the first module that has a matching PID.
                                break;
                            }
                        }
                    }
                }
                return foundInModules;
            }
            return false;
        }

        /// <summary>
        /// Displayable means PidHelper does not mark the PID hidden and it is none of the four
        /// specific standard-PID instances, compared by reference.
        /// </summary>
        private static bool IsDisplayablePid(ItemDetails pid)
        {
            return !PidHelper.IsHidden(pid)
                && !ReferenceEquals(pid, ItemDetails.GetStandardPids().ExcludedPidA)
                && !ReferenceEquals(pid, ItemDetails.GetStandardPids().ExcludedPidB)
                && !ReferenceEquals(pid, ItemDetails.GetStandardPids().ExcludedPidC)
                && !ReferenceEquals(pid, ItemDetails.GetStandardPids().ExcludedPidD);
        }

        /// <summary>
        /// Matching ignores case because both the query and each display name are upper-cased with
        /// the current culture. For example, "rpm" becomes "RPM" and matches "Engine RPM" via
        /// "ENGINE RPM". An empty query matches every item, so every non-empty ItemSection comes
        /// back. A null query throws on ToUpper.
        /// </summary>
        internal static List<ItemSection> SearchSections(List<GroupSection> groups, string query)
        {
            return SearchGroups(groups, query.ToUpper());
        }

        /// <summary>
        /// Flattens the tree: the result is a plain list of ItemSections, with the group and menu
        /// levels dropped.
        /// </summary>
        private static List<ItemSection> SearchGroups(List<GroupSection> groups, string query)
        {
            List<ItemSection> results = new List<ItemSection>();
            foreach (GroupSection group in groups)
            {
                results.AddRange(SearchMenuGroups(group.Children, query));
            }
            return results;
        }

        private static List<ItemSection> SearchMenuGroups(List<MenuGroup> menus, string query)
        {
            List<ItemSection> results = new List<ItemSection>();
            foreach (MenuGroup menu in menus)
            {
                results.AddRange(SearchMenuGroup(menu, query));
            }
            return results;
        }

        private static List<ItemSection> SearchMenuGroup(MenuGroup menu, string query)
        {
            List<ItemSection> results = new List<ItemSection>();
            foreach (LoggableItemSection section in menu.Sections)
            {
                results.AddRange(SearchSection(section, query));
            }
            return results;
        }

        /// <summary>
        /// GroupSections recurse into their menus, and ItemSections are filtered. Any other
        /// LoggableItemSection subtype adds nothing.
        /// </summary>
        private static List<ItemSection> SearchSection(LoggableItemSection section, string query)
        {
            List<ItemSection> results = new List<ItemSection>();
            if (section is GroupSection)
            {
                GroupSection group = (GroupSection)section;
                results.AddRange(SearchMenuGroups(group.Children, query));
            }
            else if (section is ItemSection)
            {
                ItemSection itemSection = (ItemSection)section;
                // Builds a new ItemSection with the original title and only the matching items,
                // leaving the source section unchanged. Sections with no matches are left out.
                List<ListItem> matches = itemSection.Items.Where(entry => entry.GetDisplayName().ToUpper().Contains(query)).ToList();
                if (matches.Count > 0)
                {
                    results.Add(new ItemSection(itemSection.Title, matches));
                }
            }
            return results;
        }

        /// <summary>
        /// Walks every leaf item of the tree and passes it to configuration.AddEnabledItem. An item
        /// listed in two sections is passed twice.
        /// </summary>
        internal static void AddEnabledPidLists(List<GroupSection> groups, SelectionConfiguration configuration)
        {
            ApplyToSections(groups, new SectionAction(configuration.AddEnabledItem));
        }

        /// <summary>
        /// Same walk as the enabled variant, but each leaf item goes to
        /// configuration.AddDisabledItem.
        /// </summary>
        internal static void AddDisabledPidLists(List<GroupSection> groups, SelectionConfiguration configuration)
        {
            ApplyToSections(groups, new SectionAction(configuration.AddDisabledItem));
        }

        /// <summary>
        /// Overload for the flat list returned by SearchSections, so search hits can be enabled
        /// directly.
        /// </summary>
        internal static void AddEnabledPidLists(List<ItemSection> sections, SelectionConfiguration configuration)
        {
            ApplyToSections(sections, new SectionAction(configuration.AddEnabledItem));
        }

        /// <summary>
        /// Disables each item in the flat sections from SearchSections.
        /// </summary>
        internal static void AddDisabledPidLists(List<ItemSection> sections, SelectionConfiguration configuration)
        {
            ApplyToSections(sections, new SectionAction(configuration.AddDisabledItem));
        }

        private static void ApplyToMenuGroups(List<MenuGroup> menus, SectionAction action)
        {
            foreach (MenuGroup menu in menus)
            {
                ApplyToMenuGroup(menu, action);
            }
        }

        private static void ApplyToMenuGroup(MenuGroup menu, SectionAction action)
        {
            foreach (LoggableItemSection section in menu.Sections)
            {
                ApplyToSection(section, action);
            }
        }

        private static void ApplyToSections(List<ItemSection> sections, SectionAction action)
        {
            foreach (ItemSection section in sections)
            {
                ApplyToSection(section, action);
            }
        }

        private static void ApplyToSections(List<GroupSection> groups, SectionAction action)
        {
            foreach (GroupSection group in groups)
            {
                ApplyToSection(group, action);
            }
        }

        /// <summary>
        /// Uses the same dispatch as SearchSection. GroupSections recurse through their menus,
        /// ItemSection items are handed to the action one by one, and other section types are
        /// ignored.
        /// </summary>
        private static void ApplyToSection(LoggableItemSection section, SectionAction action)
        {
            if (section is GroupSection)
            {
                ApplyToMenuGroups(((GroupSection)section).Children, action);
                return;
            }
            if (section is ItemSection)
            {
                foreach (ListItem item in ((ItemSection)section).Items)
                {
                    action(item);
                }
            }
        }
    }
}
