using Android.App;
using Dialogs;
using App.Location;

// The activities the home menu opens: each a tabbed screen with a tab for each of its screens, but
// Maps, which opens the map screen (MapPane).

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
    /// <summary>
    /// The map: the route of the drive as the tracker reads it, each stretch in the colour of the
    /// chosen item's value there (the colour bar shows the range), and the value on the info line.
    /// </summary>
    [Activity]
    internal class MapPane : LocationMapActivity, Android.Gms.Maps.IOnMapReadyCallback
    {
        private Android.Gms.Maps.MapView mapView;
        private Android.Gms.Maps.GoogleMap map;
        private Android.Gms.Maps.Model.LatLng last;
        private double? value;

        protected override void InitializeViews() => mapView = FindViewById<Android.Gms.Maps.MapView>(Resource.Id.map);

        protected override void InitializeMap()
        {
            mapPresenter = new ExtraKeys(this);
            AppBootstrap.Platform2.GetGpsConnection().ConnectionChanged += OnGpsConnectionChanged;
            AppBootstrap.Synchronizer.AddValuesUpdatedHandler(OnValues);
            mapView.GetMapAsync(this);
        }

        public void OnMapReady(Android.Gms.Maps.GoogleMap googleMap)
        {
            map = googleMap;
            mapProvider = new GoogleMapProvider(map);
            SetupMap();
        }

        protected override bool IsRouteActive() => mapPresenter.IsShowingLog;

        protected override void ClearRoute()
        {
            last = null;
            routeLine = null;
        }

        protected override void ShowMessage(string text) => infoText.Text = text;

        protected override void RefreshMapState() => colorBar.Visibility = mapPresenter.IsShowingLog ? Android.Views.ViewStates.Gone : Android.Views.ViewStates.Visible;

        internal void ClearRouteShown() => ClearMap();

        /// <summary>Adds the location to the route, in the colour of the value read there, and centres the map on it.</summary>
        internal override void AWenTL(Location2.LocationReading location)
        {
            if (map == null || location == null || mapPresenter.IsShowingLog)
                return;
            var point = new Android.Gms.Maps.Model.LatLng(location.Latitude, location.Longitude);
            int color = value.HasValue ? App.Colors.ColorRamp.ColorAt((float)value.Value, colorBar.MinimumValue, colorBar.MaximumValue, false).ToArgb() : Android.Graphics.Color.Gray.ToArgb();
            if (routeLine != null && routeLine.Color == color)
                routeLine.Points.Add(point);
            else if (last != null)
                routeLine = map.AddPolyline(new Android.Gms.Maps.Model.PolylineOptions().Add(last, point).InvokeColor(color));
            last = point;
            map.AnimateCamera(Android.Gms.Maps.CameraUpdateFactory.NewLatLngZoom(point, 16f));
        }

        internal override void bMjhZe(object sender, Location2.LocationEventArgs e) => RunOnUiThread(() => AWenTL(e.Location));

        private void OnValues(object sender, Protocol.ValuesUpdatedEventArgs e)
        {
            var item = AppBootstrap.Synchronizer.GetMapItem();
            foreach (var pair in e.GetValues().GetValuesByParameter())
                if (pair.Key.MatchesItem(item))
                    value = pair.Value;
        }

        /// <summary>Once the location service runs, the map follows it.</summary>
        private void OnGpsConnectionChanged(object sender, System.EventArgs e) => RunOnUiThread(() =>
        {
            if (AppBootstrap.Tracker.IsUpdatingLocation && !IsFinishing)
                OnLocationPermissionGranted();
        });

        protected override void OnDestroy()
        {
            AppBootstrap.Platform2.GetGpsConnection().ConnectionChanged -= OnGpsConnectionChanged;
            AppBootstrap.Synchronizer.RemoveValuesUpdatedHandler(OnValues);
            mapPresenter?.Stop();
            base.OnDestroy();
        }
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
