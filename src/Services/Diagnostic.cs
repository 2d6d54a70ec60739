using System;
using System.Collections.Generic;
using System.Linq;

namespace __nafd335e41d3bbca938bfd9e1
{
    /// <summary>
    /// An enhanced diagnostic network of a vehicle: a bus an add-on reaches beyond the standard
    /// one, its modules, and whether it needs an elevated session.
    /// </summary>
    internal class EnhancedNetwork
    {
        private readonly string name;
        private readonly ConnectionTypes.ObdProtocol protocol;
        private readonly List<ConnectionTypes.ControlModule> modules;
        private readonly bool elevated;
        private readonly bool alwaysConnect;

        /// <summary>The values of the network's parameters as rows show them.</summary>
        internal static class ValueFormatter
        {
            internal static string Format(ConnectionTypes.GroupItem item, bool withUnits) => Dialogs.ValueFormatter.FormatValue(item, withUnits);
        }

        internal EnhancedNetwork(string name, ConnectionTypes.ObdProtocol protocol, List<ConnectionTypes.ControlModule> modules, bool elevated, bool alwaysConnect)
        {
            this.name = name;
            this.protocol = protocol;
            this.modules = modules;
            this.elevated = elevated;
            this.alwaysConnect = alwaysConnect;
        }

        internal string __na18dec02d9cd45f45bec4d4d() => name;

        internal ConnectionTypes.ObdProtocol __n2e56fdbb05412882d211bcae() => protocol;

        internal IEnumerable<ConnectionTypes.ControlModule> GetModules() => modules;

        /// <summary>Whether the network is reached through an elevated diagnostic session.</summary>
        internal bool IsElevated() => elevated;

        /// <summary>Whether the app connects to the network without asking.</summary>
        internal bool ShouldAlwaysConnect() => alwaysConnect;

        internal string NameOfNetwork() => name;

        internal ConnectionTypes.ObdProtocol GetProtocol() => protocol;

        /// <summary>What a vehicle keeps to find the network again among those on its protocol: the name.</summary>
        internal string GetGroupingCode() => name;

        internal int NumModulesFound() => modules.Count;

        /// <summary>The note shown under the network's name: the names of its modules.</summary>
        internal string DescribeNetwork() => string.Join(", ", modules.Select(module => module.Name));
    }

    /// <summary>The result of a network scan: whether it ran, the modules found and how many.</summary>
    internal class NetworkScanResult
    {
        private readonly bool succeeded;
        private readonly List<ConnectionTypes.ControlModule> modules;

        internal NetworkScanResult(bool succeeded, List<ConnectionTypes.ControlModule> modules)
        {
            this.succeeded = succeeded;
            this.modules = modules;
        }

        internal bool HasSucceeded() => succeeded;

        internal List<ConnectionTypes.ControlModule> GetModules() => modules;

        internal int GetModuleCount() => modules.Count;
    }

    /// <summary>The features a user chooses among before an enhanced connection, one group at a time.</summary>
    internal class ChoiceGroupProvider
    {
        private readonly List<ChoiceGroup> groups = new List<ChoiceGroup>();

        internal IList<ChoiceGroup> GetGroups() => groups;

        /// <summary>Whether the user has still to choose: a group has no choice yet.</summary>
        internal bool HasUnchosenGroup() => groups.Any(group => group.GetSelectedItem() == null);

        // The chosen features as the feature viewer reads them: a clear leaves every group to be chosen again.
        internal bool HasFeatures() => groups.Any(group => group.GetSelectedItem() != null);

        internal bool IsClearInProgress() => HasUnchosenGroup();

        internal IEnumerable<string> GetFeatures() => groups.Where(group => group.GetSelectedItem() != null).Select(group => group.GetSelectedItem().GetDisplayText());

        internal void ClearCodes()
        {
            foreach (ChoiceGroup group in groups)
                group.SelectItem(null);
        }
    }

    /// <summary>One question of the feature choice: its options and the one picked.</summary>
    internal class ChoiceGroup
    {
        private readonly List<App.Dialogs.ChoiceItem> items;
        private App.Dialogs.ChoiceItem selected;

        internal ChoiceGroup(List<App.Dialogs.ChoiceItem> items)
        {
            this.items = items;
        }

        internal IList<App.Dialogs.ChoiceItem> GetItems() => items;

        internal void SelectItem(App.Dialogs.ChoiceItem item) => selected = item;

        internal App.Dialogs.ChoiceItem GetSelectedItem() => selected;
    }
}

namespace ConnectionTypes
{
    /// <summary>A control module found on a vehicle network.</summary>
    internal class ControlModule
    {
        internal ControlModule(int address, string name)
        {
            Address = address;
            Name = name;
        }

        internal int Address { get; }

        internal string Name { get; }

        internal ModuleAddress GetAddress() => new ModuleAddress(Address);
    }
}

namespace App.Dialogs
{
    /// <summary>An option of a choice group, by the text it is shown with.</summary>
    internal class ChoiceItem
    {
        private readonly string text;

        internal ChoiceItem(string text)
        {
            this.text = text;
        }

        internal string GetText() => text;

        internal string GetDisplayText() => text;
    }
}
