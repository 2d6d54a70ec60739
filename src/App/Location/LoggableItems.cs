using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ConnectionTypes;

namespace LoggableItems
{
    /// <summary>What the item lists do with each item of a section.</summary>
    internal delegate void SectionAction(Logging.ListItem item);

    /// <summary>A phone sensor value as the item lists offer it.</summary>
    internal class SensorListItem : Sensors.SensorLoggable
    {
        internal SensorListItem(Sensors.SensorDefinition definition) : base(definition)
        {
            this.definition = definition;
        }

        private readonly Sensors.SensorDefinition definition;

        /// <summary>The sensor giving the value, and the value's name.</summary>
        internal new (Sensors.SensorType2 SensorType, string Name) Details => (definition.SensorType(), definition.GetDisplayName());
    }

    /// <summary>A fuel figure as the item lists offer it.</summary>
    internal class FuelListItem : Logging.SensorItem
    {
        internal FuelListItem(ItemDetails fuel) : base(fuel)
        {
        }
    }

    /// <summary>
    /// The fuel figures of the session's fuel tracker, one for each of the fuel readings: the fuel
    /// rate, the fuel economy it gives at the vehicle speed (instant) and over the distance driven
    /// (total), and the CO2 that burning the fuel gives.
    /// </summary>
    internal class FuelParameters
    {
        /// <summary>Grams of CO2 a litre of gasoline gives when burnt (8,887 g a US gallon, the US EPA's figure).</summary>
        private const double CO2PerLiter = 2348d;

        private static readonly ItemDetails[] items = new Core.ReadingCollection().Select(reading => (ItemDetails)new ComputedItem(reading.Info.ToString(), reading.Unit, PidCategory.Standard,
            session => Pids((Core.FuelMetric)reading.Id is Core.FuelMetric.FuelRate or Core.FuelMetric.TotalCO2 or Core.FuelMetric.CO2Flow ? session.FuelTracker.Pids : session.FuelTracker.Pids.Append(0x0D)),
            Figure((Core.FuelMetric)reading.Id))).ToArray();

        /// <summary>
        /// A figure from the tracker's rate (l/h) and total (l) and the vehicle speed (km/h): fuel
        /// economy in l/100 km, CO2 rate in g/km, CO2 in g, CO2 flow in mg/s. Economy and CO2 rate
        /// are 0 at a standstill.
        /// </summary>
        private static Func<Sensors.SessionManager, IReadOnlyDictionary<int, double>, double?> Figure(Core.FuelMetric metric) => metric switch
        {
            Core.FuelMetric.InstantFuelEconomy => (session, round) => round.TryGetValue(0x0D, out double kmh) ? DistanceFormatter.CalculateFuelEconomy(new MetricSource(kmh, session.FuelTracker.Rate)) : null,
            Core.FuelMetric.TotalFuelEconomy => (session, round) => DistanceFormatter.CalculateFuelEconomy(new MetricSource(session.FuelTracker.Distance, session.FuelTracker.Total)),
            Core.FuelMetric.InstantCO2Rate => (session, round) => round.TryGetValue(0x0D, out double kmh) ? kmh > 0d ? session.FuelTracker.Rate * CO2PerLiter / kmh : 0d : null,
            Core.FuelMetric.TotalCO2 => (session, round) => session.FuelTracker.Total * CO2PerLiter,
            Core.FuelMetric.CO2Flow => (session, round) => session.FuelTracker.Rate * CO2PerLiter * 1000d / 3600d,
            _ => (session, round) => session.FuelTracker.Rate
        };

        internal static FuelParameters Create(Core.UnitSystem units) => new FuelParameters();

        internal IEnumerable<ItemDetails> GetItems() => items;

        /// <summary>The vehicle's parameters of the service 01 PIDs.</summary>
        private static IEnumerable<ItemDetails> Pids(IEnumerable<int> pids) =>
            pids.Select(pid => ItemDetails.GetCatalog().Get(Core.ParameterTable.Find(Core.PID.Standard, pid, 0)));
    }

    /// <summary>Which standard parameters the lists offer.</summary>
    internal static class PidHelper
    {
        internal static bool IsHidden(ItemDetails pid) => ItemFilter.IsHidden(pid);
    }
}

namespace ConnectionTypes
{
    /// <summary>
    /// A figure the app computes rather than reads from the vehicle (a fuel, trip or location
    /// figure): the session reads the parameters it is computed from and gives it its value after
    /// each round of them.
    /// </summary>
    internal class ComputedItem : ItemDetails
    {
        private readonly PidCategory category;
        private readonly Func<Sensors.SessionManager, IEnumerable<ItemDetails>> sources;
        private readonly Func<Sensors.SessionManager, IReadOnlyDictionary<int, double>, double?> compute;

        internal ComputedItem(string name, Core.MeasureUnit unit, PidCategory category, Func<Sensors.SessionManager, IEnumerable<ItemDetails>> sources, Func<Sensors.SessionManager, IReadOnlyDictionary<int, double>, double?> compute)
            : base(new Core.ParameterDefinition(name, -1, 0, false, null, Core.SignalLevel.High, unit, null, false))
        {
            this.category = category;
            this.sources = sources;
            this.compute = compute;
        }

        internal override PidCategory GetCategory() => category;

        /// <summary>The vehicle's parameters the figure is computed from.</summary>
        internal IEnumerable<ItemDetails> GetSources(Sensors.SessionManager session) => sources(session);

        /// <summary>The figure after a round of the vehicle's values (by PID, in metric units); null while it has none.</summary>
        internal double? Compute(Sensors.SessionManager session, IReadOnlyDictionary<int, double> round) => compute(session, round);
    }

    internal enum PidCategory
    {
        Standard,
        Trip,
        Location
    }

    internal enum Feature
    {
        UserDefinedPids
    }

    /// <summary>A parameter the user defined (none can be defined yet).</summary>
    internal class UserPid : ItemDetails
    {
        internal UserPid(Core.ParameterDefinition definition) : base(definition)
        {
        }
    }

    internal static class UserPidStore
    {
        internal static UserPid[] GetAll() => new UserPid[0];
    }

    /// <summary>A parameter computed from others (none is defined yet).</summary>
    internal class CalculatedPid : ItemDetails
    {
        internal CalculatedPid(Core.ParameterDefinition definition) : base(definition)
        {
        }
    }

    internal class CalculatedPidStore
    {
        internal CalculatedPid[] GetAll(__n42628d1218bfd5b6c3630f97 context) => new CalculatedPid[0];
    }

    /// <summary>The standard parameters: those of the table, and those the connected vehicle supports.</summary>
    internal class PidRegistry
    {
        private readonly DeviceConnection connection;
        private readonly StatusReader reader;
        private AdapterProtocol.AdapterSession scanned;
        private List<ItemDetails> supported = new List<ItemDetails>();

        internal PidRegistry(DeviceConnection connection, StatusReader reader)
        {
            this.connection = connection;
            this.reader = reader;
        }

        internal IEnumerable<ItemDetails> GetAvailablePids() =>
            Core.ModelComponent.ModelPresets.Items.Select(ItemDetails.GetCatalog().Get).Where(item => item != null).ToList();

        internal IEnumerable<ItemDetails> GetAvailableSupportedPids() => GetAvailablePids();

        /// <summary>The parameters the vehicle says it supports, asked once a connection.</summary>
        internal IEnumerable<ItemDetails> GetConnectedPids()
        {
            lock (this)
            {
                if (connection.Session != null && scanned != connection.Session)
                {
                    supported = reader.GetSupportedPids().ToList();
                    scanned = connection.Session;
                }
                return supported;
            }
        }

        internal IEnumerable<ItemDetails> GetConnectedSupportedPids() => GetConnectedPids();
    }
}

namespace Modules
{
    /// <summary>A control module an enhanced add-on reaches.</summary>
    internal class VehicleModule
    {
        internal string GetName() => GetModuleType().ToString();

        internal App.Metrics.PidCategory GetModuleType() => App.Metrics.PidCategory.Engine;
    }

    internal class ModuleGroup
    {
        internal string GetName() => string.Empty;

        internal IList<VehicleModule> GetModules() => new List<VehicleModule>();
    }

    /// <summary>A parameter of a control module.</summary>
    internal class ModulePid : ItemDetails
    {
        internal ModulePid(Core.ParameterDefinition definition) : base(definition)
        {
        }
    }
}

namespace Trips
{
    using Measure = TripHistory.TripMeasure;

    /// <summary>The trip figures the lists offer: each figure trips are charted by, of the trip the trip monitor follows.</summary>
    internal class TripPidCatalog : IEnumerable<ItemDetails>
    {
        private static readonly ItemDetails[] items = Enum.GetValues<Measure>().Select(measure => (ItemDetails)new ComputedItem(
            UserText.GetMeasureName(measure), Unit(measure), PidCategory.Trip,
            session => TripTracking.TripMonitor.Requirements.RequiredPids, (session, round) => TripTracking.TripMonitor.Figure(measure))).ToArray();

        internal static TripPidCatalog Create(Core.UnitSystem units) => new TripPidCatalog();

        internal IEnumerable<ItemDetails> GetItems() => this;

        /// <summary>The unit of a figure as the trip statistics give it in metric units.</summary>
        private static Core.MeasureUnit Unit(Measure measure) => measure == Measure.Distance ? Core.MeasureUnit.Distance : measure == Measure.Time ? Core.MeasureUnit.Minutes :
            measure == Measure.Fuel ? Core.MeasureUnit.FluidVolume : measure == Measure.FuelEconomy ? Core.MeasureUnit.FuelEconomy : Core.MeasureUnit.None;

        public IEnumerator<ItemDetails> GetEnumerator() => ((IEnumerable<ItemDetails>)items).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace Location2
{
    /// <summary>A figure of the phone's location: the session gives it its value at each location the location service reads.</summary>
    internal class GpsItem : ComputedItem
    {
        private readonly Func<LocationReading, double> value;

        internal GpsItem(string name, Core.MeasureUnit unit, Func<LocationReading, double> value)
            : base(name, unit, PidCategory.Location, session => Enumerable.Empty<ItemDetails>(), (session, round) => null)
        {
            this.value = value;
        }

        internal double GetValue(LocationReading location) => value(location);
    }

    /// <summary>The location figures the lists offer: the location service's position, altitude, speed (m/s, as km/h) and bearing.</summary>
    internal class LocationPidCatalog : IEnumerable<ItemDetails>
    {
        private static readonly ItemDetails[] items =
        {
            new GpsItem("Latitude", Core.MeasureUnit.Angle, location => location.Latitude),
            new GpsItem("Longitude", Core.MeasureUnit.Angle, location => location.Longitude),
            new GpsItem("Altitude", Core.MeasureUnit.Altitude, location => location.Altitude),
            new GpsItem("Speed", Core.MeasureUnit.Speed, location => location.Speed * 3.6),
            new GpsItem("Bearing", Core.MeasureUnit.Angle, location => location.Bearing)
        };

        internal static LocationPidCatalog Create(Core.UnitSystem units) => new LocationPidCatalog();

        internal IEnumerable<ItemDetails> GetItems() => this;

        public IEnumerator<ItemDetails> GetEnumerator() => ((IEnumerable<ItemDetails>)items).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
