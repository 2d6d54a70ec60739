/*
 * Drives a status view through a staged load of seven data items, held in one static snapshot
 * shared by every presenter instance. RefreshItemStates reuses that snapshot or replaces it,
 * depending on the database session id. It then walks the items in a fixed order: it marks each
 * one loading, fetches it through RunQuery only when the snapshot lacks it, and pushes its data
 * and a derived state to the view. Between stages it checks a cancel flag set by RequestCancel,
 * and it stops once the connection is gone. GetItemState maps each result to NoData, HasData or
 * Error, and RestoreItemData repaints from the snapshot without fetching.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dialogs;

namespace App.Fragments
{
    partial class ItemPresenter
    {
        /// <summary>
        /// Both keys are decoded once, when the type is initialized, and are shared by all
        /// instances.
        /// </summary>
        internal static readonly string PrimaryItemKey = StringTable.DecodeText001();
        internal static readonly string SecondaryItemKey = StringTable.DecodeText153();
        /// <summary>
        /// Static, so a later presenter reuses results fetched by an earlier one; it is replaced
        /// whenever the session id differs from CachedVersion.
        /// </summary>
        internal static Reports.StatusSnapshot Snapshot;
        /// <summary>
        /// Session id that Snapshot was built for; zero until the first refresh stores one.
        /// </summary>
        internal static int CachedVersion = 0;
        readonly ItemView view;
        /// <summary>
        /// Set from outside to stop RefreshItemStates at its next checkpoint; cleared at the start
        /// of each refresh.
        /// </summary>
        bool cancelRequested;
        /// <summary>
        /// True only while RefreshItemStates runs, so ReapplyCurrentItem does nothing between
        /// refreshes.
        /// </summary>
        bool refreshing;
        /// <summary>
        /// Together with currentState, records the last item marked through UpdateItemState, which
        /// the error path and ReapplyCurrentItem reuse.
        /// </summary>
        StatusItem currentItem;
        ItemState currentState;
        /// <summary>
        /// Backing delegate for Changed, swapped atomically by its accessors.
        /// </summary>
        EventHandler changedHandler;

        public ItemPresenter(ItemView view)
        {
            this.view = view;
        }

        /// <summary>
        /// Does not interrupt a query already running; the refresh only stops when it next reads
        /// cancelRequested.
        /// </summary>
        internal void RequestCancel()
        {
            cancelRequested = true;
        }
        /// <summary>
        /// Repaints every item from the cached snapshot without queries and does nothing before the
        /// first refresh. States come from GetItemState alone, so an item the database does not
        /// support shows NoData here rather than NotSupported.
        /// </summary>
        internal void RestoreItemData()
        {
            if (Snapshot != null)
            {
                view.SetItemData(StatusItem.Primary, GetItemState(Snapshot.GetPrimary()), Snapshot.GetPrimary());
                view.SetItemData(StatusItem.Secondary, GetItemState(Snapshot.GetSecondary()), Snapshot.GetSecondary());
                view.SetItemData(StatusItem.Tertiary, GetItemState(Snapshot.GetTertiary()), Snapshot.GetTertiary());
                view.SetItemData(StatusItem.Filter, GetItemState(Snapshot.GetFilter()), Snapshot.GetFilter());
                view.SetItemData(StatusItem.Type, GetItemState(Snapshot.GetTypeState()), Snapshot.GetTypeState());
                view.SetItemData(StatusItem.Detail, GetItemState(Snapshot.GetDetail()), Snapshot.GetDetail());
                view.SetItemData(StatusItem.Pids, GetItemState(Snapshot.GetPids()), Snapshot.GetPids());
            }
        }
        /// <summary>
        /// Records the item before showing its state, so a later failure in the refresh can mark
        /// that same item as Error.
        /// </summary>
        void UpdateItemState(StatusItem item, ItemState state)
        {
            currentItem = item;
            currentState = state;
            view.SetItemState(item, state);
        }
        /// <summary>
        /// Acts only while a refresh runs, so a stale item state is never shown after the refresh
        /// has ended.
        /// </summary>
        internal void ReapplyCurrentItem()
        {
            if (refreshing)
                view.SetItemState(currentItem, currentState);
        }

        /// <summary>
        /// Each stage follows one pattern: fetch only if the snapshot slot is null, derive the
        /// state, check for cancellation, then hand state and data to the view. Filled slots are
        /// skipped, so a second call on the same session only repaints. Stages after Primary run
        /// only while the connection reports connected; a lost connection ends the refresh quietly
        /// and leaves later items untouched.
        /// </summary>
        internal void RefreshItemStates()
        {
            // Clearing first means a cancel requested before this call is ignored.
            cancelRequested = false;
            refreshing = true;
            try
            {
                // A null snapshot and a changed session id both lead to an empty snapshot, so
                // results from another session are not shown; for example, CachedVersion 5 with
                // session id 6 discards every cached item.
                if (Snapshot == null)
                {
                    Snapshot = new Reports.StatusSnapshot();
                }
                else if (CachedVersion != AppBootstrap.Database.GetConnectionState().GetSessionId())
                {
                    Snapshot = new Reports.StatusSnapshot();
                }

                CachedVersion = AppBootstrap.Database.GetConnectionState().GetSessionId();

                // The descriptor comes from the database default when the adapter is enabled,
                // otherwise from the engine session, and it is set on every refresh, even on a
                // reused snapshot.
                if (AppBootstrap.Database.GetOptions().GetAdapter().IsEnabled())
                {
                    Snapshot.SetDescriptor(AppBootstrap.Database.GetDefaultDescriptor());
                }
                else
                {
                    Snapshot.SetDescriptor(AppBootstrap.Engine.GetSession().GetDescriptor());
                }

                if (cancelRequested)
                    return;
                #region Primary
                // Primary is read before any connection check, so it is attempted even when the
                // connection is down.
                if (Snapshot.GetPrimary() == null)
                {
                    UpdateItemState(StatusItem.Primary, ItemState.Loading);

                    // If RunQuery swallows an error, the slot stays null and the item shows
                    // NoData; the next refresh tries the read again.
                    RunQuery(() => Snapshot.SetPrimary(AppBootstrap.Database.GetSecondary().ReadPrimary()));
                }

                if (cancelRequested)
                    return;

                view.SetItemData(StatusItem.Primary, GetItemState(Snapshot.GetPrimary()), Snapshot.GetPrimary());
                #endregion

                if (!AppBootstrap.Database.GetConnectionState().IsConnected())
                    return;
                #region Secondary
                if (Snapshot.GetSecondary() == null)
                {
                    UpdateItemState(StatusItem.Secondary, ItemState.Loading);

                    // The request stays null when the preferences return no modules or an empty
                    // list, and Read is then called with null.
                    RunQuery(() =>
                    {
                        ConnectionTypes.SupportRequest request = null;
                        List<ConnectionTypes.ControlModule> modules;

                        modules = AppBootstrap.Preferences.GetAvailableModules(out var
                        allModules);

                        if (modules != null && modules.Count > 0)
                        {
                            request = new ConnectionTypes.SupportRequest();
                            request.SetEnabled(AppBootstrap.Database.GetOptions().GetAdapter().IsEnabled());
                            request.SetAllModules(allModules);
                            // Only the modules' addresses are sent, collected into a set.
                            request.SetModules(new HashSet<ConnectionTypes.ModuleAddress>(modules.Select(module => module.GetAddress())));
                        }

                        ConnectionTypes.SupportResult result = AppBootstrap.Database.GetSecondary().Read(request, null);

                        Snapshot.SetSecondary(result);

                        ResultStore.Save(result, AppBootstrap.Engine.GetSession());
                    });
                }

                // An unsupported requirement overrides the data, so even a fetched result shows
                // NotSupported.
                ItemState state = AppBootstrap.Database.Supports(ConnectionTypes.Requirement.Secondary) ? GetItemState(Snapshot.GetSecondary()) : ItemState.NotSupported;

                if (cancelRequested)
                    return;

                view.SetItemData(StatusItem.Secondary, state, Snapshot.GetSecondary());
                #endregion

                if (!AppBootstrap.Database.GetConnectionState().IsConnected())
                    return;

                #region Tertiary
                if (Snapshot.GetTertiary() == null)
                {
                    UpdateItemState(StatusItem.Tertiary, ItemState.Loading);

                    RunQuery(() =>
                    {
                        // Reads the Secondary result, so the Secondary stage has to stay ahead of
                        // this one; the value may be null if that read failed.
                        ConnectionTypes.SupportResult support = Snapshot.GetSecondary();

                        Snapshot.SetTertiary(AppBootstrap.Database.GetTertiaryService().Read(support));
                    });
                }

                state = AppBootstrap.Database.Supports(ConnectionTypes.Requirement.Tertiary) ? GetItemState(Snapshot.GetTertiary()) : ItemState.NotSupported;

                if (cancelRequested)
                    return;

                view.SetItemData(StatusItem.Tertiary, state, Snapshot.GetTertiary());
                #endregion

                if (!AppBootstrap.Database.GetConnectionState().IsConnected())
                    return;

                #region Filter
                if (Snapshot.GetFilter() == null)
                {
                    UpdateItemState(StatusItem.Filter, ItemState.Loading);

                    RunQuery(() => Snapshot.SetFilter(AppBootstrap.Database.GetFilterService().Query()));
                }

                state = AppBootstrap.Database.Supports(ConnectionTypes.Requirement.Filter) ? GetItemState(Snapshot.GetFilter()) : ItemState.NotSupported;

                if (cancelRequested)
                    return;

                view.SetItemData(StatusItem.Filter, state, Snapshot.GetFilter());
                #endregion

                if (!AppBootstrap.Database.GetConnectionState().IsConnected())
                    return;

                #region Type
                if (Snapshot.GetTypeState() == null)
                {
                    UpdateItemState(StatusItem.Type, ItemState.Loading);

                    RunQuery(() => Snapshot.SetTypeState(AppBootstrap.Database.GetTypeService().Query()));
                }

                state = AppBootstrap.Database.Supports(ConnectionTypes.Requirement.Type) ? GetItemState(Snapshot.GetTypeState()) : ItemState.NotSupported;

                if (cancelRequested)
                    return;

                view.SetItemData(StatusItem.Type, state, Snapshot.GetTypeState());
                #endregion

                if (!AppBootstrap.Database.GetConnectionState().IsConnected())
                    return;

                #region Detail
                // Unlike Secondary through Type, Detail has no Supports check, so its state comes
                // from the data alone.
                if (Snapshot.GetDetail() == null)
                {
                    UpdateItemState(StatusItem.Detail, ItemState.Loading);

                    RunQuery(() => Snapshot.SetDetail(AppBootstrap.Database.GetDetailService().Query()));
                }

                if (cancelRequested)
                    return;

                view.SetItemData(StatusItem.Detail, GetItemState(Snapshot.GetDetail()), Snapshot.GetDetail());
                #endregion

                if (!AppBootstrap.Database.GetConnectionState().IsConnected())
                    return;

                #region PIDs
                // PIDs are read one at a time and cancellation is checked between reads; a cancel
                // inside the loop leaves the slot null, so the next refresh starts the list over.
                if (Snapshot.GetPids() == null)
                {
                    ConnectionTypes.PidResultList pidResults = new ConnectionTypes.PidResultList();

                    UpdateItemState(StatusItem.Pids, ItemState.Loading);

                    // Ids of standard items already queued, so a standard PID listed twice is read
                    // once.
                    HashSet<int> pidIDs = new();

                    foreach (ConnectionTypes.ItemDetails pid in AppBootstrap.Database.GetPidService().GetSupportedPids())
                    {
                        if (cancelRequested)
                            return;

                        if (pid is ConnectionTypes.StandardItem)
                        {
                            // Duplicates, hidden items and four catalog entries are skipped; items
                            // that are not StandardItem bypass these checks and are always read.
                            if (pidIDs.Contains(pid.GetId()) || ConnectionTypes.ItemFilter.IsHidden(pid) || pid == ConnectionTypes.ItemDetails.GetCatalog().RangeA || pid == ConnectionTypes.ItemDetails.GetCatalog().RangeB || pid == ConnectionTypes.ItemDetails.GetCatalog().RangeC || pid == ConnectionTypes.ItemDetails.GetCatalog().RangeD)
                                continue;

                            pidIDs.Add(pid.GetId());
                        }

                        // A read whose error RunQuery swallows adds nothing, so the list can be
                        // shorter than the supported set without failing the refresh.
                        RunQuery(() => pidResults.Add(AppBootstrap.Database.GetPidService().Read(pid)));
                    }

                    Snapshot.SetPids(pidResults);
                }

                if (cancelRequested)
                    return;

                view.SetItemData(StatusItem.Pids, GetItemState(Snapshot.GetPids()), Snapshot.GetPids());

                // Timestamp and completion are set only when the last stage finishes without
                // cancellation, disconnection or an exception.
                Snapshot.SetTimestamp(DateTime.Now);
                Snapshot.SetComplete(true);
                #endregion
            }
            catch (Exception)
            {
                // Exceptions that RunQuery rethrows, such as a lost connection or an aborted
                // operation, land here and turn the item last marked Loading into Error.
                UpdateItemState(currentItem, ItemState.Error);
            }
            finally
            {
                // Cleared on every exit, including early returns, so ReapplyCurrentItem stops
                // acting.
                refreshing = false;

                // The completion flag lives on the shared snapshot, so Changed also fires after a
                // refresh that returned early on a snapshot completed by an earlier run.
                if (Snapshot.IsComplete())
                    OnChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Connection loss and aborted operations propagate and end the whole refresh. Any other
        /// error is reported and swallowed while still connected, which lets later items load. If
        /// the connection dropped in the meantime, the error is rethrown instead.
        /// </summary>
        static void RunQuery(Action action)
        {
            try
            {
                ConnectionManager.ExecuteWithNoDataRetry(false, action);
            }
            catch (ConnectionTypes.ConnectionLostException)
            {
                throw;
            }
            catch (ConnectionTypes.OperationAbortedException)
            {
                throw;
            }
            catch (Exception ex)
            {
                if (!AppBootstrap.Database.GetConnectionState().IsConnected())
                    throw;

                AppBootstrap.Profile.ReportError(ex);
            }
        }

        /// <summary>
        /// Starts from Error, so a value of any type not listed maps to Error. Empty results map to
        /// NoData, for example a CountResult of 0 or a PidResultList with no entries, while a
        /// MonitorStatus counts as data whenever present.
        /// </summary>
        static ItemState GetItemState(object value)
        {
            ItemState state = ItemState.Error;

            if (value == null)
                state = ItemState.NoData;
            else if (value is ConnectionTypes.MonitorStatus)
                state = ItemState.HasData;
            else if (value is ConnectionTypes.SupportResult)
                state = ((ConnectionTypes.SupportResult)value).IsSupported() ? ItemState.HasData : ItemState.NoData;
            else if (value is ConnectionTypes.FlagResult)
            {
                // A FlagResult counts as data only when it is set.
                if (!(value is ConnectionTypes.FlagResult flagResult) || !flagResult.IsSet())
                    state = ItemState.NoData;
                else
                    state = ItemState.HasData;
            }
            else if (value is ConnectionTypes.ListResult)
            {
                // A null entry list is treated like an empty one.
                if (((ConnectionTypes.ListResult)value).GetEntries() == null || ((ConnectionTypes.ListResult)value).GetEntries().Count == 0)
                    state = ItemState.NoData;
                else
                    state = ItemState.HasData;
            }
            else if (value is ConnectionTypes.CountResult)
            {
                if (((ConnectionTypes.CountResult)value).GetCount() == 0)
                    state = ItemState.NoData;
                else
                    state = ItemState.HasData;
            }
            else if (value is ConnectionTypes.VehicleReport)
            {
                // A report is NoData only when every part is empty: no summary text, no summary or
                // extra items, a zero count, and details that are null or report no data.
                if (string.IsNullOrEmpty(((ConnectionTypes.VehicleReport)value).GetSummary().GetText()) && ((ConnectionTypes.VehicleReport)value).GetSummary().GetItems().Count == 0 && ((ConnectionTypes.VehicleReport)value).GetSummary().GetExtraItems().Count == 0 && ((ConnectionTypes.VehicleReport)value).GetCounts().GetCount() == 0 && (((ConnectionTypes.VehicleReport)value).GetDetails() == null || !((ConnectionTypes.VehicleReport)value).GetDetails().HasData()))
                    state = ItemState.NoData;
                else
                    state = ItemState.HasData;
            }
            else if (value is ConnectionTypes.PidResultList)
            {
                if (((ConnectionTypes.PidResultList)value).Count == 0)
                    state = ItemState.NoData;
                else
                    state = ItemState.HasData;
            }

            return state;
        }

        /// <summary>
        /// Add and remove retry CompareExchange until no other thread changed the delegate in
        /// between, so concurrent subscriptions are not lost.
        /// </summary>
        internal event EventHandler Changed
        {
            add
            {
                EventHandler eventHandler = changedHandler;
                EventHandler eventHandler2;

                do
                {
                    eventHandler2 = eventHandler;

                    // Combining delegates builds a new delegate, so the instance other threads may
                    // hold is never modified.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref changedHandler, eventHandler2 + value, eventHandler2);
                } while (!object.ReferenceEquals(eventHandler, eventHandler2));
            }
            remove
            {
                EventHandler eventHandler = changedHandler;
                EventHandler eventHandler2;

                do
                {
                    eventHandler2 = eventHandler;

                    eventHandler = System.Threading.Interlocked.CompareExchange(ref changedHandler, eventHandler2 - value, eventHandler2);
                } while (!object.ReferenceEquals(eventHandler, eventHandler2));
            }
        }

        /// <summary>
        /// Copies the field first, so an unsubscribe on another thread between the null check and
        /// the call cannot leave a null delegate to invoke.
        /// </summary>
        void OnChanged(EventArgs eventArgs)
        {
            var handler = changedHandler;

            if (handler != null)
                handler(this, eventArgs);
        }
    }
}
