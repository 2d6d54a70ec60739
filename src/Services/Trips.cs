using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Core;
using ErrorEventArgs = Reporting.ErrorEventArgs;
using Vehicle2 = __n4a64a107f0cb32536e5bce6c.Vehicle2;
using VehicleTrips = __n4a64a107f0cb32536e5bce6c.VehicleTrips;
using TripRecord = TripHistory.TripRecord;
using Grouping = __n4d7b3ef7300acf70c892d832.TripGrouping;
using Measure = TripHistory.TripMeasure;

namespace ConnectionTypes
{
    /// <summary>A trip meter: the distance (km) and fuel (l) since it was last reset.</summary>
    internal class MetricSource
    {
        private double distance;
        private double fuel;

        internal MetricSource(double distance = 0d, double fuel = 0d)
        {
            this.distance = distance;
            this.fuel = fuel;
        }

        internal double GetDistance() => distance;

        internal double GetFuel() => fuel;

        internal double GetFuelEconomy() => DistanceFormatter.CalculateFuelEconomy(this);

        internal void Add(double kilometers, double liters)
        {
            lock (this)
            {
                distance += kilometers;
                fuel += liters;
            }
        }

        /// <summary>Resets the meter.</summary>
        internal void Reset()
        {
            lock (this)
                distance = fuel = 0d;
        }
    }

    partial class DistanceFormatter
    {
        /// <summary>Litres per 100 km; 0 before any distance.</summary>
        internal static double CalculateFuelEconomy(MetricSource meter) => meter.GetDistance() > 0d ? meter.GetFuel() * 100d / meter.GetDistance() : 0d;

        internal static double __nbf704d8e774ca565d28c1f57(double kilometers, UnitSystem unit) => Convert(kilometers, unit);

        internal static string __n692f4ac36a16d0e3305b2b42(UnitSystem unit) => GetUnitName(unit);

        /// <summary>Litres in the unit system's volume unit.</summary>
        internal static double ConvertFuelVolume(double liters, UnitSystem unit) =>
            unit == UnitSystem.Alternate ? UnitConversions.LitersToUsGallons(liters) : liters;

        internal static string GetFuelVolumeUnitName(UnitSystem unit) =>
            unit == UnitSystem.Alternate ? Resources2.StringResources.UsGallonsUnit() : Resources2.StringResources.LitersUnit();

        /// <summary>Litres per 100 km in the unit system's economy unit (mpg; 0 stays 0).</summary>
        internal static double ConvertFuelEconomy(double litersPer100Km, UnitSystem unit) =>
            unit == UnitSystem.Alternate && litersPer100Km > 0d ? UnitConversions.LitersPer100KilometersToMpgUs(litersPer100Km) : litersPer100Km;

        internal static string GetFuelEconomyUnitName(UnitSystem unit) =>
            unit == UnitSystem.Alternate ? Resources2.StringResources.MpgUsUnit() : Resources2.StringResources.LitersPer100KilometersUnit();
    }

    partial class UserText
    {
        /// <summary>The name of a trip measure.</summary>
        internal static string GetMeasureName(Measure measure) => WelmeBex.Resources.ResourceUtilities.GetDescription(measure);
    }
}

namespace __n4a64a107f0cb32536e5bce6c
{
    partial class Vehicle2
    {
        private VehicleTrips trips;

        /// <summary>The vehicle's trip meters, totals and trips, read from its folder on first use.</summary>
        internal VehicleTrips GetTrips()
        {
            lock (this)
                return trips ??= DescriptorCatalog.LoadTrips(this);
        }

        internal ConnectionTypes.MetricSource GetTripTotals() => GetTrips().Totals;

        internal void ForgetTrips()
        {
            lock (this)
                trips = null;
        }
    }

    /// <summary>A vehicle's trip meters, its totals and the trips it made.</summary>
    internal class VehicleTrips
    {
        internal VehicleTrips(Vehicle2 vehicle)
        {
            Vehicle = vehicle;
        }

        internal Vehicle2 Vehicle { get; }

        internal TripMeters Meters { get; } = new TripMeters();

        internal ConnectionTypes.MetricSource Totals { get; set; } = new ConnectionTypes.MetricSource();

        internal List<TripRecord> Trips { get; } = new List<TripRecord>();

        internal TripMeters __nb001b6942c406b45d05afd5c() => Meters;

        /// <summary>Resets the totals.</summary>
        internal void ResetTotals() => Totals.Reset();
    }

    /// <summary>The trip meters a vehicle has (two, each reset on its own).</summary>
    internal class TripMeters
    {
        private readonly List<ConnectionTypes.MetricSource> meters = new List<ConnectionTypes.MetricSource> { new ConnectionTypes.MetricSource(), new ConnectionTypes.MetricSource() };

        internal List<ConnectionTypes.MetricSource> GetMeters() => meters;
    }

    partial class DescriptorCatalog
    {
        private const string TripsFileName = ".trips.json";

        private class TripsDocument
        {
            public List<double[]> Meters = new List<double[]>();
            public double[] Totals;
            public List<TripRecord> Trips = new List<TripRecord>();
        }

        private static string TripsPath(Vehicle2 vehicle) => Path.Combine(directory, vehicle.GetKey() + TripsFileName);

        /// <summary>The vehicle's trips as kept in its folder; none when there is no file.</summary>
        internal static VehicleTrips LoadTrips(Vehicle2 vehicle)
        {
            var trips = new VehicleTrips(vehicle);
            string path = TripsPath(vehicle);
            if (!File.Exists(path))
                return trips;
            var document = Newtonsoft.Json.JsonConvert.DeserializeObject<TripsDocument>(File.ReadAllText(path));
            var meters = trips.Meters.GetMeters();
            for (int i = 0; i < meters.Count && i < document.Meters.Count; i++)
                meters[i] = new ConnectionTypes.MetricSource(document.Meters[i][0], document.Meters[i][1]);
            if (document.Totals != null)
                trips.Totals = new ConnectionTypes.MetricSource(document.Totals[0], document.Totals[1]);
            trips.Trips.AddRange(document.Trips);
            return trips;
        }

        /// <summary>Keeps the vehicle's trip meters, totals and trips in its folder.</summary>
        internal static void SaveTrips(VehicleTrips trips)
        {
            string text;
            lock (trips)
            {
                var document = new TripsDocument
                {
                    Meters = trips.Meters.GetMeters().Select(m => new[] { m.GetDistance(), m.GetFuel() }).ToList(),
                    Totals = new[] { trips.Totals.GetDistance(), trips.Totals.GetFuel() },
                    Trips = trips.Trips.ToList()
                };
                text = Newtonsoft.Json.JsonConvert.SerializeObject(document);
            }
            if (Directory.Exists(directory))
                File.WriteAllText(TripsPath(trips.Vehicle), text);
        }

        /// <summary>Forgets the vehicle's trips and their file.</summary>
        internal static void DeleteTrips(Vehicle2 vehicle)
        {
            vehicle.ForgetTrips();
            if (directory != null)
                File.Delete(TripsPath(vehicle));
        }
    }
}

namespace TripTracking
{
    /// <summary>
    /// Follows the trips the vehicle in use makes: from the speed and the air flow the session
    /// reads (for a screen, or for the trip meters while they are shown) it adds the distance the speed gives over time (and the fuel the air
    /// flow gives) to the vehicle's trip meters, totals and current trip, and keeps them in the
    /// vehicle's folder. A trip resumed within the continuation time goes on; later, a new one starts.
    /// </summary>
    internal static class TripMonitor
    {
        /// <summary>The fuel rate from the air flow (Physics' mass-air-flow calculation).</summary>
        private static readonly Physics.MassAirFlowCalc fuelRate = new Physics.MassAirFlowCalc();

        private static ContinuationTime continuationTime;
        private static string databaseDirectory;
        private static EventHandler<ErrorEventArgs> failureHandlers;
        private static Dialogs.VehicleCache engine;
        private static readonly Requester requester = new Requester();
        private static readonly object gate = new object();
        private static VehicleTrips current;
        private static TripRecord trip;
        private static DateTime? lastTime;
        private static double lastSpeed;
        private static DateTime lastSave;

        private class Requester : Logging.PidRequirements
        {
            public ConnectionTypes.ItemDetails[] RequiredPids => new[]
            {
                ConnectionTypes.ItemDetails.GetStandardItems().Secondary,
                ConnectionTypes.ItemDetails.GetCatalog().Get(ParameterTable.Find(PID.Standard, 0x10, 0))
            };

            public event EventHandler RequiredPIDsChanged { add { } remove { } }
        }

        internal static void Initialize(ConnectionTypes.__n42628d1218bfd5b6c3630f97 context, Sensors.SessionManager session, ConnectionTypes.DistanceFormatter sync, Location2.LocationSettings tracker, Dialogs.VehicleCache engine)
        {
            TripMonitor.engine = engine;
            session.ValuesChanged += OnValues;
            ((Descriptors.ObdContext)context).GetConnection().AddConnectionChangedHandler(OnConnectionChanged);
        }

        internal static void SetContinuationTime(ContinuationTime value) => continuationTime = value;

        internal static void SetDatabaseDirectory(string value) => databaseDirectory = value;

        internal static void AddFailureHandler(EventHandler<ErrorEventArgs> handler) => failureHandlers += handler;

        /// <summary>The parameters trips are figured from.</summary>
        internal static Logging.PidRequirements Requirements => requester;

        /// <summary>The figure (in metric units) of the trip going on; null while none goes on.</summary>
        internal static double? Figure(Measure measure)
        {
            lock (gate)
                return trip == null ? null : TripHistory.TripStatistics.GetMeasureValue(current.Vehicle, trip, measure, UnitSystem.Primary);
        }

        /// <summary>Ends the trip when the connection closes.</summary>
        internal static void OnConnectionChanged(object sender, ConnectionTypes.ConnectionChangedEventArgs e)
        {
            if (e.IsConnected())
                return;
            VehicleTrips ended;
            lock (gate)
            {
                ended = current;
                current = null;
                trip = null;
                lastTime = null;
            }
            if (ended != null)
                Save(ended);
        }

        /// <summary>Adds what a round of values gives to the vehicle in use's meters and trip.</summary>
        internal static void OnValues(object sender, Logging.ChangeEventArgs e)
        {
            try
            {
                var speed = e.Values().FirstOrDefault(v => v.GetId().GetId() == 0x0D);
                var air = e.Values().FirstOrDefault(v => v.GetId().GetId() == 0x10);
                Vehicle2 vehicle = engine.GetCurrentVehicle();
                if (speed == null || vehicle == null)
                    return;
                // The session's values are in the parameters' own (metric) units, whatever units are shown.
                Add(vehicle.GetTrips(), speed.GetTime(), speed.GetValue(), air == null ? 0d : air.GetValue());
            }
            catch (Exception ex)
            {
                failureHandlers?.Invoke(null, new ErrorEventArgs(ex));
            }
        }

        private static void Add(VehicleTrips trips, DateTime time, double kmh, double gramsPerSecond)
        {
            bool save;
            lock (gate)
            {
                if (current != trips)
                {
                    current = trips;
                    lastTime = null;
                }
                lock (trips)
                {
                    if (lastTime == null)
                    {
                        TripRecord last = trips.Trips.LastOrDefault();
                        // Resumed within the continuation time: the last trip goes on.
                        if (last != null && time >= last.End && time - last.End <= TimeSpan.FromMinutes((int)continuationTime) && continuationTime != ContinuationTime.None)
                            trip = last;
                        else
                            trips.Trips.Add(trip = new TripRecord { Start = time, End = time });
                    }
                    else
                    {
                        double seconds = Math.Max(0d, (time - lastTime.Value).TotalSeconds);
                        double kilometers = (lastSpeed + kmh) / 2d * seconds / 3600d;
                        double liters = fuelRate.Compute(new Dictionary<int, double> { [0x10] = gramsPerSecond }).Value * seconds / 3600d;
                        foreach (var meter in trips.Meters.GetMeters())
                            meter.Add(kilometers, liters);
                        trips.Totals.Add(kilometers, liters);
                        trip.Distance += kilometers;
                        trip.Fuel += liters;
                        trip.End = time;
                    }
                }
                lastTime = time;
                lastSpeed = kmh;
                save = time - lastSave > TimeSpan.FromMinutes(1);
                if (save)
                    lastSave = time;
            }
            if (save)
                Save(trips);
        }

        private static void Save(VehicleTrips trips)
        {
            try
            {
                __n4a64a107f0cb32536e5bce6c.DescriptorCatalog.SaveTrips(trips);
            }
            catch (Exception ex)
            {
                failureHandlers?.Invoke(null, new ErrorEventArgs(ex));
            }
        }
    }
}

namespace TripHistory
{
    /// <summary>A trip: when it started and ended, its distance (km) and fuel (l).</summary>
    internal class TripRecord
    {
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public double Distance { get; set; }
        public double Fuel { get; set; }

        /// <summary>When it started.</summary>
        internal DateTime __n9d859164afea7472b2602b32() => Start;
    }

    /// <summary>The figures trips are charted by.</summary>
    internal enum TripMeasure
    {
        [Description("Distance")] Distance,
        [Description("Time")] Time,
        [Description("Fuel")] Fuel,
        [Description("Fuel economy")] FuelEconomy,
        [Description("Fuel cost")] FuelCost
    }

    /// <summary>The trips of one period: the trips, and their sum as one record.</summary>
    internal class TripGroup : IEnumerable<TripRecord>
    {
        private readonly List<TripRecord> trips;
        private readonly DateTime start;

        internal TripGroup(DateTime start, List<TripRecord> trips)
        {
            this.start = start;
            this.trips = trips;
        }

        /// <summary>The sum of the period's trips, starting at the period's start.</summary>
        internal TripRecord GetTotal() => new TripRecord
        {
            Start = start,
            End = start + TimeSpan.FromTicks(trips.Sum(t => (t.End - t.Start).Ticks)),
            Distance = trips.Sum(t => t.Distance),
            Fuel = trips.Sum(t => t.Fuel)
        };

        public IEnumerator<TripRecord> GetEnumerator() => trips.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A vehicle's trips in a range of periods, grouped by period, oldest first.</summary>
    internal class GroupedTrips : IEnumerable<TripGroup>
    {
        private readonly Vehicle2 vehicle;
        private readonly Grouping grouping;
        private readonly DateTime from;
        private readonly DateTime to;
        private readonly List<TripGroup> groups;

        internal GroupedTrips(Vehicle2 vehicle, Grouping grouping, DateTime from, DateTime to, List<TripGroup> groups)
        {
            this.vehicle = vehicle;
            this.grouping = grouping;
            this.from = from;
            this.to = to;
            this.groups = groups;
        }

        internal Grouping GetGrouping() => grouping;

        /// <summary>The range's first moment.</summary>
        internal DateTime GetRangeStart() => from;

        /// <summary>The moment after the range.</summary>
        internal DateTime GetRangeEnd() => to;

        internal Vehicle2 GetVehicle() => vehicle;

        public IEnumerator<TripGroup> GetEnumerator() => groups.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The trips of each vehicle, and their statistics.</summary>
    internal static class TripStatistics
    {
        /// <summary>The unit a measure is shown in.</summary>
        internal class MeasureUnit
        {
            private readonly string name;

            internal MeasureUnit(string name)
            {
                this.name = name;
            }

            internal string GetName() => name;
        }

        /// <summary>Forgets the trips of the vehicle.</summary>
        internal static void DeleteTrips(Vehicle2 vehicle) => __n4a64a107f0cb32536e5bce6c.DescriptorCatalog.DeleteTrips(vehicle);

        /// <summary>The start of the period a moment falls in.</summary>
        private static DateTime PeriodStart(Grouping grouping, DateTime time)
        {
            switch (grouping)
            {
                case Grouping.Hour: return time.Date.AddHours(time.Hour);
                case Grouping.Week: return time.Date.AddDays(-(((int)time.DayOfWeek + 6) % 7));
                case Grouping.Month: return new DateTime(time.Year, time.Month, 1);
                default: return time.Date;
            }
        }

        private static DateTime Step(Grouping grouping, DateTime start, int count)
        {
            switch (grouping)
            {
                case Grouping.Hour: return start.AddHours(count);
                case Grouping.Week: return start.AddDays(7 * count);
                case Grouping.Month: return start.AddMonths(count);
                default: return start.AddDays(count);
            }
        }

        /// <summary>How many periods a page of the chart shows: the trips of a day, or 24 hours, 7 days, 8 weeks, 12 months.</summary>
        private static int PageSize(Grouping grouping) =>
            grouping == Grouping.Hour ? 24 : grouping == Grouping.Day ? 7 : grouping == Grouping.Week ? 8 : grouping == Grouping.Month ? 12 : 1;

        /// <summary>
        /// The vehicle's trips grouped by period, in the page of periods that ends with the
        /// current one (quantity 0) or quantity pages before it. Periods without trips are left out.
        /// </summary>
        internal static GroupedTrips GetGroupedTrips(Vehicle2 vehicle, Grouping grouping, int quantity)
        {
            var unit = grouping == Grouping.Trip ? Grouping.Day : grouping;
            int size = PageSize(grouping);
            DateTime to = Step(unit, PeriodStart(unit, DateTime.Now), 1 - size * quantity);
            DateTime from = Step(unit, to, -size);
            List<TripRecord> trips;
            var all = vehicle.GetTrips();
            lock (all)
                trips = all.Trips.Where(t => t.Start >= from && t.Start < to).OrderBy(t => t.Start).ToList();
            var groups = trips.GroupBy(t => PeriodStart(unit, t.Start))
                .Select(g => new TripGroup(g.Key, g.ToList())).ToList();
            return new GroupedTrips(vehicle, grouping, from, to, groups);
        }

        /// <summary>The chart's title: the range shown.</summary>
        internal static string GetRangeTitle(Grouping grouping, DateTime from, DateTime to)
        {
            DateTime last = to.AddTicks(-1);
            return grouping == Grouping.Trip || grouping == Grouping.Hour || from.Date == last.Date
                ? from.ToShortDateString()
                : from.ToShortDateString() + " - " + last.ToShortDateString();
        }

        internal static MeasureUnit GetMeasureUnit(Measure measure, UnitSystem units)
        {
            switch (measure)
            {
                case Measure.Distance: return new MeasureUnit(ConnectionTypes.DistanceFormatter.GetUnitName(units));
                case Measure.Time: return new MeasureUnit(Resources2.StringResources.MinutesUnit());
                case Measure.Fuel: return new MeasureUnit(ConnectionTypes.DistanceFormatter.GetFuelVolumeUnitName(units));
                case Measure.FuelEconomy: return new MeasureUnit(ConnectionTypes.DistanceFormatter.GetFuelEconomyUnitName(units));
                default: return new MeasureUnit(Dialogs.AppBootstrap.Preferences2.ConnectionSection.CurrencySymbol);
            }
        }

        /// <summary>A trip's (or a period's) figure in the units shown.</summary>
        internal static double GetMeasureValue(Vehicle2 vehicle, TripRecord record, Measure measure, UnitSystem units)
        {
            switch (measure)
            {
                case Measure.Distance: return ConnectionTypes.DistanceFormatter.Convert(record.Distance, units);
                case Measure.Time: return (record.End - record.Start).TotalMinutes;
                case Measure.Fuel: return ConnectionTypes.DistanceFormatter.ConvertFuelVolume(record.Fuel, units);
                case Measure.FuelEconomy:
                    return ConnectionTypes.DistanceFormatter.ConvertFuelEconomy(ConnectionTypes.DistanceFormatter.CalculateFuelEconomy(new ConnectionTypes.MetricSource(record.Distance, record.Fuel)), units);
                default: return record.Fuel * Dialogs.AppBootstrap.Preferences2.ConnectionSection.FuelPrice;
            }
        }
    }
}

namespace __n4d7b3ef7300acf70c892d832
{
    /// <summary>The periods trips are grouped by.</summary>
    internal enum TripGrouping
    {
        [Description("Trip")] Trip,
        [Description("Hour")] Hour,
        [Description("Day")] Day,
        [Description("Week")] Week,
        [Description("Month")] Month
    }

    /// <summary>The values of an enum, and stepping through them.</summary>
    internal static class EnumUtilities
    {
        internal static T[] GetValues<T>() where T : struct, Enum => Enum.GetValues<T>();

        /// <summary>The index of the value among the values; -1 when absent.</summary>
        internal static int IndexOf<T>(T value, T[] values) where T : struct, Enum => Array.IndexOf(values, value);

        /// <summary>The value at the index, if the index is in range.</summary>
        internal static bool TryGetValueAt<T>(int index, ref T value) where T : struct, Enum
        {
            T[] values = Enum.GetValues<T>();
            if (index < 0 || index >= values.Length)
                return false;
            value = values[index];
            return true;
        }
    }
}

namespace Sensors
{
    partial class SessionManager
    {
        /// <summary>Adds a handler of each round of values, and reads what trips are figured from until it is removed.</summary>
        internal void AddTripValuesHandler(EventHandler<Logging.ChangeEventArgs> handler)
        {
            AddItemsChangedHandler(handler);
            AddPidRequester(TripTracking.TripMonitor.Requirements);
        }

        internal void RemoveTripValuesHandler(EventHandler<Logging.ChangeEventArgs> handler)
        {
            RemoveItemsChangedHandler(handler);
            RemovePidRequester(TripTracking.TripMonitor.Requirements);
        }
    }
}

namespace Descriptors
{
    partial class ObdContext
    {
        internal ConnectionTypes.UnitSettings __n19e86678568f3fd946e3b0b9() => GetUnitSettings();
    }
}

namespace ConnectionTypes
{
    partial class UnitSettings
    {
        internal Core.UnitSystem __n9d3546e5c294b580bbdcee52() => GetUnitSystem();
    }
}

namespace Logging
{
    partial class RateLimiter
    {
        /// <summary>Whether the event may pass now.</summary>
        internal bool __n75d2f6c955c9cf70a02da88f() => IsElapsed();
    }
}
