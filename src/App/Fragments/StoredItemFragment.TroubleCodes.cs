using System;
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using App.Location;
using Core;
using Dialogs;
using General = global::WelmeBex.Resources.General;

namespace App.Fragments
{
    /// <summary>A screen that lists what the vehicle keeps.</summary>
    internal interface IStoredItemView
    {
    }

    /// <summary>
    /// The Diagnostics tab of the vehicle's trouble codes: the stored (service 03), pending (07)
    /// and permanent (0A) codes with their descriptions, and clearing them (service 04) after a
    /// warning, then reading them again.
    /// </summary>
    partial class StoredItemFragment
    {
        /// <summary>
        /// Fixes the display order of the sections. ShowCodes walks this array, not the dictionary,
        /// so dictionary order never matters.
        /// </summary>
        static readonly TroubleCodeStatus3[] Kinds = { TroubleCodeStatus3.Stored, TroubleCodeStatus3.Pending, TroubleCodeStatus3.Permanent };

        ProgressBar progressBar;
        TextView titleView;
        Dictionary<TroubleCodeStatus3, TroubleCodeList> loadedCodes;

        /// <summary>
        /// Rebuilding the view shows codes already read, without reading the vehicle again.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_stored_items, container, false);
            RegisterMenuProvider(new MenuProviderAdapter(Resource.Menu.stored_items_menu, OnMenuItemSelected));
            progressBar = view.FindViewById<ProgressBar>(Resource.Id.stored_items_progress);
            titleView = view.FindViewById<TextView>(Android.Resource.Id.Empty);
            // Codes loaded before the view was recreated are shown again as they are.
            if (loadedCodes != null)
                ShowCodes(loadedCodes);
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Reads only when connected and nothing has been loaded, so coming back to the tab
            // does not read again.
            if (AppBootstrap.Platform2.GetAdapter().IsConnected() && loadedCodes == null)
                ReadCodes(false);
        }

        /// <summary>
        /// Hides the spinner when the fragment stops. A read still running shows its result later
        /// only if the fragment is attached.
        /// </summary>
        public override void OnStop()
        {
            progressBar.Visibility = ViewStates.Invisible;
            base.OnStop();
        }

        /// <summary>
        /// Also stores the codes, so a recreated view can show them without reading again.
        /// </summary>
        void ShowCodes(Dictionary<TroubleCodeStatus3, TroubleCodeList> codes)
        {
            loadedCodes = codes;
            var rows = new List<object>();
            foreach (TroubleCodeStatus3 kind in Kinds)
            {
                // A kind missing from the dictionary, because its read never completed, gets no
                // header at all.
                if (!codes.TryGetValue(kind, out TroubleCodeList list))
                    continue;
                rows.Add(ConnectionTypes.EnumText.ToText(kind));
                // An empty list gets a single "none" row so its header does not stand alone.
                if (list.Count == 0)
                    rows.Add(new StoredItemEntry(General.Strings.NoneText, General.Strings.NoTroubleCodesText, TroubleCodeStatus.Empty));
                foreach (TroubleCodeStatus code in list)
                    rows.Add(new StoredItemEntry(code.DisplayCode, code.Text, code));
            }
            // Rows are empty only when the dictionary is empty. Then the list gets no adapter and
            // the no-data text is shown.
            titleView.Text = rows.Count == 0 ? General.Strings.NoDataReceivedText : string.Empty;
            ListAdapter = rows.Count == 0 ? null : new Dialogs.Adapters.ConfigurableDetailAdapter(Activity, Resource.Layout.listitem_detail, rows, false);
        }

        /// <summary>Reads the three kinds of codes in the background, after clearing them first if asked.</summary>
        void ReadCodes(bool clearFirst)
        {
            progressBar.Visibility = ViewStates.Visible;
            BackgroundRunner.Run(() =>
            {
                // Filled one kind at a time. If Pending throws, Stored is already in and is still
                // shown.
                var codes = new Dictionary<TroubleCodeStatus3, TroubleCodeList>();
                try
                {
                    var reader = AppBootstrap.Platform2.GetReader();
                    // Clearing comes first so the lists show the state after clearing. If
                    // ClearCodes throws, nothing is read and the no-data text appears.
                    if (clearFirst)
                        reader.ClearCodes();
                    codes[TroubleCodeStatus3.Stored] = reader.Read(null, null).Codes;
                    codes[TroubleCodeStatus3.Pending] = reader.ReadPending().Codes;
                    codes[TroubleCodeStatus3.Permanent] = reader.ReadPermanent().Codes;
                }
                catch (Exception e) when (IsDetached)
                {
                    // A detached fragment has no screen to show the error on, so it is only
                    // logged.
                    AppBootstrap.ErrorReporter.Report(e);
                }
                catch (Exception e)
                {
                    AppBootstrap.ErrorReporter.ShowError(Activity, e);
                }
                finally
                {
                    // Always posts back, even after a failure, so the spinner is hidden and
                    // whatever was read is shown.
                    BackgroundRunner.RunOnUiThread(Activity, () =>
                    {
                        // The UI is touched only on the UI thread and only while attached.
                        if (!IsDetached)
                        {
                            ShowCodes(codes);
                            progressBar.Visibility = ViewStates.Invisible;
                        }
                    });
                }
            });
        }

        /// <summary>
        /// Returns false for items this menu does not own, so other menu providers can handle them.
        /// </summary>
        bool OnMenuItemSelected(int itemId)
        {
            if (itemId != Resource.Id.stored_items_refresh && itemId != Resource.Id.stored_items_clear)
                return false;
            // Without a connection both items only show a message. Clearing runs only after the
            // user answers yes to the warning.
            if (!AppBootstrap.Platform2.GetAdapter().IsConnected())
                Toast.MakeText(Activity, General.Strings.ConnectionRequiredToReadDataMessage, ToastLength.Long).Show();
            else if (itemId == Resource.Id.stored_items_refresh)
                ReadCodes(false);
            else
                DialogHelper.ShowYesNoDialog(Activity, General.Strings.FunctionsAffectingVehicleOperationWarning, General.Strings.WarningCaption, () => ReadCodes(true), null);
            return true;
        }
    }
}
