/*
 * Runs a full-screen map activity. OnCreate inflates the map layout, wires the menu button, shows
 * the current map item with its bar range, initializes the map through subclass hooks and asks for
 * location permission if it is missing. Between OnResume and OnPause it listens to the
 * synchronizer's map-item and value events and to the tracker's location events, so those handlers
 * only fire while the activity is in the foreground. Value updates become a rounded text message
 * on the UI thread unless a log is shown or a route is active. Context and options menu selections
 * end in mapPresenter.HandleMenuItem.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using WelmeBex.Mobile.Applications.Maps;
using System;
using System.Linq;
using WelmeBex.Resources.General;
using Xamarin.Essentials;
using App.Colors;
using Dialogs;
using App.Views;

namespace App.Location
{
    /// <summary>
    /// Subclasses supply the views, the map, the route state and the message display through the
    /// abstract hooks, and this class decides when each hook is called.
    /// </summary>
    [UiComponents.ComponentName("cmma")]
    internal abstract class LocationMapActivity : LocationActivityBase
    {
        protected ImageButton menuButton;
        protected TextView infoText;
        protected ColorBarView colorBar;
        protected Polyline routeLine;
        protected IMapProvider mapProvider;

        /// <summary>
        /// Attached to the error reporter from OnStart to OnStop, and disposed in OnDestroy.
        /// </summary>
        internal DialogManager locationListener;
        internal ExtraKeys mapPresenter;
        protected bool isFirstRun = true;

        /// <summary>
        /// Only created when location permission is missing at creation, so it may stay null until
        /// OnDestroy.
        /// </summary>
        private PermissionRequester permissionRequester;

        /// <summary>
        /// Called before the views below are looked up.
        /// </summary>
        protected abstract void InitializeViews();
        /// <summary>
        /// Called after ShowLocationInfo, which only touches infoText and colorBar, so the map is
        /// not needed for that first label.
        /// </summary>
        protected abstract void InitializeMap();
        /// <summary>
        /// While true, value updates are not shown as messages.
        /// </summary>
        protected abstract bool IsRouteActive();
        /// <summary>
        /// Called by ClearMap after the provider itself has been cleared.
        /// </summary>
        protected abstract void ClearRoute();
        /// <summary>
        /// Receives the formatted value text, always on the UI thread.
        /// </summary>
        protected abstract void ShowMessage(string p0);

        /// <summary>
        /// Called at the end of SetupMap and CloseLogFile.
        /// </summary>
        protected abstract void RefreshMapState();

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Android requires window features to be requested before SetContentView.
            this.RequestWindowFeature(WindowFeatures.NoTitle);
            Window.AddFlags(WindowManagerFlags.Fullscreen | WindowManagerFlags.KeepScreenOn);
            this.SetContentView(Resource.Layout.Maps);
            InitializeViews();

            this.locationListener = new DialogManager(this);
            infoText = this.FindViewById<TextView>(Resource.Id.MileLineValue);
            colorBar = this.FindViewById<ColorBarView>(Resource.Id.mapColorBar);
            colorBar.Visibility = ViewStates.Gone;

            menuButton = this.FindViewById<ImageButton>(Resource.Id.buttonActions);
            // When the menu is not to be shown the button is hidden instead of wired, so no popup
            // can open.
            if (OptionsMenuClickListener.ShouldShowMenu(this))
            {
                menuButton.Click += OnMenuButtonClick;
            }
            else
            {
                menuButton.Visibility = ViewStates.Gone;
            }

            ShowLocationInfo(AppBootstrap.Synchronizer.GetMapItem());
            InitializeMap();

            this.mapPresenter.ReadStartIntent(this.Intent);

            // If permission is already granted nothing is requested here; OnResume starts the
            // updates instead.
            if (!PermissionChecker.HasLocationPermission)
            {
                this.permissionRequester = new PermissionRequester(this, this);
                this.permissionRequester.RequestPermission(PermissionKind.Location, OnLocationPermissionGranted, ShowPermissionRationale, Strings.LocationPermissionRationaleMapsText, false);
            }
        }

        /// <summary>
        /// Permission callback: starts updates and turns on the my-location layer; any exception is
        /// logged and not rethrown.
        /// </summary>
        protected void OnLocationPermissionGranted()
        {
            try
            {
                StartLocationUpdates();
                EnableMyLocation();
            }
            catch (System.Exception ex)
            {
                AppBootstrap.ErrorReporter.LogException(ex);
            }
        }

        protected void ShowPermissionRationale()
        {
            try
            {
                Toast.MakeText(this, Strings.LocationPermissionRationaleMapsText, ToastLength.Long).Show();
            }
            catch (System.Exception ex)
            {
                AppBootstrap.ErrorReporter.LogException(ex);
            }
        }

        /// <summary>
        /// Subscriptions are skipped while the presenter is closing. base.OnResume runs in finally
        /// so the lifecycle call still happens if subscribing throws.
        /// </summary>
        protected override void OnResume()
        {
            try
            {
                if (!mapPresenter.IsClosing)
                {
                    if (PermissionChecker.HasLocationPermission)
                    {
                        StartLocationUpdates();
                    }
                    AppBootstrap.Synchronizer.AddMapItemChangedHandler(OnSelectedItemChanged);
                }
            }
            catch (System.Exception ex)
            {
                AppBootstrap.ErrorReporter.LogException(ex);
            }
            finally
            {
                base.OnResume();
            }
       }

        /// <summary>
        /// Called from both the permission callback and OnResume, so it may run twice in a row.
        /// </summary>
        void StartLocationUpdates()
        {
            if (AppBootstrap.Tracker.IsUpdatingLocation)
            {
                // Shows the last known fix at once rather than waiting for the next change, but
                // not while a log is on screen.
                if (!mapPresenter.IsShowingLog)
                {
                    var ba = AppBootstrap.Tracker.LastLocation;
                    if (ba != null)
                    {
                        AWenTL(ba);
                    }
                }
                // Removing each handler before adding it keeps repeated calls from stacking a
                // second subscription.
                AppBootstrap.Synchronizer.RemoveValuesUpdatedHandler(OnValuesUpdated);
                AppBootstrap.Synchronizer.AddValuesUpdatedHandler(OnValuesUpdated);
                AppBootstrap.Tracker.LocationChanged -= bMjhZe;
                AppBootstrap.Tracker.LocationChanged += bMjhZe;
            }
            else
            {
                // The warning appears only when the tracker is not updating although it should be.
                if (AppBootstrap.Tracker.ShouldUpdateLocation)
                {
                    Toast.MakeText(this, Strings.GpsNotAvailableWarning, ToastLength.Long).Show();
                }
            }
        }

        /// <summary>
        /// Undoes everything OnResume and StartLocationUpdates subscribed, including the tracker
        /// handler.
        /// </summary>
        protected override void OnPause()
        {
            try
            {
                AppBootstrap.Synchronizer.RemoveMapItemChangedHandler(OnSelectedItemChanged);
                AppBootstrap.Synchronizer.RemoveValuesUpdatedHandler(OnValuesUpdated);
                AppBootstrap.Tracker.LocationChanged -= bMjhZe;
            }
            catch (System.Exception ex)
            {
                AppBootstrap.ErrorReporter.LogException(ex);
            }
            finally
            {
                base.OnPause();
            }
        }

        /// <summary>
        /// The map tip and presenter start are skipped while closing, but the screen is logged on
        /// every start.
        /// </summary>
        protected override void OnStart()
        {
            try
            {
                base.OnStart();
                AppBootstrap.ErrorReporter.AttachDialogManager(locationListener);
                if (!mapPresenter.IsClosing)
                {
                    AppBootstrap.Notifier.ShowMapTip(this);
                    mapPresenter.Start();
                }
                global::Dialogs.ScreenAnalytics.LogScreen(global::Dialogs.ScreenAnalytics.ScreenEvents.ScreenKind.BZa);
            }
            catch (System.Exception ex)
            {
                AppBootstrap.ErrorReporter.LogException(ex);
            }
        }

        protected override void OnStop()
        {
            try
            {
                AppBootstrap.ErrorReporter.DetachDialogManager(locationListener);
            }
            catch (System.Exception ex)
            {
                AppBootstrap.ErrorReporter.LogException(ex);
            }
            finally
            {
                base.OnStop();
            }
        }

        /// <summary>
        /// Each field is cleared before it is disposed or released, so a later call sees null and
        /// does not repeat the release; the null-conditional calls cover a requester that was never
        /// created.
        /// </summary>
        protected override void OnDestroy()
        {
            try
            {
                var bry = locationListener;
                locationListener = null;
                bry?.Dispose();

                PermissionRequester dsmts = this.permissionRequester;
                this.permissionRequester = null;
                dsmts?.Release();

            }
            catch (System.Exception ex)
            {
                AppBootstrap.ErrorReporter.LogException(ex);
            }
            finally
            {
                base.OnDestroy();
            }
        }

        /// <summary>
        /// Forwarding to Xamarin.Essentials lets permission requests made through it complete.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            try
            {
                base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
                Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            }
            catch (System.Exception ex)
            {
                AppBootstrap.ErrorReporter.LogException(ex);
            }
        }

        /// <summary>
        /// The label is the display name alone when the unit text is empty, otherwise name and unit
        /// through a format string. The bar takes its maximum and minimum from Bounds.GetBounds. A
        /// null item clears the text but leaves the bar values as they were.
        /// </summary>
        protected void ShowLocationInfo(FilterableItem fna)
        {
            if (fna != null)
            {
                var value = fna.GetUnitText(AppBootstrap.Platform2.__n19e86678568f3fd946e3b0b9().GetUnitSystem());
                var bca = string.IsNullOrEmpty(value) ? fna.GetDisplayName() : string.Format(StringTable.ReadText38940Len18(), fna.GetDisplayName(), value);
                var width1 = Bounds.GetBounds((Logging.ListItem)fna, true);
                UpdateInfo(bca, (float)width1.Maximum(), (float)width1.Minimum());
            }
            else
            {
                infoText.Text = string.Empty;
            }
        }

        /// <summary>
        /// Invalidate makes the bar redraw with the new range.
        /// </summary>
        protected void UpdateInfo(string mileValue, float largeWidth, float tinyWidth)
        {
            infoText.Text = mileValue;
            colorBar.MaximumValue = largeWidth;
            colorBar.MinimumValue = tinyWidth;
            colorBar.Invalidate();
        }

        /// <summary>
        /// EnableMyLocation and SetMapDisplayMode both need mapProvider, so it must be set before
        /// this runs.
        /// </summary>
        protected void SetupMap()
        {
            mapProvider.CompassEnabled = true;
            mapProvider.ZoomControlsEnabled = true;
            EnableMyLocation();
            SetMapDisplayMode(AppBootstrap.Preferences2.ProtocolSection.StoredValue);
            RefreshMapState();
        }

        /// <summary>
        /// Reads the field once and does nothing while mapProvider is null, so it can be called
        /// before the map exists.
        /// </summary>
        protected void EnableMyLocation()
        {
            var gwkhbogl = mapProvider;
            if (gwkhbogl != null)
            {
                gwkhbogl.MyLocationEnabled = true;
                gwkhbogl.MyLocationButtonEnabled = true;
            }
        }

        /// <summary>
        /// Example: Satellite hides the bar, and any other mode shows it.
        /// </summary>
        public void SetMapDisplayMode(MapDisplayMode mode)
        {
            mapProvider.MapDisplayMode = mode;
            colorBar.IsBarShown = mode != MapDisplayMode.Satellite;
            colorBar.Invalidate();
        }

        /// <summary>
        /// routeLine is dropped because the provider was just cleared. The my-location layer is
        /// switched back on afterwards.
        /// </summary>
        protected void ClearMap()
        {
            mapProvider.Clear();
            routeLine = null;
            ClearRoute();
            mapProvider.MyLocationEnabled = true;
        }

        /// <summary>
        /// Does nothing without a map. Otherwise it clears the drawing, restores the current item's
        /// label and hides the bar.
        /// </summary>
        public void CloseLogFile()
        {
            if (mapProvider != null)
            {
                ClearMap();
                ShowLocationInfo(AppBootstrap.Synchronizer.GetMapItem());
                colorBar.Visibility = ViewStates.Gone;
                RefreshMapState();
            }
        }

        /// <summary>
        /// The popup is filled by OnCreateOptionsMenu, so it shows the same menu resource as the
        /// options menu.
        /// </summary>
        void OnMenuButtonClick(object sender, System.EventArgs e)
        {
            try
            {
                PopupMenu popup = new(this, menuButton);
                OnCreateOptionsMenu(popup.Menu);

                popup.SetOnMenuItemClickListener(new OptionsMenuClickListener(this));
                popup.Show();
            }
            catch (System.Exception ex)
            {
                AppBootstrap.ErrorReporter.LogException(ex);
            }
        }

        public override void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
        {
            base.OnCreateContextMenu(menu, v, menuInfo);
            var inflater = new MenuInflater(this);

            inflater.Inflate(Resource.Menu.Maps_menu, menu);
        }

        /// <summary>
        /// Context items go through the same handler as options items.
        /// </summary>
        public override bool OnContextItemSelected(IMenuItem item)
        {
            return OnOptionsItemSelected(item);
        }

        public override bool OnCreateOptionsMenu(Android.Views.IMenu menu)
        {
            base.OnCreateOptionsMenu(menu);

            var inflater = new MenuInflater(this);
            inflater.Inflate(Resource.Menu.Maps_menu, menu);

            return true;
        }

        /// <summary>
        /// Here exceptions are shown to the user, not only logged, and the item is reported as not
        /// handled.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            try
            {
                if (mapPresenter.HandleMenuItem(item.ItemId))
                {
                    return true;
                }

                return base.OnOptionsItemSelected(item);
            }
            catch (System.Exception ex)
            {
                AppBootstrap.ErrorReporter.ShowMessage(this, ex);
            }

            return false;
        }

        /// <summary>
        /// Ignored while a log is shown; the refresh runs on the UI thread because it changes
        /// views.
        /// </summary>
        void OnSelectedItemChanged(object sender, System.EventArgs e)
        {
            if (!mapPresenter.IsShowingLog)
            {
                BackgroundRunner.RunOnUiThread(this, () => { this.RefreshLocationInfo(); });
            }
        }

        /// <summary>
        /// Takes the first parameter that matches the current map item. If none matches, the
        /// default pair has a null Key and nothing is shown. Example: a value of 12.34 is rounded
        /// to 12.3 before it is formatted with the unit text.
        /// </summary>
        void OnValuesUpdated(object sender, Protocol.ValuesUpdatedEventArgs e)
        {
            try
            {
                if (!mapPresenter.IsShowingLog && !IsRouteActive())
                {
                    var loggableItem = AppBootstrap.Synchronizer.GetMapItem();
                    var itemAndValue = e.GetValues().GetValuesByParameter().FirstOrDefault(pair => pair.Key.MatchesItem(loggableItem));

                    if (itemAndValue.Key != null)
                    {
                        var value = itemAndValue.Value;
                        var valueText = string.Format(StringTable.ReadText38422Len14(), System.Math.Round(value, 1), loggableItem.GetUnitText(AppBootstrap.Platform2.__n19e86678568f3fd946e3b0b9().GetUnitSystem()));

                        BackgroundRunner.RunOnUiThread(this, () =>
                        {
                            // Checked again on the UI thread because a route may have started
                            // since the first check.
                            if (!IsRouteActive())
                            {
                                ShowMessage(valueText);
                            }
                        });
                    }
                }
            }
            catch (System.Exception ex)
            {
                AppBootstrap.ErrorReporter.LogException(ex);
            }
        }

        /// <summary>
        /// Wraps ShowLocationInfo so an exception from the UI-thread callback is logged.
        /// </summary>
        void RefreshLocationInfo()
        {
            try
            {
                ShowLocationInfo(AppBootstrap.Synchronizer.GetMapItem());
            }
            catch (System.Exception ex)
            {
                AppBootstrap.ErrorReporter.LogException(ex);
            }
        }
    }
}
