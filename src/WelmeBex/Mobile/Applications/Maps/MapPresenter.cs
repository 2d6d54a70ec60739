using System;
using Android.Content;
using Android.Gms.Maps;
using Android.OS;
using App.Location;
using Dialogs;

namespace WelmeBex.Mobile.Applications.Maps
{
    /// <summary>What the map screen draws on.</summary>
    internal interface IMapProvider
    {
        bool CompassEnabled { set; }
        bool ZoomControlsEnabled { set; }
        bool MyLocationEnabled { set; }
        bool MyLocationButtonEnabled { set; }
        MapDisplayMode MapDisplayMode { set; }
        void Clear();
    }

    /// <summary>The map screen over a Google map.</summary>
    internal class GoogleMapProvider : IMapProvider
    {
        private readonly GoogleMap map;

        internal GoogleMapProvider(GoogleMap map)
        {
            this.map = map;
        }

        public bool CompassEnabled { set { map.UiSettings.CompassEnabled = value; } }
        public bool ZoomControlsEnabled { set { map.UiSettings.ZoomControlsEnabled = value; } }
        public bool MyLocationEnabled { set { map.MyLocationEnabled = value; } }
        public bool MyLocationButtonEnabled { set { map.UiSettings.MyLocationButtonEnabled = value; } }
        public MapDisplayMode MapDisplayMode { set { map.MapType = value == MapDisplayMode.Satellite ? GoogleMap.MapTypeSatellite : GoogleMap.MapTypeNormal; } }
        public void Clear() => map.Clear();
    }

    /// <summary>
    /// The map screen's presenter: what the screen was opened for (the live drive, or a data
    /// log), the session's reads of the item shown while it is open, and the screen's menu.
    /// </summary>
    internal class ExtraKeys : Logging.PidRequirements, Protocol.SelectionConfiguration
    {
        private readonly Google.MapPane pane;
        private string logPath;

        internal ExtraKeys(Google.MapPane pane)
        {
            this.pane = pane;
        }

        /// <summary>Whether a data log is shown (no live values).</summary>
        internal bool IsShowingLog => logPath != null;

        /// <summary>Whether the screen is closing.</summary>
        internal bool IsClosing => pane.IsFinishing;

        /// <summary>Reads what the screen was opened for; a live map starts following the location.</summary>
        internal void ReadStartIntent(Intent intent)
        {
            logPath = intent?.GetBundleExtra(Protocol.ExtraKeys.Arguments)?.GetString(Protocol.ExtraKeys.FilePath);
            if (!AppBootstrap.Tracker.IsUpdatingLocation)
                AppBootstrap.Tracker.StartLocationUpdates();
        }

        /// <summary>Has the session read the item shown, while the screen is open.</summary>
        internal void Start()
        {
            if (!IsShowingLog)
                AppBootstrap.Session.AddPidRequester(this);
        }

        internal void Stop() => AppBootstrap.Session.RemovePidRequester(this);

        public ConnectionTypes.ItemDetails[] RequiredPids => ((Logging.ListItem)AppBootstrap.Synchronizer.GetMapItem()).GetRequiredPids();

        public event EventHandler RequiredPIDsChanged;

        /// <summary>The menu: the value shown, the kind of map, clearing the route.</summary>
        internal bool HandleMenuItem(int itemId)
        {
            switch (itemId)
            {
                case Resource.Id.map_value:
                    LoggableItemSelectionActivity.SelectionTarget = this;
                    var options = new Bundle();
                    options.PutBoolean(LoggableItemSelectionActivity.SingleItemKey, true);
                    pane.StartActivity(new Intent(pane, typeof(LoggableItemSelectionActivity)).PutExtra(LoggableItemSelectionActivity.OptionsKey, options));
                    return true;
                case Resource.Id.map_type:
                    var mode = AppBootstrap.Preferences2.ProtocolSection.StoredValue == MapDisplayMode.Satellite ? MapDisplayMode.Normal : MapDisplayMode.Satellite;
                    AppBootstrap.Preferences2.ProtocolSection.StoredValue = mode;
                    pane.SetMapDisplayMode(mode);
                    return true;
                case Resource.Id.map_clear:
                    pane.ClearRouteShown();
                    return true;
            }
            return false;
        }

        // The chooser's single-item target: the item the map shows.
        public void SetItem(Logging.ListItem item)
        {
            AppBootstrap.Synchronizer.SetMapItem(item);
            RequiredPIDsChanged?.Invoke(this, EventArgs.Empty);
        }

        public bool IsItemSelected(Logging.ListItem item) => item.IsSameItem((Logging.ListItem)AppBootstrap.Synchronizer.GetMapItem());

        public void RemoveItem(Logging.ListItem item)
        {
        }

        public void ClearItems()
        {
        }
    }
}
