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

    /// <summary>The fuel figures the fuel tracker computes; none while it is out of the build.</summary>
    internal class FuelParameters
    {
        internal static FuelParameters Create(Core.UnitSystem units) => new FuelParameters();

        internal IEnumerable<ItemDetails> GetItems() => Enumerable.Empty<ItemDetails>();
    }

    /// <summary>Which standard parameters the lists offer.</summary>
    internal static class PidHelper
    {
        internal static bool IsHidden(ItemDetails pid) => ItemFilter.IsHidden(pid);
    }
}

namespace ConnectionTypes
{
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
    /// <summary>The trip figures the lists offer; the trip screens fill it.</summary>
    internal class TripPidCatalog : IEnumerable<ItemDetails>
    {
        internal static TripPidCatalog Create(Core.UnitSystem units) => new TripPidCatalog();

        internal IEnumerable<ItemDetails> GetItems() => this;

        public IEnumerator<ItemDetails> GetEnumerator() => Enumerable.Empty<ItemDetails>().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace Location2
{
    /// <summary>A figure of the phone's location (the location service gives it).</summary>
    internal class GpsItem : ItemDetails
    {
        internal GpsItem(Core.ParameterDefinition definition) : base(definition)
        {
        }
    }

    /// <summary>The location figures the lists offer; the location service fills it.</summary>
    internal class LocationPidCatalog : IEnumerable<ItemDetails>
    {
        internal static LocationPidCatalog Create(Core.UnitSystem units) => new LocationPidCatalog();

        internal IEnumerable<ItemDetails> GetItems() => this;

        public IEnumerator<ItemDetails> GetEnumerator() => Enumerable.Empty<ItemDetails>().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
