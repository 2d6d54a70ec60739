/*
 * Shows freeze frame data read from the connected adapter as a flat list and keeps the last loaded
 * collection as the fragment's saved state. The view shows either the frames of ItemPresenter's
 * current item, when the intent bundle asks for them, or the collection already loaded or
 * restored. OnResume, a connect event or the refresh menu item starts a background read, and the
 * result and progress bar changes go back to the UI thread.
 */
namespace App.Fragments
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Xml;
    using Android.Views;
    using Android.Widget;
    using App.Location;
    using global::Dialogs;
    using General = global::WelmeBex.Resources.General;

    [global::UiComponents.ComponentName("fff")]
    internal partial class FreezeFrameFragment : WelmeBex.Mobile.Applications.StatefulListFragment<ConnectionTypes.FreezeFrameCollection>
    {
        /// <summary>
        /// Called to have the fragment instantiate its user interface view.
        /// </summary>
        /// <returns>The create view.</returns>
        /// <param name="savedInstanceState">Saved instance state.</param>
        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            // The activity is captured before the try so the error path reports against it.
            AndroidX.Fragment.App.FragmentActivity activity = Activity;
            try
            {
                var view = inflater.Inflate(Resource.Layout.fragment_freeze_frame, container, false);
                RegisterMenuProvider(new MenuProviderAdapter(Resource.Menu.freeze_frame_menu, OnMenuItemSelected));
                progressBar = view.FindViewById<ProgressBar>(Resource.Id.freeze_frame_progress);
                titleView = view.FindViewById<TextView>(Android.Resource.Id.Empty);
                bool flag = false;
                ConnectionTypes.FreezeFrameCollection selectedFrames = null;
                // The presenter's frames are used only when the bundle exists, a current item
                // exists, the secondary flag is true and the frames are non-null; otherwise
                // loadedFreezeFrames, possibly restored by ReadState, is shown.
                Android.OS.Bundle bundle = Activity.Intent.GetBundleExtra(ItemPresenter.PrimaryItemKey);
                if (bundle != null)
                {
                    if (ItemPresenter.CurrentItem != null)
                    {
                        selectedFrames = ItemPresenter.CurrentItem.GetFreezeFrames();
                        flag = bundle.GetBoolean(ItemPresenter.SecondaryItemKey, false) && selectedFrames != null;
                    }
                    bundle.Dispose();
                }
                if (flag)
                {
                    ShowFreezeFrames(selectedFrames);
                }
                else
                {
                    if (loadedFreezeFrames != null)
                        ShowFreezeFrames(loadedFreezeFrames);
                }
                return view;
            }
            catch (Exception e)
            {
                // On failure the error is shown and null is returned, so the fragment has no view.
                AppBootstrap.ErrorReporter.ShowError(activity, e);
            }
            return null;
        }

        /// <summary>
        /// Called when the Fragment is visible to the user.
        /// </summary>
        public override void OnResume()
        {
            try
            {
                base.OnResume();
                // Data is read only when connected and nothing is loaded or restored, so returning
                // to the fragment does not read it again.
                if (AppBootstrap.Platform2.GetAdapter().IsConnected() && loadedFreezeFrames == null)
                    RequestFreezeFrames();
            }
            catch (Exception e)
            {
                AppBootstrap.ErrorReporter.Report(e);
            }
        }

        /// <summary>
        /// Called when the Fragment is visible to the user.  This is generally
        /// tied to Activity.onStart of the containing Activity's lifecycle.
        /// </summary>
        public override void OnStart()
        {
            // Registered before base.OnStart and removed in OnStop.
            AppBootstrap.Platform2.GetAdapter().AddConnectionChangedHandler(OnConnectionChanged);
            base.OnStart();
        }

        /// <summary>
        /// Called when the Fragment is no longer started.  This is generally
        /// tied to Activity.onStop of the containing Activity's lifecycle.
        /// </summary>
        public override void OnStop()
        {
            try
            {
                AppBootstrap.Platform2.GetAdapter().RemoveConnectionChangedHandler(OnConnectionChanged);
                // A read still running hides the progress bar again later through HideProgress.
                progressBar.Visibility = ViewStates.Invisible;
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

        #region Overrides.

        /// <summary>
        /// The base class writes this collection with WriteState and gives it back through
        /// ReadState, which fills loadedFreezeFrames for OnCreateView.
        /// </summary>
        protected override ConnectionTypes.FreezeFrameCollection GetState()
        {
            return loadedFreezeFrames;
        }

        protected override void WriteState(ConnectionTypes.FreezeFrameCollection state, XmlWriter writer, CultureInfo culture)
        {
            state.WriteXml(writer, culture);
        }

        protected override void ReadState(XmlNode node, CultureInfo culture)
        {
            loadedFreezeFrames = ConnectionTypes.FreezeFrameCollection.ReadXml(node, culture);
        }

        #endregion

        #region Private Methods.

        void ShowFreezeFrames(ConnectionTypes.FreezeFrameCollection frames)
        {
            // Stored before any check: a null result leaves loadedFreezeFrames null so OnResume
            // asks again, while an empty collection counts as loaded.
            loadedFreezeFrames = frames;
            if (frames != null && frames.HasData())
            {
                // Frames without codes still get their rows; the toast is only a warning.
                if (frames.HasNoCodes())
                {
                    Toast.MakeText(Activity, General.Strings.FreezeFrameDataWithNoCodesWarning, ToastLength.Long).Show();
                }
                // Each frame adds a title line, then its code if non-null, then every entry of
                // every group in order. A frame with a code and groups of 3 and 2 entries gives 1
                // + 1 + 3 + 2 = 7 rows.
                var framesOfData = new List<object>();
                foreach (var freezeFrameData in frames.GetFrames())
                {
                    framesOfData.Add(General.Strings.FreezeFrameText + StringTable.DecodeText150() + freezeFrameData.GetTitle());
                    if (freezeFrameData.GetCode() != null)
                    {
                        framesOfData.Add(freezeFrameData.GetCode());
                    }
                    if (freezeFrameData.HasGroups())
                    {
                        foreach (var item in freezeFrameData.GetGroups())
                        {
                            foreach (var item2 in item)
                            {
                                framesOfData.Add(item2);
                            }
                        }
                    }
                }
                ListAdapter = new ItemListAdapter(Activity, Resource.Layout.listview_menulayout,
                    framesOfData);
            }
            else
            {
                // With no data the empty view shows a message and the adapter is cleared.
                titleView.Text = General.Strings.NoFreezeFrameDataAvailableText;
                ListAdapter = null;
            }
        }

        void RequestFreezeFrames()
        {
            // If the adapter lacks the freeze frame feature only a message is shown and no read
            // starts.
            if (!AppBootstrap.Platform2.SupportsFeature(ConnectionTypes.AdapterFeature.FreezeFrameData))
            {
                titleView.Text = General.Strings.FeatureNotSupportedByConnectedAdapterText;
            }
            else
            {
                progressBar.Visibility = ViewStates.Visible;
                BackgroundRunner.StartTask(LoadFreezeFrames);
            }
        }

        void OnConnectionChanged(object sender, ConnectionTypes.ConnectionChangedEventArgs e)
        {
            // Disconnects are ignored; a connect triggers a new read on the UI thread, since
            // RequestFreezeFrames touches views.
            if (e.IsConnected())
            {
                BackgroundRunner.RunOnUiThread(Activity, RefreshFreezeFrames);
            }
        }

        bool OnMenuItemSelected(int itemId)
        {
            try
            {
                if (itemId == Resource.Id.freeze_frame_refresh)
                {
                    // Without a connection the user gets a toast; the item counts as handled
                    // either way.
                    if (AppBootstrap.Platform2.GetAdapter().IsConnected())
                        RequestFreezeFrames();
                    else
                        Toast.MakeText(Activity, General.Strings.ConnectionRequiredToReadDataMessage, ToastLength.Long).Show();
                    return true;
                }
            }
            catch (Exception e)
            {
                AppBootstrap.ErrorReporter.Report(e);
            }
            return false;
        }

        void LoadFreezeFrames()
        {
            try
            {
                // The read runs on the background task; the null argument is passed through
                // unchanged.
                var freezeFrames = AppBootstrap.Platform2.GetDiagnostics().ReadFreezeFrames(null);
                BackgroundRunner.RunOnUiThread(Activity, () =>
                {
                    // Results are dropped if the fragment was detached by the time the UI callback
                    // runs.
                    if (!IsDetached)
                    {
                        try
                        {
                            ShowFreezeFrames(freezeFrames);
                        }
                        catch (Exception exc)
                        {
                            AppBootstrap.ErrorReporter.Report(exc);
                        }
                        finally
                        {
                            progressBar.Visibility = ViewStates.Invisible;
                        }
                    }
                });
            }
            catch (Exception e)
            {
                // The error is shown only while attached; otherwise it is just reported.
                if (!IsDetached)
                {
                    AppBootstrap.ErrorReporter.ShowError(Activity, e);
                }
                else
                {
                    AppBootstrap.ErrorReporter.Report(e);
                }
            }
            finally
            {
                // The progress bar is hidden on every exit path, including when the read threw.
                BackgroundRunner.RunOnUiThread(Activity, HideProgress);
            }
        }

        void HideProgress()
        {
            // HideProgress checks attachment itself because it is posted after the fragment may
            // have gone.
            if (!IsDetached)
            {
                try
                {
                    progressBar.Visibility = ViewStates.Invisible;
                }
                catch (Exception e)
                {
                    AppBootstrap.ErrorReporter.Report(e);
                }
            }
        }

        void RefreshFreezeFrames()
        {
            try
            {
                // Wrapping lets exceptions raised in the UI-thread callback be reported instead of
                // escaping.
                RequestFreezeFrames();
            }
            catch (Exception e)
            {
                AppBootstrap.ErrorReporter.Report(e);
            }
        }

        #endregion
    }
}
