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
            new FragmentFactory(() => new SettingsFragments.SettingsPreferencesFragment(), "settings", "settings"),
            new FragmentFactory(() => new SettingsFragments.SettingsAboutFragment(), "about", "about"),
        };
    }
}

namespace WelmeBex.Mobile.Applications.Diagnostics
{
    [Activity]
    public class DiagnosticsActivity : TabbedActivity
    {
        internal override int TitleResourceId => Resource.String.diagnostics;
        protected override string[] GetTabTitles() => new[] { WelmeBex.Resources.General.Strings.GeneralInformationText, WelmeBex.Resources.General.Strings.FreezeFrameText };
        protected override FragmentFactory[] GetTabFragments() => new[]
        {
            new FragmentFactory(() => new global::App.Vehicle.VehicleInfoFragment(), "vehicleinfo", "vehicleinfo"),
            new FragmentFactory(() => new global::App.Fragments.FreezeFrameFragment(), "freezeframe", "freezeframe"),
        };
    }
}

namespace WelmeBex.Mobile.Applications.Dashboard
{
    [Activity]
    public class DashboardActivity : TabbedActivity
    {
        private global::Gauges.DashboardFragment gauges;
        internal override int TitleResourceId => Resource.String.dashboard;
        protected override string[] GetTabTitles() => new[] { WelmeBex.Resources.General.Strings.DashboardText };
        protected override FragmentFactory[] GetTabFragments() => new[]
        {
            new FragmentFactory(() => gauges = new global::Gauges.DashboardFragment(), "dashboard", "dashboard"),
        };

        /// <summary>A parameter's new value (in the unit of its ParameterTable entry), for the gauges bound to it.</summary>
        internal void OnParameterValue(Core.SensorParameter parameter, double value) => gauges?.OnParameterValue(parameter, value);

        /// <summary>The heading in degrees, for the compass.</summary>
        internal void OnHeading(double degrees) => gauges?.OnHeading(degrees);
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
        protected override string[] GetTabTitles() => new[] { WelmeBex.Resources.General.Strings.TripText, WelmeBex.Resources.General.Strings.StatisticsText };
        protected override FragmentFactory[] GetTabFragments() => new[]
        {
            new FragmentFactory(() => new global::App.Views.MetricListFragment(), "trips", "trf"),
            new FragmentFactory(() => new global::App.Views.TripStatsFragment(), "tripstats", "tsv"),
        };
    }
}

namespace WelmeBex.Mobile.Applications.Logs
{
    [Activity]
    public class LogsActivity : TabbedActivity
    {
        internal override int TitleResourceId => Resource.String.logs;
        protected override string[] GetTabTitles() => new[] { WelmeBex.Resources.General.Strings.LogsText, GetString(Resource.String.message_log) };
        protected override FragmentFactory[] GetTabFragments() => new[]
        {
            new FragmentFactory(() => new global::App.Views.DataLogFragment(), "datalogs", "datalogs"),
            new FragmentFactory(() => new global::App.Views.ItemListFragment(), "messages", "mlf"),
        };
    }
}

namespace OBDLink
{
    /// <summary>The steps of setting up an adapter and its connection.</summary>
    internal static class InterfaceAndConnectionSetupHelper
    {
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
