using Android.App;
using Dialogs;
using App.Location;

// The activities the home menu opens. Each is a tabbed screen with a tab for each of its screens in
// the build; Dashboard, Maps and Performance have none yet (see the README) and show their title only.

namespace WelmeBex.Mobile.Applications.Settings
{
    [Activity]
    public class SettingsActivity : TabbedActivity
    {
        internal override int TitleResourceId => Resource.String.settings;
        protected override string[] GetTabTitles() => new[] { WelmeBex.Resources.General.Strings.SettingsText, WelmeBex.Resources.General.Strings.GeneralInformationText };
        protected override FragmentFactory[] GetTabFragments() => new[]
        {
            new FragmentFactory(() => new SettingsFragments.MainSettingsPreferencesFragment(), "settings", "settings"),
            new FragmentFactory(() => new SettingsFragments.SettingsAboutFragment(), "about", "about"),
        };

        /// <summary>Set when a log format entry is tapped; the logging settings save the format when they close.</summary>
        internal static bool LogFormatChanged;

        /// <summary>Picks the files of a settings export or import (registered while the activity is created).</summary>
        internal ActivityResultBridge TransferSource { get; private set; }

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            TransferSource = new ActivityResultBridge(this);
            base.OnCreate(bundle);
        }

        /// <summary>Builds the settings screens again, so that they show imported values.</summary>
        internal void ReloadSettings() => viewPager2.Adapter.NotifyDataSetChanged();
    }
}

namespace WelmeBex.Mobile.Applications.Diagnostics
{
    [Activity]
    public class DiagnosticsActivity : TabbedActivity
    {
        internal override int TitleResourceId => Resource.String.diagnostics;
        protected override string[] GetTabTitles() => new[] { WelmeBex.Resources.General.Strings.GeneralInformationText, WelmeBex.Resources.General.Strings.FreezeFrameText, GetString(Resource.String.trouble_codes) };
        protected override FragmentFactory[] GetTabFragments() => new[]
        {
            new FragmentFactory(() => new global::App.Vehicle.VehicleInfoFragment(), "vehicleinfo", "vehicleinfo"),
            new FragmentFactory(() => new global::App.Fragments.FreezeFrameFragment(), "freezeframe", "freezeframe"),
            new FragmentFactory(() => new global::App.Fragments.StoredItemFragment(), "troublecodes", "troublecodes"),
        };
    }
}

namespace WelmeBex.Mobile.Applications.Dashboard
{
    [Activity]
    public class DashboardActivity : TabbedActivity
    {
        internal override int TitleResourceId => Resource.String.dashboard;
        protected override string[] GetTabTitles() => new[] { WelmeBex.Resources.General.Strings.DashboardText };
        protected override FragmentFactory[] GetTabFragments() => new[]
        {
            new FragmentFactory(() => new global::Gauges.DashboardFragment(), "dashboard", "dashboard"),
        };
    }
}

namespace WelmeBex.Mobile.Applications.Maps.Google
{
    [Activity]
    public class MapPane : TabbedActivity
    {
        internal override int TitleResourceId => Resource.String.maps;
        protected override string[] GetTabTitles() => new string[0];
        protected override FragmentFactory[] GetTabFragments() => new FragmentFactory[0];
    }

}

namespace WelmeBex.Mobile.Applications.Monitors
{
    [Activity]
    public class MonitorsActivity : TabbedActivity
    {
        internal override int TitleResourceId => Resource.String.monitors;
        protected override string[] GetTabTitles() => new[] { WelmeBex.Resources.General.Strings.MonitorsText, WelmeBex.Resources.General.Strings.GraphText, WelmeBex.Resources.General.Strings.StatisticsText };
        protected override FragmentFactory[] GetTabFragments() => new[]
        {
            new FragmentFactory(() => new global::App.Vehicle.ReadinessFragment(), "readiness", "readiness"),
            new FragmentFactory(() => new global::App.Views.GraphFragment(), "graph", "gcf"),
            new FragmentFactory(() => new global::App.Fragments.ConfigurationFragment(), "statistics", "pgsf"),
        };
    }
}

namespace WelmeBex.Mobile.Applications.Performance
{
    [Activity]
    public class PerformanceActivity : TabbedActivity
    {
        internal override int TitleResourceId => Resource.String.performance;
        protected override string[] GetTabTitles() => new string[0];
        protected override FragmentFactory[] GetTabFragments() => new FragmentFactory[0];
    }
}

namespace WelmeBex.Mobile.Applications.Logs
{
    [Activity]
    public class LogsActivity : TabbedActivity
    {
        internal override int TitleResourceId => Resource.String.logs;
        protected override string[] GetTabTitles() => new[] { WelmeBex.Resources.General.Strings.LogsText };
        protected override FragmentFactory[] GetTabFragments() => new[]
        {
            new FragmentFactory(() => new global::App.Views.DataLogFragment(), "datalogs", "datalogs"),
        };
    }
}

namespace OBDLink
{
    /// <summary>The steps of setting up an adapter and its connection.</summary>
    internal static class InterfaceAndConnectionSetupHelper
    {
        /// <summary>One entry for each kind of adapter, in the order the kinds are declared.</summary>
        internal static System.Collections.Generic.List<ResourceLookup.ResourceResolver> GetSetupItems() =>
            System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(
                System.Enum.GetValues<ResourceLookup.WarningIndicatorStyle>(), kind => new ResourceLookup.ResourceResolver(kind)));
    }
}

namespace WelmeBex.Mobile.Applications
{
    /// <summary>A tab's fragment that wants to know when its tab is chosen or left.</summary>
    internal interface INotifyFragmentSelected
    {
        void FragementSelected();

        void FragementUnselected();
    }
}
