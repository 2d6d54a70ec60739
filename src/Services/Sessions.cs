using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using ErrorEventArgs = Reporting.ErrorEventArgs;
using WelmeBex.Services;

namespace __n4d7b3ef7300acf70c892d832
{
    /// <summary>The store of the values a session reads; SessionManager is the one kind.</summary>
    internal abstract class SessionManagerBase
    {
    }
}

namespace Sensors
{
    /// <summary>
    /// The session that reads values from the vehicle for the screens that show them.
    /// </summary>
    internal partial class SessionManager : __n4d7b3ef7300acf70c892d832.SessionManagerBase
    {
        private static bool sharedMode;
        private readonly ConnectionTypes.__n42628d1218bfd5b6c3630f97 context;
        private bool sessionMode;
        private CultureInfo culture;
        private EventHandler<ErrorEventArgs> errorHandlers;

        internal SessionManager(ConnectionTypes.__n42628d1218bfd5b6c3630f97 context, WelmeBexWCFServiceClient client, bool sessionMode)
        {
            this.context = context;
            this.sessionMode = sessionMode;
            FuelTracker = new Physics.FuelRateTracker(recorder, context);
        }

        private readonly App.Sampling.Recorder recorder = new App.Sampling.Recorder();

        /// <summary>The fuel rate of the rounds of values read.</summary>
        internal Physics.FuelRateTracker FuelTracker { get; }

        internal static bool SharedMode => sharedMode;

        /// <summary>Whether the screens share one set of requested values.</summary>
        internal static void SetSharedMode(bool value) => sharedMode = value;

        internal void SetSessionMode(bool value) => sessionMode = value;

        internal void SetCulture(CultureInfo value) => culture = value;

        internal void AddErrorHandler(EventHandler<ErrorEventArgs> handler) => errorHandlers += handler;

        protected void OnError(Exception exception) => errorHandlers?.Invoke(this, new ErrorEventArgs(exception));

        private bool polling = true;
        private readonly object gate = new object();
        private readonly List<Logging.PidRequirements> requesters = new List<Logging.PidRequirements>();
        private readonly HashSet<ConnectionTypes.ItemDetails> lacking = new HashSet<ConnectionTypes.ItemDetails>();
        private ConnectionTypes.ItemDetails[] requested = new ConnectionTypes.ItemDetails[0];
        private ConnectionTypes.ComputedItem[] computed = new ConnectionTypes.ComputedItem[0];
        // Whether a location figure is wanted.
        private bool following;
        private Thread reader;
        private Protocol.DataLog log;
        private EventHandler<Logging.ValueReceivedEventArgs> valueReceived;
        private EventHandler<Logging.ChangeEventArgs> itemsChanged;

        internal bool IsPolling => polling;

        /// <summary>Raised after each round of reads with the values read.</summary>
        internal event EventHandler<Logging.ChangeEventArgs> ValuesChanged;

        /// <summary>Raised when a data log starts or ends.</summary>
        internal event EventHandler<Logging.LoggingStatusEventArgs> LoggingStatusChanged;

        internal void AddValueReceivedHandler(EventHandler<Logging.ValueReceivedEventArgs> handler) => valueReceived += handler;

        internal void RemoveValueReceivedHandler(EventHandler<Logging.ValueReceivedEventArgs> handler) => valueReceived -= handler;

        internal void AddItemsChangedHandler(EventHandler<Logging.ChangeEventArgs> handler) => itemsChanged += handler;

        internal void RemoveItemsChangedHandler(EventHandler<Logging.ChangeEventArgs> handler) => itemsChanged -= handler;

        /// <summary>The vehicle the values are read from, as it described itself.</summary>
        internal ConnectionTypes.ConnectedVehicleInfo CurrentProfile() => context.GetDefaultDescriptor();

        /// <summary>The parameters read: the union of the requesters' parameters, less those the vehicle lacks.</summary>
        internal ConnectionTypes.ItemDetails[] GetRequestedPids()
        {
            lock (gate)
                return requested;
        }

        /// <summary>Adds a screen whose parameters are read until it is removed.</summary>
        internal void AddPidRequester(Logging.PidRequirements requester)
        {
            lock (gate)
            {
                if (requesters.Contains(requester))
                    return;
                requesters.Add(requester);
            }
            requester.RequiredPIDsChanged += OnRequirementsChanged;
            Update();
        }

        internal void RemovePidRequester(Logging.PidRequirements requester)
        {
            lock (gate)
                requesters.Remove(requester);
            requester.RequiredPIDsChanged -= OnRequirementsChanged;
            Update();
        }

        internal void RegisterPidRequester(Logging.PidRequirements requester) => AddPidRequester(requester);

        internal void UnregisterPidRequester(Logging.PidRequirements requester) => RemovePidRequester(requester);

        /// <summary>Values read elsewhere (the phone's sensors), raised as the session's own.</summary>
        internal void AddItems(ConnectionTypes.GroupItem[] items) => Publish(items.OfType<ConnectionTypes.SensorValueItem>().ToList());

        internal bool IsLogging => log != null;

        /// <summary>Writes the values read to the log, and reads its parameters, until the log stops.</summary>
        internal void StartLogging(Protocol.DataLog value)
        {
            StopLogging();
            log = value;
            AddPidRequester(value);
            LoggingStatusChanged?.Invoke(this, new Logging.LoggingStatusEventArgs(true));
        }

        internal void StopLogging()
        {
            Protocol.DataLog open = log;
            log = null;
            if (open == null)
                return;
            RemovePidRequester(open);
            open.Close();
            LoggingStatusChanged?.Invoke(this, new Logging.LoggingStatusEventArgs(false));
        }

        /// <summary>Stops every reading screens asked for.</summary>
        internal void StopAllActivities()
        {
            StopLogging();
            Logging.PidRequirements[] all;
            lock (gate)
            {
                all = requesters.ToArray();
                requesters.Clear();
            }
            foreach (Logging.PidRequirements requester in all)
                requester.RequiredPIDsChanged -= OnRequirementsChanged;
            Update();
        }

        internal void Stop() => StopAllActivities();

        /// <summary>Stops the readings before a connection starts.</summary>
        internal void __n56a920d9f2bdb7f5b65774ee() => StopAllActivities();

        /// <summary>Pauses (false) or resumes (true) the readings.</summary>
        internal void SetPolling(bool value) => polling = value;

        /// <summary>Starts the readings once the vehicle is connected.</summary>
        internal void StartPolling()
        {
            polling = true;
            lock (gate)
                lacking.Clear();
            Update();
        }

        private void OnRequirementsChanged(object sender, EventArgs e) => Update();

        /// <summary>
        /// Takes the union again, the computed figures standing for what they are computed from,
        /// and starts the reads when there is something to read, and the location service when a
        /// location figure is wanted.
        /// </summary>
        private void Update()
        {
            bool start;
            lock (gate)
            {
                ConnectionTypes.ItemDetails[] wanted = requesters.SelectMany(r => r.RequiredPids ?? new ConnectionTypes.ItemDetails[0])
                    .Where(item => item?.Definition != null).Distinct().ToArray();
                computed = wanted.OfType<ConnectionTypes.ComputedItem>().ToArray();
                requested = wanted.Except(computed).Concat(computed.SelectMany(item => item.GetSources(this)))
                    .Where(item => !lacking.Contains(item)).Distinct().ToArray();
                if (requested.Length > 0 && reader == null && context.GetConnection().Session != null)
                {
                    reader = new Thread(Read) { IsBackground = true };
                    reader.Start();
                }
                bool located = computed.OfType<Location2.GpsItem>().Any();
                start = located && !following;
                following = located;
            }
            if (start)
            {
                Dialogs.AppBootstrap.Tracker.LocationChanged -= OnLocationChanged;
                Dialogs.AppBootstrap.Tracker.LocationChanged += OnLocationChanged;
                if (!Dialogs.AppBootstrap.Tracker.IsUpdatingLocation)
                    Dialogs.AppBootstrap.Tracker.StartLocationUpdates();
            }
        }

        /// <summary>Gives the location figures wanted their values at a location read.</summary>
        private void OnLocationChanged(object sender, Location2.LocationEventArgs e)
        {
            Location2.GpsItem[] items;
            lock (gate)
                items = computed.OfType<Location2.GpsItem>().ToArray();
            Core.UnitSystem units = context.GetUnitSettings().GetUnitSystem();
            Publish(items.Select(item => new ConnectionTypes.SensorValueItem(item, DateTime.Now, item.GetValue(e.Location), units)).ToList());
        }

        /// <summary>Records a round of the vehicle's values for the fuel tracker, and gives the computed figures wanted their values.</summary>
        private void PublishComputed(List<ConnectionTypes.SensorValueItem> values, Core.UnitSystem units)
        {
            if (values.Count == 0)
                return;
            var round = values.GroupBy(v => v.GetId().GetId()).ToDictionary(g => g.Key, g => g.First().GetValue());
            DateTime time = values[0].GetTime();
            recorder.Record(round, time);
            ConnectionTypes.ComputedItem[] items;
            lock (gate)
                items = computed;
            Publish(items.Select(item => (item, value: item.Compute(this, round))).Where(figure => figure.value.HasValue)
                .Select(figure => new ConnectionTypes.SensorValueItem(figure.item, time, figure.value.Value, units)).ToList());
        }

        /// <summary>
        /// Reads the requested parameters in rounds while connected; each number is asked once a
        /// round, and its answer decoded by the parameter table's entry. A parameter the vehicle
        /// does not answer is dropped. Ends when nothing is requested or the connection closes.
        /// </summary>
        private void Read()
        {
            while (true)
            {
                ConnectionTypes.ItemDetails[] items;
                AdapterProtocol.AdapterSession session = context.GetConnection().Session;
                lock (gate)
                {
                    items = requested;
                    if (items.Length == 0 || session == null)
                    {
                        reader = null;
                        return;
                    }
                }
                if (!polling)
                {
                    Thread.Sleep(100);
                    continue;
                }
                Core.UnitSystem units = context.GetUnitSettings().GetUnitSystem();
                var values = new List<ConnectionTypes.SensorValueItem>();
                foreach (IGrouping<int, ConnectionTypes.ItemDetails> number in items.GroupBy(item => item.Definition.SensorNumber))
                {
                    try
                    {
                        Core.SensorValue answer = session.Read(number.First().Definition, units);
                        foreach (ConnectionTypes.ItemDetails item in number)
                        {
                            Core.TimedReading reading = answer.FirstOrDefault(r => r.Id == item.Definition);
                            if (reading != null)
                                values.Add(new ConnectionTypes.SensorValueItem(item, answer.Timestamp, reading.NumericValue, units));
                        }
                    }
                    catch (Exception e) when (e is Core.NoDataReceivedException || e is Core.ResponseDataException)
                    {
                        lock (gate)
                            lacking.UnionWith(number);
                        Update();
                    }
                    catch (Exception e)
                    {
                        if (context.GetConnection().Session != null)
                            OnError(e);
                        break;
                    }
                }
                Publish(values);
                PublishComputed(values, units);
            }
        }

        private void Publish(IList<ConnectionTypes.SensorValueItem> values)
        {
            if (values.Count == 0)
                return;
            try
            {
                log?.Write(values);
                foreach (ConnectionTypes.SensorValueItem value in values)
                    valueReceived?.Invoke(this, new Logging.ValueReceivedEventArgs(value));
                var args = new Logging.ChangeEventArgs(values);
                ValuesChanged?.Invoke(this, args);
                itemsChanged?.Invoke(this, args);
            }
            catch (Exception e)
            {
                OnError(e);
            }
        }
    }
}

namespace ConnectionTypes
{
    /// <summary>
    /// Turns the distances and fuel the session reads into trip figures.
    /// </summary>
    internal partial class DistanceFormatter
    {
        private EventHandler<ErrorEventArgs> failureHandlers;

        internal DistanceFormatter(Sensors.SessionManager session, __n42628d1218bfd5b6c3630f97 context)
        {
        }

        internal void AddFailureHandler(EventHandler<ErrorEventArgs> handler) => failureHandlers += handler;

        /// <summary>A distance in kilometres in the unit system's distance unit.</summary>
        internal static double Convert(double kilometers, Core.UnitSystem unit) =>
            unit == Core.UnitSystem.Alternate ? Core.UnitConversions.KilometersToMiles(kilometers) : kilometers;

        internal static string GetUnitName(Core.UnitSystem unit) =>
            unit == Core.UnitSystem.Alternate ? Resources2.StringResources.MilesUnit() : Resources2.StringResources.KilometersUnit();
    }
}

namespace Logging
{
    /// <summary>A screen that asks the session for the values of parameters.</summary>
    internal interface PidRequirements
    {
        /// <summary>The parameters wanted; null for none.</summary>
        ConnectionTypes.ItemDetails[] RequiredPids { get; }

        event EventHandler RequiredPIDsChanged;
    }

    /// <summary>The values of one round of reads.</summary>
    internal class ChangeEventArgs : EventArgs
    {
        private readonly IList<ConnectionTypes.SensorValueItem> values;

        internal ChangeEventArgs(IList<ConnectionTypes.SensorValueItem> values)
        {
            this.values = values;
        }

        internal IList<ConnectionTypes.SensorValueItem> Values() => values;
    }

    /// <summary>One value read.</summary>
    internal class ValueReceivedEventArgs : EventArgs
    {
        private readonly ConnectionTypes.SensorValueItem value;

        internal ValueReceivedEventArgs(ConnectionTypes.SensorValueItem value)
        {
            this.value = value;
        }

        internal ConnectionTypes.SensorValueItem GetValue() => value;
    }

    /// <summary>Whether a data log is being written.</summary>
    internal class LoggingStatusEventArgs : EventArgs
    {
        private readonly bool logging;

        internal LoggingStatusEventArgs(bool logging)
        {
            this.logging = logging;
        }

        internal bool Status() => logging;
    }
}

namespace ConnectionTypes
{
    /// <summary>A parameter's value as read at a time, in the parameter's own unit.</summary>
    internal class SensorValueItem : GroupItem
    {
        private readonly ItemDetails item;
        private readonly DateTime time;
        private readonly double value;
        private readonly Core.UnitSystem units;

        internal SensorValueItem(ItemDetails item, DateTime time, double value, Core.UnitSystem units) : base(item.GetDisplayName())
        {
            this.item = item;
            this.time = time;
            this.value = value;
            this.units = units;
        }

        internal ItemDetails GetId() => item;

        internal DateTime GetTime() => time;

        internal double GetValue() => value;

        internal Core.UnitSystem GetUnits() => units;
    }
}
