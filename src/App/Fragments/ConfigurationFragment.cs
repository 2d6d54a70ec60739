/*
 * Shows running statistics for a list of logging items and tells the session and sensor hub which
 * PIDs and sensors that list needs. OnStart subscribes to value, item and connection events and,
 * the first time, loads the list on a background worker, seeding two standard items when nothing
 * is stored, then builds the summary rows on the main thread. Editing copies the list into
 * pendingConfiguration and opens the item selection activity with this fragment as target. The
 * selection interface members change that copy, and SaveConfiguration swaps it in, raises the
 * requirement events and saves it in the background.
 */
namespace App.Fragments
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Android.Content;
    using Android.OS;
    using Android.Widget;
    using App.Dialogs.Adapters;
    using App.Location;
    using global::Dialogs;
    using General = global::WelmeBex.Resources.General;

    /// <summary>
    /// Data item list fragment.
    /// </summary>
    [global::UiComponents.ComponentName("pgsf")]
    internal partial class ConfigurationFragment : WelmeBex.Mobile.Applications.BaseListFragment, Logging.PidRequirements, Sensors.SensorRequirements, Protocol.SelectionConfiguration, WelmeBex.Mobile.Applications.IStoreLoggingConfiguration, WelmeBex.Mobile.Applications.INotifyFragmentSelected
    {
        /// <summary>
        /// The permission requester made here is what CheckLocationPermission depends on; failures
        /// are reported instead of propagating to the framework.
        /// </summary>
        public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            try
            {
                base.OnCreate(savedInstanceState);
                permissionRequester = new PermissionRequester(Activity, this);
            }
            catch (Exception e)
            {
                AppBootstrap.ErrorReporter.Report(e);
            }
        }

        public override void OnDestroy()
        {
            try
            {
                base.OnDestroy();
                // The field is cleared before Release so that CheckLocationPermission, which tests
                // it for null, stops requesting once the fragment is destroyed.
                var requester = permissionRequester;
                permissionRequester = null;
                requester?.Release();
            }
            catch (Exception e)
            {
                AppBootstrap.ErrorReporter.Report(e);
            }
        }

        /// <summary>
        /// Raises the create view event.
        /// </summary>
        /// <returns>The create view.</returns>
        /// <param name="inflater">Inflater.</param>
        /// <param name="container">Container.</param>
        /// <param name="savedInstanceState">Saved instance state.</param>
        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_statistics, container, false);
            // Items of the statistics menu are routed to OnMenuItemSelected.
            RegisterMenuProvider(new MenuProviderAdapter(Resource.Menu.statistics, OnMenuItemSelected));
            return view;
        }

        /// <summary>
        /// Returns true only for the reset and edit items; any other id, or a handler that throws
        /// (the error is reported), yields false.
        /// </summary>
        bool OnMenuItemSelected(int itemId)
        {
            try
            {
                if (itemId == Resource.Id.statistics_reset)
                {
                    ResetStatistics();
                    return true;
                }
                else if (itemId == Resource.Id.statistics_edit)
                {
                    EditConfiguration();
                    return true;
                }
            }
            catch (Exception e)
            {
                AppBootstrap.ErrorReporter.Report(e);
            }
            return false;
        }

        void ResetStatistics()
        {
            // Clearing the exporter's statistics is queued on a background worker rather than run
            // on the UI thread.
            BackgroundRunner.QueueWork(() => AppBootstrap.Exporter.ClearStatistics());
        }

        /// <summary>
        /// Actions taken when this activity is visible to the user.
        /// </summary>
        public override void OnStart()
        {
            try
            {
                base.OnStart();
                // Every registration here is undone in OnStop, so values arrive and the fragment
                // counts as a PID and sensor requester only while it is started.
                AppBootstrap.Session.AddValueReceivedHandler(OnValueReceived);
                AppBootstrap.Session.AddItemsChangedHandler(OnItemsChanged);
                AppBootstrap.Platform2.GetAdapter().AddConnectionChangedHandler(OnConnectionChanged);
                AppBootstrap.Session.RegisterPidRequester(this);
                SensorHub.Instance.RegisterSensorReader(this);
                // The list is loaded once per instance; later starts reuse the list already in
                // memory.
                if (configuration == null)
                    LoadConfiguration();
            }
            catch (Exception e)
            {
                AppBootstrap.ErrorReporter.Report(e);
            }
        }

        /// <summary>
        /// Actions taken when this activity is no longer visible to the user.
        /// </summary>
        public override void OnStop()
        {
            try
            {
                AppBootstrap.Session.RemoveValueReceivedHandler(OnValueReceived);
                AppBootstrap.Session.RemoveItemsChangedHandler(OnItemsChanged);
                AppBootstrap.Platform2.GetAdapter().RemoveConnectionChangedHandler(OnConnectionChanged);
                AppBootstrap.Session.UnregisterPidRequester(this);
                SensorHub.Instance.UnRegisterSensorReader(this);
            }
            catch (Exception e)
            {
                AppBootstrap.ErrorReporter.Report(e);
            }
            finally
            {
                base.OnStop();
            }
        }

        void LoadConfiguration()
        {
            // The loading flag keeps a second start from queueing another load while one is still
            // running; the worker's finally block resets it.
            if (!loading)
            {
                loading = true;
                var progressDialog = DialogHelper.ShowBusyDialog(Activity, General.Strings.LoadingConfigurationCaption, "",
                    padad.ProgressStyle.Simple, null);
                BackgroundRunner.QueueWork(
                    delegate
                    {
                        var pidConfigurationList = new PersistentItemList(AppBootstrap.DataFolder);
                        try
                        {
                            // Load returning false means nothing usable was stored, so the primary
                            // and secondary standard items are added; they are written to storage
                            // only if StoreConfiguration later saves.
                            if (!pidConfigurationList.Load())
                            {
                                pidConfigurationList.AddItem(new Logging.SensorItem
                                    (ConnectionTypes.ItemDetails.GetStandardItems().Primary));
                                pidConfigurationList.AddItem(new Logging.SensorItem
                                    (ConnectionTypes.ItemDetails.GetStandardItems().Secondary));
                            }

                            // Assigned before the events are raised so that listeners reading
                            // RequiredPids and RequiredSensors get the new list.
                            configuration = pidConfigurationList;

                            // These events are raised on the background worker's thread, not the
                            // main thread.
                            OnRequiredPidsChanged(EventArgs.Empty);
                            OnRequiredSensorsChanged(EventArgs.Empty);
                        }
                        finally
                        {
                            // If Load or AddItem threw, the list is still assigned, so
                            // configuration is not null after a load attempt and EditConfiguration
                            // and OnStart treat it as loaded.
                            if (configuration == null)
                                configuration = pidConfigurationList;
                            loading = false;
                            // UI work is posted to the main thread: the permission check,
                            // dismissing the busy dialog with any error ignored, and building the
                            // rows only while the fragment has an activity.
                            BackgroundRunner.PostToMainThread(
                            delegate
                            {
                                CheckLocationPermission();
                                try
                                {
                                    DialogHelper.DismissDialog(progressDialog);
                                }
                                catch
                                {
                                }
                                if (!IsDetached && Activity != null)
                                    ShowSummaries();
                            });
                        }
                    });
            }
        }

        /// <summary>
        /// Adds one row per entry that is a SensorItem with a matching PID according to
        /// PidSectionBuilder; other entries get no row. The first call creates the adapter, later
        /// calls replace its items in place.
        /// </summary>
        void ShowSummaries()
        {
            var values = new List<SummaryItem>();
            foreach (var logConfigItem in configuration)
            {
                var pidCfg = logConfigItem as Logging.SensorItem;
                if (pidCfg != null && PidSectionBuilder.HasMatchingPid(logConfigItem))
                {
                    var value = new SummaryItem(pidCfg.GetId());
                    values.Add(value);
                }
            }
            var datalogItemsAdapter = ListAdapter as ItemSummaryAdapter;
            if (datalogItemsAdapter == null)
            {
                ListAdapter = new ItemSummaryAdapter(Activity, Resource.Layout.listitem_statistics, values);
            }
            else
            {
                datalogItemsAdapter.ReplaceItems(values);
            }
        }

        void EditConfiguration()
        {
            try
            {
                // Until the first load finishes there is nothing to copy, so the user is told to
                // wait.
                if (configuration == null)
                    Toast.MakeText(Activity, General.Strings.ConfigurationLoadingPleaseWaitText, ToastLength.Long).Show();
                else
                {
                    // The selection activity edits this copy; the displayed list and the required
                    // PIDs stay unchanged until SaveConfiguration swaps it in.
                    pendingConfiguration = new PersistentItemList(AppBootstrap.DataFolder);
                    foreach (var itemCfg in configuration)
                    {
                        pendingConfiguration.AddItem(itemCfg);
                    }

                    Intent i = new Intent(Activity, typeof(WelmeBex.Mobile.Applications.LoggableItemSelectionActivity));
                    var bundle = new Bundle();
                    // The options bundle passes selection type 2 and allows more than one item to
                    // be picked.
                    bundle.PutInt(WelmeBex.Mobile.Applications.LoggableItemSelectionActivity.SelectionTypeKey, 2);
                    bundle.PutBoolean(WelmeBex.Mobile.Applications.LoggableItemSelectionActivity.SingleItemKey, false);
                    i.PutExtra(WelmeBex.Mobile.Applications.LoggableItemSelectionActivity.OptionsKey, bundle);
                    // The fragment is handed over as both targets; it implements
                    // Protocol.SelectionConfiguration for item changes and
                    // IStoreLoggingConfiguration for saving.
                    WelmeBex.Mobile.Applications.LoggableItemSelectionActivity.SelectionTarget = this;
                    WelmeBex.Mobile.Applications.LoggableItemSelectionActivity.ConfigurationTarget = this;
                    Activity.StartActivity(i);
                }
            }
            catch (Exception e)
            {
                AppBootstrap.ErrorReporter.Report(e);
            }
        }

        /// <summary>
        /// Swaps the edited copy in, raises both requirement events and checks permission on the
        /// caller's thread, then saves on a background worker. saveCompletedHandler runs in the
        /// finally block whether or not Save threw, and a failure is shown as an error.
        /// ShowSummaries runs right away without waiting for the save.
        /// </summary>
        private void StoreConfiguration(System.Action saveCompletedHandler)
        {
            configuration = pendingConfiguration;
            OnRequiredPidsChanged(EventArgs.Empty);
            OnRequiredSensorsChanged(EventArgs.Empty);
            CheckLocationPermission();
            BackgroundRunner.QueueWork(
                delegate
                {
                    try
                    {
                        configuration.Save();
                    }
                    catch (Exception e)
                    {
                        AppBootstrap.ErrorReporter.ShowError(Activity, e);
                    }
                    finally
                    {
                        saveCompletedHandler?.Invoke();
                    }
                });
            ShowSummaries();
        }

        /// <summary>
        /// Requests location permission at most once per instance, because permissionRequested is
        /// set and not cleared here, and only while selected, with a live requester, permission
        /// missing and at least one required PID a GpsItem.
        /// </summary>
        void CheckLocationPermission()
        {
            if (selected && !permissionRequested && permissionRequester != null && !PermissionChecker.HasLocationPermission)
            {
                var pids = RequiredPids;
                if (pids != null && pids.Any(foo => foo is Location2.GpsItem))
                {
                    permissionRequested = true;
                    permissionRequester.RequestPermission(PermissionKind.Location, OnLocationPermissionGranted, OnLocationPermissionDenied, null, false);
                }
            }
        }

        /// <summary>
        /// Statistics are read on the thread that raised the event; the row update runs in a
        /// delegate posted to the main thread.
        /// </summary>
        void OnValueReceived(object sender, Logging.ValueReceivedEventArgs e)
        {
            try
            {
                // A local copy keeps the null test and the lookup on the same list if
                // StoreConfiguration swaps it meanwhile.
                var list = configuration;
                if (list != null)
                {
                    if (list.ContainsKey(e.GetValue().GetId()))
                    {
                        var statistics = AppBootstrap.Exporter.GetStatistics(e.GetValue().GetId());
                        BackgroundRunner.PostToMainThread(
                            delegate
                            {
                                if (!IsDetached)
                                {
                                    var datalogItemsAdapter = ListAdapter as ItemSummaryAdapter;
                                    if (datalogItemsAdapter != null)
                                    {
                                        var value = new SummaryItem(e.GetValue().GetId()) { Measure = e.GetValue(), Range = statistics };
                                        datalogItemsAdapter.UpdateItem(value);
                                        // While disconnected, the whole adapter is also refreshed,
                                        // gated by statisticsThrottle, which the constructor
                                        // builds with 1000.
                                        if (!AppBootstrap.Platform2.GetAdapter().IsConnected() && statisticsThrottle.IsElapsed())
                                        {
                                            RefreshSummaries();
                                        }
                                    }
                                }
                            });
                    }
                }
            }
            catch (Exception exc)
            {
                AppBootstrap.ErrorReporter.Report(exc);
            }
        }

        void OnItemsChanged(object sender, Logging.ChangeEventArgs e)
        {
            // Any change to the session's items refreshes the rows on the main thread.
            BackgroundRunner.PostToMainThread(RefreshSummaries);
        }

        void OnConnectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Listeners are told to re-read the required PIDs and sensors whenever the
                // connection changes.
                OnRequiredPidsChanged(EventArgs.Empty);
                OnRequiredSensorsChanged(EventArgs.Empty);
            }
            catch (Exception exc)
            {
                AppBootstrap.ErrorReporter.Report(exc);
            }
        }

        void OnLocationPermissionDenied()
        {
            try
            {
                // The explanation is shown only while the stored LocationPermissionCount is 2 or
                // less; after that a denial is silent.
                if (AppBootstrap.Preferences2.Current.LocationPermissionCount <= 2)
                {
                    DialogHelper.ShowMessage(Activity, General.Strings.LocationPermissionForGPSPidsDeniedMessageText, General.Strings.LocationPermissionRequiredText, null);
                }
            }
            catch (Exception e)
            {
                AppBootstrap.ErrorReporter.Report(e);
            }
        }

        void OnLocationPermissionGranted()
        {
            try
            {
                AppBootstrap.Tracker.Start();
            }
            catch (Exception e)
            {
                AppBootstrap.ErrorReporter.Report(e);
            }
        }

        private void RefreshSummaries()
        {
            // Does nothing when detached or before ShowSummaries has created the adapter.
            if (!IsDetached)
            {
                var adapter = ListAdapter as ItemSummaryAdapter;
                if (adapter != null)
                {
                    adapter.Refresh();
                }
            }
        }

        #region Requirement Members

        /// <summary>
        /// Gets the PIDs required by the loaded configuration.
        /// </summary>
        public ConnectionTypes.ItemDetails[] RequiredPids
        {
            get
            {
                // Null until the list has loaded; CheckLocationPermission allows for that.
                return configuration?.GetPids();
            }
        }

        public event EventHandler RequiredPIDsChanged;

        protected void OnRequiredPidsChanged(EventArgs e)
        {
            // Handlers run synchronously on the raising thread, which is the background worker
            // during a load.
            RequiredPIDsChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Gets the sensors required by the loaded configuration.
        /// </summary>
        public Sensors.SensorType2[] RequiredSensors
        {
            get
            {
                return configuration?.GetSensorItems();
            }
        }

        public event EventHandler RequiredSensorsChanged;

        protected void OnRequiredSensorsChanged(EventArgs e)
        {
            RequiredSensorsChanged?.Invoke(this, e);
        }

        #endregion

        #region SelectionConfiguration Members

        /// <summary>
        /// The selection members act on pendingConfiguration, which only EditConfiguration creates,
        /// so they need an edit to have started.
        /// </summary>
        public void AddItem(Logging.ListItem item)
        {
            pendingConfiguration.AddItem(item);
        }

        public bool ContainsItem(Logging.ListItem item)
        {
            // A null item returns false without touching the list.
            return item != null && pendingConfiguration.ContainsItem(item);
        }

        public void RemoveItem(Logging.ListItem item)
        {
            pendingConfiguration.RemoveItem(item);
        }

        public void ClearItems()
        {
            pendingConfiguration.Clear();
        }

        #endregion

        #region IStoreLoggingConfiguration Members

        public void SaveConfiguration(System.Action saveCompletedHandler)
        {
            StoreConfiguration(saveCompletedHandler);
        }

        #endregion

        #region INotifyFragmentSelected Members

        /// <summary>
        /// Called when the fragment is selected.
        /// </summary>
        public void FragementSelected()
        {
            try
            {
                // Selection opens the gate in CheckLocationPermission, so a request held back
                // while unselected can happen now.
                selected = true;
                CheckLocationPermission();
            }
            catch (Exception e)
            {
                AppBootstrap.ErrorReporter.Report(e);
            }
        }

        /// <summary>
        /// Called when the fragment is unselected.
        /// </summary>
        public void FragementUnselected()
        {
            selected = false;
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationFragment"/> class.
        /// </summary>
        public ConfigurationFragment()
        {
            // The limiter's 1000 is the setting OnValueReceived's refresh gate uses.
            statisticsThrottle = new Logging.RateLimiter(1000);
        }
    }
}
