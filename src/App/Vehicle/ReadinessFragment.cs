/*
 * Shows a vehicle readiness screen as a list: a summary row, then each monitor group's heading
 * followed by its test results. Data comes from an item passed in through the launching activity,
 * from saved XML state, or from a fresh read over the connection. A read runs on a background
 * thread, and its result is applied on the UI thread through StatusLoader. Each result passes
 * through UpdateContents, which stores it in currentStatus and rebuilds the adapter. A
 * preference-backed readiness standard, picked from a dialog, decides the ready verdict and
 * triggers a re-read or a redraw when it changes.
 */
namespace App.Vehicle
{
    using GC = global::Dialogs.AppBootstrap;
    using System;

    using K = global::App.Fragments.ItemPresenter;

    using MonitorStatus = global::ConnectionTypes.MonitorStatus;
    using MonitorGroup = global::ConnectionTypes.MonitorGroup;
    using ReadinessItem = global::ConnectionTypes.ReadinessItem;
    using Vehicle2 = global::ConnectionTypes.Vehicle2;
    using ConnectionChangedEventArgs = global::ConnectionTypes.ConnectionChangedEventArgs;
    using MonitorStatuses = global::ConnectionTypes.MonitorStatuses;
    using EnumText = global::ConnectionTypes.EnumText;

    [UiComponents.ComponentName("mtf")]
    internal partial class ReadinessFragment : WelmeBex.Mobile.Applications.StatefulListFragment<MonitorStatus>
    {
        /// <summary>
        /// Inflates the layout, attaches the options menu and picks the first data to show. Any
        /// exception is reported against the activity, and the method then returns null instead of
        /// a view.
        /// </summary>
        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            AndroidX.Fragment.App.FragmentActivity activity = Activity;
            try
            {
                var view = inflater.Inflate(Resource.Layout.fragment_mtf, container, false);

                // The adapter routes menu item ids to OnOptionsItemSelected, so both the protocol
                // and refresh items are handled there.
                RegisterMenuProvider(new global::App.Location.MenuProviderAdapter(Resource.Menu.mtfmenu, new Func<int, bool>(OnOptionsItemSelected)));

                // Get a reference to the ProgressBar
                progressBar = view.FindViewById<Android.Widget.ProgressBar>(Resource.Id.progBar);

                bool initialized = false;
                MonitorStatus status = null;

                // A status handed over through the shared DataHolder is used only when the intent
                // carries this bundle, its secondary flag is true and the holder returns non-null
                // data. Otherwise the fragment falls back to currentStatus, which may have been
                // restored by ReadState.
                Android.OS.Bundle args = ((Android.App.Activity)activity).Intent.GetBundleExtra(K.PrimaryItemKey);
                if (args is not null)
                {
                    if (K.DataHolder is not null)
                    {
                        status = K.DataHolder.GetData();
                        initialized = args.GetBoolean(K.SecondaryItemKey, false) && status is not null;
                    }
                    // The bundle is only needed for the flag, so it is disposed once read.
                    args.Dispose();
                }

                // If neither source has data, no adapter is set here, and OnResume may start a
                // read instead.
                if (initialized)
                {
                    UpdateContents(status);
                }
                else if (currentStatus is not null)
                {
                    UpdateContents(currentStatus);
                }

                return view;
            }
            catch (System.Exception e)
            {
                GC.ErrorReporter.Error((Android.App.Activity)activity, e);
            }
            return null;
        }

        /// <summary>
        /// Starts a read only when a connection exists and nothing is shown yet, so returning to
        /// the screen with data already loaded does not re-query.
        /// </summary>
        public override void OnResume()
        {
            try
            {
                base.OnResume();
                MonitorStatus status = currentStatus;
                if (GC.Platform2.GetStatus().HasConnection() && status is null)
                {
                    ReadReadinessData();
                }
            }
            catch (System.Exception e)
            {
                GC.ErrorReporter.HandleExceptions(e);
            }
        }

        /// <summary>
        /// Subscribing here and unsubscribing in OnStop limits connection-change reloads to the
        /// time the fragment is started.
        /// </summary>
        public override void OnStart()
        {
            GC.Platform2.GetStatus().AddConnectionChangedHandler(new EventHandler<ConnectionChangedEventArgs>(OnReadinessDataAvailable));
            base.OnStart();
            GC.Notifier.FireBaseLogEvent(Activity);
        }

        /// <summary>
        /// Besides unsubscribing, hides the progress bar so a read still in flight does not leave a
        /// spinner visible. base.OnStop sits in finally so the lifecycle call happens even if
        /// cleanup throws.
        /// </summary>
        public override void OnStop()
        {
            try
            {
                GC.Platform2.GetStatus().RemoveConnectionChangedHandler(new EventHandler<ConnectionChangedEventArgs>(OnReadinessDataAvailable));
                progressBar.Visibility = Android.Views.ViewStates.Invisible;
            }
            catch (System.Exception e)
            {
                GC.ErrorReporter.HandleExceptions(e);
            }
            finally
            {
                base.OnStop();
            }
        }

        /// <summary>
        /// These three overrides let the base fragment save and restore currentStatus as XML, which
        /// is how OnCreateView can fall back to it after recreation.
        /// </summary>
        protected override MonitorStatus GetState() => currentStatus;

        protected override void WriteState(MonitorStatus data, System.Xml.XmlWriter outputWriter, System.Globalization.CultureInfo ci)
            => data.WriteXml(outputWriter, ci);

        protected override void ReadState(System.Xml.XmlNode node, System.Globalization.CultureInfo ci)
            => currentStatus = MonitorStatus.FromXmlNode(node, ci);

        /// <summary>
        /// Records v as the current status even when it is null or invalid, so a failed read clears
        /// the previous data and removes the adapter. The list is built in a fixed order: summary
        /// heading, one ReadinessRow, then for each group a heading string followed by its items.
        /// For example, two groups with 3 and 2 items give 1 + 1 + (1 + 3) + (1 + 2) = 9 entries.
        /// </summary>
        private void UpdateContents(MonitorStatus v)
        {
            currentStatus = v;
            if (v is not null && v.IsDataValid())
            {
                var dataList = new System.Collections.Generic.List<object>();
                dataList.Add(WelmeBex.Resources.General.Strings.SummaryText);
                // The ready verdict is computed once here against the standard preferred at this
                // moment, so changing the standard needs a rebuild to show.
                dataList.Add(new ReadinessRow(v, ReadinessStandard));
                // Counts groups in iteration order, and each group's heading is built from this
                // running index.
                var testIndex = 0;
                foreach (MonitorGroup group in v)
                {
                    dataList.Add(WelmeBex.Resources.General.Strings.TestResultsText + global::App.StringTable.DecodeText150() + group.GetTestIndex(testIndex));
                    foreach (ReadinessItem subStatus in group.GetData().GetTestStatuses())
                    {
                        dataList.Add(subStatus);
                    }
                    testIndex++;
                }

                ListAdapter = new ReadinessAdapter(Activity, Resource.Layout.mtf_list_item, dataList);
            }
            else ListAdapter = null;
        }

        /// <summary>
        /// Shows the spinner on the calling thread and moves the read off it. The spinner is hidden
        /// again by StatusLoader.ApplyStatus.
        /// </summary>
        private void ReadReadinessData()
        {
            progressBar.Visibility = Android.Views.ViewStates.Visible;
            global::Dialogs.BackgroundRunner.Run(new Action(ReadReadinessDataImpl));
        }

        /// <summary>
        /// Builds a single-choice dialog of the supported standards with the current one
        /// pre-checked. Both the OK button and the item taps go to OnReadinessDefaultClicked.
        /// </summary>
        private void AdjustProtocol()
        {
            var builder = new Android.App.AlertDialog.Builder(Activity);

            builder.SetTitle(WelmeBex.Resources.General.Strings.ReadinessStandardText);
            builder.SetPositiveButton(WelmeBex.Resources.General.Strings.OKText, OnReadinessDefaultClicked);

            var currentStandard = ReadinessStandard;
            // Stays -1 when the preferred standard is not one of the supported instances, and the
            // dialog then opens with nothing checked.
            int defaultIndex = -1;
            string[] list = new string[MonitorStatuses.GetSupportedStatuses().Count];
            for (int i = 0; i < list.Length; i++)
            {
                list[i] = MonitorStatuses.GetSupportedStatuses()[i].GetName();
                // The match is by reference, so only the very instance from the supported list is
                // recognised as current.
                if ((object)currentStandard == MonitorStatuses.GetSupportedStatuses()[i]) defaultIndex = i;
            }
            builder.SetSingleChoiceItems(list, defaultIndex, OnReadinessDefaultClicked);

            var dlg = builder.Show();
            // Flags are set after Show because the dialog's window is only available once it
            // exists.
            dlg.Window.SetFlags(Android.Views.WindowManagerFlags.Fullscreen, Android.Views.WindowManagerFlags.Fullscreen);
        }

        /// <summary>
        /// Returns true for the two handled menu ids, and false for any other id or when handling
        /// throws.
        /// </summary>
        private bool OnOptionsItemSelected(int menuId)
        {
            try
            {
                switch (menuId)
                {
                    case Resource.Id.menu_item_SelectProtocol:
                        {
                            AdjustProtocol();
                            return true;
                        }
                    case Resource.Id.menu_item_Refresh:
                        {
                            // Refresh without a connection only shows a toast and keeps the
                            // current list.
                            if (GC.Platform2.GetStatus().HasConnection())
                            {
                                ReadReadinessData();
                            }
                            else
                            {
                                Android.Widget.Toast.MakeText(Activity, WelmeBex.Resources.General.Strings.ConnectionRequiredToReadDataMessage, Android.Widget.ToastLength.Long).Show();
                            }
                            return true;
                        }
                }
            }
            catch (System.Exception e)
            {
                GC.ErrorReporter.HandleExceptions(e);
            }
            return false;
        }

        private Vehicle2 ReadinessStandard => GC.Preferences2.Current.ReadinessStandard;

        /// <summary>
        /// Handles both item taps and the OK button. Android passes a negative Which for dialog
        /// buttons, so the index check makes OK a no-op and only item taps change the preference. A
        /// change re-reads when connected, and otherwise rebuilds from currentStatus so the summary
        /// row picks up the new standard.
        /// </summary>
        void OnReadinessDefaultClicked(object sender, Android.Content.DialogClickEventArgs e)
        {
            try
            {
                var index = e.Which;
                if (index >= 0)
                {
                    GC.Preferences2.Current.ReadinessStandard = MonitorStatuses.GetSupportedStatuses()[index];
                    if (GC.Platform2.GetStatus().HasConnection())
                    {
                        ReadReadinessData();
                    }
                    else if (currentStatus is not null)
                    {
                        UpdateContents(currentStatus);
                    }
                }
            }
            catch (System.Exception ez)
            {
                GC.ErrorReporter.HandleExceptions(ez);
            }
        }

        /// <summary>
        /// Reacts only to connection events whose arguments report connected, so disconnects leave
        /// the list as it is. The read is marshalled to the UI thread because ReadReadinessData
        /// touches the progress bar.
        /// </summary>
        void OnReadinessDataAvailable(object sender, ConnectionChangedEventArgs e)
        {
            if (e.IsConnected())
            {
                global::Dialogs.BackgroundRunner.RunOnUiThread(Activity, () =>
                {
                    try
                    {
                        ReadReadinessData();
                    }
                    catch (System.Exception ex)
                    {
                        GC.ErrorReporter.HandleExceptions(ex);
                    }
                });
            }
        }

        /// <summary>
        /// Runs on the background thread. The finally block always posts ApplyStatus to the UI
        /// thread, so after an exception monitorStatus stays null, the list is cleared and the
        /// spinner is hidden. Errors are shown against the activity while the fragment is attached,
        /// and only passed to the generic handler once it is detached.
        /// </summary>
        private void ReadReadinessDataImpl()
        {
            var loader = new StatusLoader();
            loader.owner = this;
            loader.monitorStatus = null;
            try
            {
                global::Dialogs.ConnectionManager.ExecuteWithNoDataRetry(true, new Action(loader.LoadMonitorStatus));
            }
            catch (System.Exception e)
            {
                if (!IsDetached)
                {
                    GC.ErrorReporter.Error(Activity, e);
                }
                else
                {
                    GC.ErrorReporter.HandleExceptions(e);
                }
            }
            finally
            {
                global::Dialogs.BackgroundRunner.RunOnUiThread(Activity, new Action(loader.ApplyStatus));
            }
        }

        /// <summary>
        /// Summary entry for the list that snapshots the status, the standard and the ready
        /// verdict. The adapter tells it apart from group headings and test items by its type.
        /// </summary>
        private class ReadinessRow
        {
            internal ReadinessRow(MonitorStatus status, Vehicle2 standard)
            {
                Status = status;
                Vehicle = standard;
                IsReady = status.IsReady(standard);
            }

            internal MonitorStatus Status { get; }

            internal Vehicle2 Vehicle { get; }

            internal bool IsReady { get; }
        }

        /// <summary>
        /// Renders the mixed item list. Test items and the summary row each use their own layout
        /// and view holder.
        /// </summary>
        private class ReadinessAdapter : global::App.Dialogs.Adapters.HeaderAwareAdapter
        {
            public ReadinessAdapter(Android.Content.Context context, int textViewResourceId, System.Collections.Generic.IList<object> items)
                : base(context, textViewResourceId, items)
            {
            }

            private class TestStatusViewHolder : Java.Lang.Object
            {
                public Android.Widget.TextView NameTextView { get; set; }
                public Android.Widget.TextView StatusTextView { get; set; }
                public Android.Widget.ImageView StatusImageView { get; set; }
            }

            private class IsReadyRowViewHolder : Java.Lang.Object
            {
                public Android.Widget.TextView ReadyTextView { get; set; }
                public Android.Widget.ImageView ReadyImageView { get; set; }
                public Android.Widget.TextView MilOnOffTextView { get; set; }
                public Android.Widget.ImageView MilOnOffImageView { get; set; }
                public Android.Widget.TextView NumberStoredCodesTextView { get; set; }
                public Android.Widget.ImageView NumberStoredCodesImageView { get; set; }
                public Android.Widget.TextView ReadinessStandardTextView { get; set; }
                public Android.Widget.ImageView ReadinessStandardImageView { get; set; }
            }

            /// <summary>
            /// Reuses convertView only when its Tag holds the holder type for the current item;
            /// otherwise it inflates a fresh row, so a recycled summary view never receives test
            /// data. Items of any other type get convertView back unchanged.
            /// </summary>
            protected override Android.Views.View CreateRowView(Android.Views.View convertView, object item)
            {
                var view = convertView;

                // Check first if the object is a status type of item
                if (item is ReadinessItem testStatus)
                {
                    TestStatusViewHolder viewHolder;
                    if (view is null || !(view.Tag is TestStatusViewHolder))
                    {
                        var inflater = (Android.Views.LayoutInflater)this.Context.GetSystemService(global::App.StringTable.TextAt44522Len30());
                        view = inflater.Inflate(Resource.Layout.mtf_list_item, null);

                        viewHolder = new TestStatusViewHolder()
                        {
                            NameTextView = view.FindViewById<Android.Widget.TextView>(Resource.Id.TestStatusListItemName),
                            StatusTextView = view.FindViewById<Android.Widget.TextView>(Resource.Id.TestStatusListItemStatusText),
                            StatusImageView = view.FindViewById<Android.Widget.ImageView>(Resource.Id.TestStatusListItemStatusImage),
                        };
                        view.Tag = viewHolder;
                    }
                    else viewHolder = view.Tag as TestStatusViewHolder;
                    var v = viewHolder.NameTextView;
                    // Test-row fields are null-checked, so a layout lacking any of these ids still
                    // renders the rest.
                    if (v is not null) v.Text = testStatus.GetName();
                    v = viewHolder.StatusTextView;
                    if (v is not null) v.Text = EnumText.ToText(testStatus.GetStatus());
                    var im = viewHolder.StatusImageView;
                    if (im is not null)
                    {
                        // Complete shows a green check and Incomplete a red x. Every other status
                        // value falls through to the question icon.
                        if (testStatus.GetStatus() == ReadinessItem.StatusValue.Complete) im.SetImageResource(Resource.Drawable.greencheck);
                        else if (testStatus.GetStatus() == ReadinessItem.StatusValue.Incomplete) im.SetImageResource(Resource.Drawable.redx);
                        else im.SetImageResource(Resource.Drawable.question);
                    }
                }
                else if (item is ReadinessRow status)
                {
                    IsReadyRowViewHolder viewHolder;
                    if (view is null || !(view.Tag is IsReadyRowViewHolder))
                    {
                        var inflater = (Android.Views.LayoutInflater)this.Context.GetSystemService(global::App.StringTable.TextAt44522Len30());
                        view = inflater.Inflate(Resource.Layout.mtf_summary_item, null);

                        viewHolder = new IsReadyRowViewHolder
                        {
                            ReadyTextView = view.FindViewById<Android.Widget.TextView>(Resource.Id.ReadyText),
                            ReadyImageView = view.FindViewById<Android.Widget.ImageView>(Resource.Id.ReadyImage),
                            MilOnOffTextView = view.FindViewById<Android.Widget.TextView>(Resource.Id.MilOnOffText),
                            MilOnOffImageView = view.FindViewById<Android.Widget.ImageView>(Resource.Id.MilOnOffImage),
                            NumberStoredCodesTextView = view.FindViewById<Android.Widget.TextView>(Resource.Id.NumberStoredCodesText),
                            NumberStoredCodesImageView = view.FindViewById<Android.Widget.ImageView>(Resource.Id.NumberStoredCodesImage),
                            ReadinessStandardTextView = view.FindViewById<Android.Widget.TextView>(Resource.Id.ReadinessStatusListItemStatusText),
                            ReadinessStandardImageView = view.FindViewById<Android.Widget.ImageView>(Resource.Id.ReadinessStatusListItemStatusImage),
                        };
                        view.Tag = viewHolder;
                    }
                    else viewHolder = view.Tag as IsReadyRowViewHolder;

                    // Summary-row views are used without null checks, so the summary layout must
                    // contain every id looked up above.
                    var txt = viewHolder.ReadyTextView;
                    var img = viewHolder.ReadyImageView;

                    if (status.IsReady)
                    {
                        txt.Text = WelmeBex.Resources.General.Strings.ReadinessVehicleReady;
                        img.SetImageResource(Resource.Drawable.greencheck);
                    }
                    else
                    {
                        txt.Text = WelmeBex.Resources.General.Strings.ReadinessVehicleNotReady;
                        img.SetImageResource(Resource.Drawable.redx);
                    }

                    txt = viewHolder.MilOnOffTextView;
                    img = viewHolder.MilOnOffImageView;

                    // The indicator is inverted relative to the ready row: a lit MIL gets the red
                    // x and an unlit MIL the green check.
                    if (status.Status.IsMILOn())
                    {
                        txt.Text = WelmeBex.Resources.General.Strings.MILOnText;
                        img.SetImageResource(Resource.Drawable.redx);
                    }
                    else
                    {
                        txt.Text = WelmeBex.Resources.General.Strings.MILOffText;
                        img.SetImageResource(Resource.Drawable.greencheck);
                    }

                    txt = viewHolder.NumberStoredCodesTextView;
                    // The count fills the format string, and only zero stored codes earns the
                    // green check; for example, 3 codes shows the count with a red x.
                    txt.Text = string.Format(WelmeBex.Resources.General.Strings.NumberOfTroubleCodesText, status.Status.GetNumberOfStoredCodes());
                    img = viewHolder.NumberStoredCodesImageView;
                    if (status.Status.GetNumberOfStoredCodes() == 0)
                    {
                        img.SetImageResource(Resource.Drawable.greencheck);
                    }
                    else
                    {
                        img.SetImageResource(Resource.Drawable.redx);
                    }

                    txt = viewHolder.ReadinessStandardTextView;
                    txt.Text = status.Vehicle.GetName();
                    img = viewHolder.ReadinessStandardImageView;
                    // The standard's own AllSet result chooses between the pending-check and the
                    // grey question icon.
                    if (status.Vehicle.AllSet())
                    {
                        img.SetImageResource(Resource.Drawable.pendingcheck);
                    }
                    else
                    {
                        img.SetImageResource(Resource.Drawable.question_gray);
                    }
                }
                return view;
            }
        }

        /// <summary>
        /// Carries the read result from the background thread to the UI thread: LoadMonitorStatus
        /// fills monitorStatus off the UI thread, and ApplyStatus consumes it afterwards. A new
        /// loader is created per read, so results from overlapping reads do not share a field.
        /// </summary>
        private sealed class StatusLoader
        {
            internal ReadinessFragment owner;
            internal MonitorStatus monitorStatus;

            internal void LoadMonitorStatus()
            {
                monitorStatus = GC.Platform2.GetReader().ReadMonitorStatus();
            }

            /// <summary>
            /// Does nothing once the owner is detached, leaving its views untouched. When attached,
            /// the spinner is hidden in finally, even if rebuilding the list throws.
            /// </summary>
            internal void ApplyStatus()
            {
                if (!owner.IsDetached)
                {
                    try
                    {
                        owner.UpdateContents(monitorStatus);
                    }
                    catch (System.Exception e)
                    {
                        GC.ErrorReporter.HandleExceptions(e);
                    }
                    finally
                    {
                        owner.progressBar.Visibility = Android.Views.ViewStates.Invisible;
                    }
                }
            }
        }
    }
}
