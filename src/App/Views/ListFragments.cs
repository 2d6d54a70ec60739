/*
 * Two list fragments are defined here. MetricListFragment lists each trip meter as a header row
 * with a reset button, followed by distance, fuel and fuel economy rows, and ends with a totals
 * header and its three rows. While started, it listens for trip value changes and refreshes the
 * adapter on the UI thread, throttled by a rate limiter. Reset buttons open a yes/no dialog; a
 * confirmed reset sets pendingReset, and OnStop then saves the trips in the background.
 * ItemListFragment shows the error reporter's message log, with menu items to refresh it or send
 * it.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using WelmeBex.Mobile.Applications;
using WelmeBex.Mobile.Applications.Components;
using WelmeBex.Resources.General;
using ListFragment = AndroidX.Fragment.App.ListFragment;
using App.Dialogs.Adapters;
using App.Location;
using ConnectionTypes;
using Dialogs;
using __n4a64a107f0cb32536e5bce6c;
using __n4d7b3ef7300acf70c892d832;
using Logging;
using Vehicle2 = __n4a64a107f0cb32536e5bce6c.Vehicle2;

namespace App.Views
{
    [global::UiComponents.ComponentNameAttribute("trf")]
    partial class MetricListFragment : ListFragment, View.IOnClickListener
    {
        #region Private Members

        /// <summary>
        /// Set by a confirmed reset in the dialog callback; OnStop checks it to decide whether to
        /// queue a background save of the current vehicle's trips.
        /// </summary>
        private bool pendingReset;
        #endregion

        public MetricListFragment()
        {
            // Throttles OnSettingsChanged so that a burst of change events does not reload the
            // list on every event.
            this.reloadLimiter = new RateLimiter(1000);
        }

        #region Public Methods

        /// <summary>
        /// OnCreateView
        /// </summary>
        /// 
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Captured before the try so the catch block can show errors against the same
            // activity.
            var con = Activity;

            try
            {
                View view = inflater.Inflate(Resource.Layout.fragment_trip_meters, container, false);


                var vin = AppBootstrap.Engine.GetCurrentVehicle();
                // With no current vehicle, the inflated view is returned without an adapter, and
                // NotifyAdapterChanged then finds ListAdapter null.
                if (vin != null)
                {
                        var vTrips = new System.Collections.Generic.List<object>();

                        // Each meter adds four items in a fixed order: header, distance, fuel and
                        // fuel economy. For example, two meters give eight items, and the totals
                        // add four more, for twelve. The index i is passed so the header can show
                        // i + 1.
                        for (int i = 0; i < vin.GetTrips().Meters.GetMeters().Count; i++)
                        {
                        var meter = vin.GetTrips().Meters.GetMeters()[i];

                        vTrips.Add(new TripMeterRowItem(con, this, meter, i));
                        vTrips.Add(new DirectMetricProvider(con, meter, MetricKind.Distance));
                        vTrips.Add(new DirectMetricProvider(con, meter, MetricKind.Fuel));
                        vTrips.Add(new DirectMetricProvider(con, meter, MetricKind.FuelEconomy));

                    }

                    //Add Totals
                    vTrips.Add(new TotalRowItem(con, this, vin));
                    // Totals rows take the vehicle itself instead of a single meter, so their
                    // values come from the vehicle.
                    vTrips.Add(new StoredMetricProvider(con, vin, MetricKind.Distance));
                    vTrips.Add(new StoredMetricProvider(con, vin, MetricKind.Fuel));
                    vTrips.Add(new StoredMetricProvider(con, vin, MetricKind.FuelEconomy));

                    var adapter = new ConfigurableDetailAdapter(con, Resource.Layout.listitem_detail, vTrips);
                    adapter.OverrideTextSize(16);
                    adapter.OverrideWeight(1, 1);

                    // NotifyAdapterChanged later casts this adapter to ArrayAdapter.
                    ListAdapter = adapter;
                }

                return view;


            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.ShowMessage(con, ex);
            }

            // Reached only after an exception has been shown to the user, so the fragment gets no
            // view.
            return null;


            
        }

        public override void OnStart()
        {
            try
            {
                base.OnStart();
                // Registered here and removed in OnStop, so change events reload the list only
                // while the fragment is started.
                AppBootstrap.Session.AddTripValuesHandler(this.OnSettingsChanged);
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.LogException(ex);
            }
        }

        public override void OnStop()
        {
            try
            {
                AppBootstrap.Session.RemoveTripValuesHandler(this.OnSettingsChanged);
                
                // The save runs once the handler is detached, and base.OnStop sits in finally so
                // it runs even if removing the handler or queuing the save throws.
                if (pendingReset)
                {
                    // The current vehicle is looked up when the background work runs, not when it
                    // is queued.
                    BackgroundRunner.RunInBackground(() => DescriptorCatalog.SaveTrips(AppBootstrap.Engine.GetCurrentVehicle().GetTrips()));
                }
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.LogException(ex);
            }
            finally
            {
                base.OnStop();
            }
        }

        private void ReloadData()
        {
            // Change handlers and dialog callbacks both come through here, and the adapter
            // notification is posted to the activity's UI thread.
            BackgroundRunner.RunOnUiThread(Activity, () => this.NotifyAdapterChanged());
        }

        private void NotifyAdapterChanged()
        {
            var adapter = ListAdapter;
            // ListAdapter is null if OnCreateView found no vehicle or failed before assigning it.
            if (adapter != null)
            {
                ((ArrayAdapter)adapter).NotifyDataSetChanged();
            }
        }

        #endregion

        #region Callback Methods

        private void OnSettingsChanged(object sender, ChangeEventArgs e)
        {
            try
            {
                // When the limiter reports that its interval has not elapsed, the event is
                // ignored, and nothing here schedules a later reload.
                if (this.reloadLimiter.IsElapsed())
                {
                    this.ReloadData();
                }
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.LogException(ex);
            }
        }
        #endregion

        #region For Meter Buttons
        /// <summary>
        /// One listener serves every reset button; the button's Tag tells it whether one meter or
        /// the totals are meant.
        /// </summary>
        public void OnClick(View v)
        {
            try
            {
                if (v is Button)
                {
                    Button b = (Button)v;
                    MetricSource meter = null;
                    Vehicle2 vehicle = null;

                    // A meter wrapper selects that meter, and a vehicle wrapper selects the
                    // totals. Any other tag leaves both null, and a confirmation then resets
                    // nothing but still sets pendingReset and reloads.
                    if (b.Tag is JavaObjectWrapper<MetricSource>)
                    {
                        meter = ((JavaObjectWrapper<MetricSource>)b.Tag).Value;
                    }
                    else if (b.Tag is JavaObjectWrapper<Vehicle2>)
                    {
                        vehicle = ((JavaObjectWrapper<Vehicle2>)b.Tag).Value;
                    }

                    // meter and vehicle are captured by the callback, so the reset target is fixed
                    // when the button is clicked.
                    DialogHelper.ShowYesNoDialog(Activity, Strings.ConfirmResetTripMeterText, Strings.ConfirmResetTripMeterTitle,
                            delegate (object sender, DialogClickEventArgs e)
                            {
                                try
                                {
                                    // Only the positive button acts; any other button leaves the
                                    // trips and pendingReset unchanged.
                                    if (e.Which == (int)DialogButtonType.Positive)
                                    {
                                        if (meter != null)
                                        {
                                            meter.Reset();
                                        }
                                        else if (vehicle != null)
                                        {
                                            vehicle.GetTrips().ResetTotals();
                                        }

                                        //trip reset, mark as dirty
                                        pendingReset = true;

                                        
                                        // Called directly, not through the rate limiter, so the
                                        // reset values appear at once.
                                        ReloadData();
                                    }
                                }
                                catch (Exception ex)
                                {
                                    AppBootstrap.ErrorReporter.LogException(ex);
                                }
                            }
                    );
                }
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.LogException(ex);
            }
        }

        #endregion
        /// <summary>
        /// Chooses both the label and the conversion and unit name used for a metric row.
        /// </summary>
        internal enum MetricKind
        {
            Distance = 0,
            Fuel = 1,
            FuelEconomy = 2
        }

        /// <summary>
        /// A detail row whose label is fixed by its kind at construction and whose value is
        /// recomputed whenever it is read.
        /// </summary>
        internal abstract class MetricProviderBase : DetailItem
        {
            private readonly MetricKind kind;

            /// <summary>
            /// The base receives an empty value string; the shown value comes from the cZA getter
            /// instead.
            /// </summary>
            internal MetricProviderBase(Context context, MetricKind kind)
                : base(MetricProviderBase.GetLabel(context, kind), string.Empty)
            {
                this.kind = kind;
            }

            /// <summary>
            /// The getter never returns what the setter stores. It formats a fresh value on each
            /// read, so a reload shows current numbers.
            /// </summary>
            internal override string cZA
            {
                get
                {
                    return WindowHelper.PrefixForRtl(this.FormatValue());
                }
                set
                {
                    base.cZA = value;
                }
            }

            /// <summary>
            /// Subclasses return the raw number for the kind, and FormatValue converts it into the
            /// user's unit system.
            /// </summary>
            protected abstract double CalculateValue(MetricKind kind);

            private string FormatValue()
            {
                // The unit system is read on every format, so a unit change shows up on the next
                // reload.
                var nn = AppBootstrap.Database.__n19e86678568f3fd946e3b0b9().GetUnitSystem();
                var n = this.CalculateValue(this.kind);

                // Each kind pairs its own converter with its matching unit name, using the same
                // format and number pattern. Any value outside the three kinds throws.
                switch (this.kind)
                {
                    case MetricKind.Distance:
                        return string.Format(StringTable.ReadText38422Len14(), DistanceFormatter.Convert(n, nn).ToString(StringTable.ReadText2556Len8()), DistanceFormatter.GetUnitName(nn));
                    case MetricKind.Fuel:
                        return string.Format(StringTable.ReadText38422Len14(), DistanceFormatter.ConvertFuelVolume(n, nn).ToString(StringTable.ReadText2556Len8()), DistanceFormatter.GetFuelVolumeUnitName(nn));
                    case MetricKind.FuelEconomy:
                        return string.Format(StringTable.ReadText38422Len14(), DistanceFormatter.ConvertFuelEconomy(n, nn).ToString(StringTable.ReadText2556Len8()), DistanceFormatter.GetFuelEconomyUnitName(nn));
                    default:
                        throw new ArgumentException(StringTable.ReadText14970Len28());
                }
            }

            /// <summary>
            /// Resolves the row label from the localized strings; any kind outside the three
            /// throws.
            /// </summary>
            private static string GetLabel(Context context, MetricKind kind)
            {
                switch (kind)
                {
                    case MetricKind.Distance:
                        return Strings.DistanceText;
                    case MetricKind.Fuel:
                        return Strings.FuelText;
                    case MetricKind.FuelEconomy:
                        return Strings.FuelEconomyText;
                    default:
                        throw new ArgumentException(StringTable.ReadText14970Len28());
                }
            }
        }

        internal partial class TripMeterRowItem : App.Dialogs.Adapters.CustomViewItem
        {
            /// <summary>
            /// tripNum is the zero-based position of the meter in the vehicle's meter list.
            /// </summary>
            internal TripMeterRowItem(Context context, View.IOnClickListener listener, MetricSource meter, int tripNum)
            {
                this.context = context;
                tripIndex = tripNum;
                clickListener = listener;
                tripMeter = meter;
            }

            public View GetView(View view)
            {
                // The passed view is replaced by a fresh inflation on every call.
                view = ((LayoutInflater)context.GetSystemService(StringTable.TextAt44522Len30())).Inflate(Resource.Layout.listitem_trip_meter, null);

                var textView = view.FindViewById<TextView>(Resource.Id.trip_meter_title);
                // The zero-based index is shown one-based, so index 0 is shown as trip 1.
                textView.Text = string.Format(Strings.TripNumberFormatString, tripIndex + 1);

                var button = view.FindViewById<Button>(Resource.Id.trip_meter_reset);
                // The wrapped meter in Tag is how the fragment's OnClick finds which meter to
                // reset.
                button.Tag = new JavaObjectWrapper<MetricSource>(tripMeter);
                button.SetOnClickListener(clickListener);

                lastView = view;
                return view;
            }

            private readonly Context context;
            private readonly int tripIndex;
            private View lastView;
            private readonly View.IOnClickListener clickListener;
        }

        internal partial class TotalRowItem : App.Dialogs.Adapters.CustomViewItem
        {
            /// <summary>
            /// Builds the totals header row; its reset button targets the whole vehicle instead of
            /// a single meter.
            /// </summary>
            internal TotalRowItem(Context context, View.IOnClickListener listener, Vehicle2 vehicle)
            {
                this.context = context;
                clickListener = listener;
                totalsVehicle = vehicle;
            }


            public View GetView(View view)
            {
                view = ((LayoutInflater)context.GetSystemService(StringTable.TextAt44522Len30())).Inflate(Resource.Layout.listitem_trip_meter, null);

                var textView = view.FindViewById<TextView>(Resource.Id.trip_meter_title);
                textView.Text = Strings.TotalText;

                var button = view.FindViewById<Button>(Resource.Id.trip_meter_reset);
                // A vehicle wrapper in Tag makes OnClick reset the totals instead of a meter.
                button.Tag = new JavaObjectWrapper<Vehicle2>(totalsVehicle);
                button.SetOnClickListener(clickListener);

                totalView = view;
                return view;
            }

            private readonly Context context;
            private View totalView;
            private readonly View.IOnClickListener clickListener;
        }
    }

    [global::UiComponents.ComponentNameAttribute("mlf")]
    partial class ItemListFragment : BaseListFragment
    {
        #region Public Methods

        /// <summary>
        /// OnCreateView
        /// </summary>
        /// 
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var con = Activity;

            try
            {
                // Set up the view
                View view = inflater.Inflate(Resource.Layout.fragment_message_log,
                    container, false);

                // The menu items are handled through OnCreateMenu and OnMenuItemSelected below.
                RegisterMenuProvider(new MenuProviderAdapter(this.OnCreateMenu, this.OnMenuItemSelected));

                ReloadAdapter();

                return view;


            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.ShowMessage(con, ex);
            }

            return null;


            
        }

        /// <summary>
        /// Disposes the previous adapter before building a new one over the message log as it
        /// stands at this moment.
        /// </summary>
        private void ReloadAdapter()
        {
            if (ListAdapter != null)
            {
                ListAdapter.Dispose();

            }

            ListAdapter = new ItemArrayAdapter(Activity, Resource.Layout.listitem_message,
                AppBootstrap.ErrorReporter.GetMessageLog());
        }
        #endregion
        #region Private Methods

        private void OnCreateMenu(global::Android.Views.IMenu _menu, global::Android.Views.MenuInflater _inflater)
        {
            _inflater.Inflate(Resource.Menu.message_log, _menu);
            // The send item is visible only when the connection section's cZA flag is true.
            _menu.FindItem(Resource.Id.message_log_send).SetVisible(AppBootstrap.Config.ConnectionSection.cZA);
        }

        /// <summary>
        /// Returns true for the two handled items. It returns false for any other id, and also
        /// after an exception has been shown.
        /// </summary>
        private bool OnMenuItemSelected(int itemId)
        {
            try
            {
                switch (itemId)
                {
                    case Resource.Id.message_log_refresh:
                        // The log is refreshed before the adapter is rebuilt, so the new adapter
                        // reads the refreshed messages.
                        AppBootstrap.ErrorReporter.Refresh();

                        ReloadAdapter();

                        return true;

                    case Resource.Id.message_log_send:
                        DebugMailer.RequestDescription(Activity);

                        return true;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.ShowMessage(Activity, ex);
            }

            return false;
        }

        #endregion

    }
}
