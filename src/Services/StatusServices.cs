using System;
using System.Collections.Generic;
using System.Linq;
using AdapterProtocol;
using Core;
using Packets;

namespace ConnectionTypes
{
    /// <summary>The status items that need something of the connection to be read.</summary>
    internal enum Requirement
    {
        Secondary,
        Tertiary,
        Filter,
        Type
    }

    /// <summary>The connection was lost while reading.</summary>
    internal class ConnectionLostException : Exception
    {
    }

    /// <summary>The user stopped the reading.</summary>
    internal class OperationAbortedException : Exception
    {
    }

    /// <summary>Which modules a trouble code read asks.</summary>
    internal class SupportRequest
    {
        internal bool Enabled { get; private set; }

        internal bool AllModules { get; private set; }

        internal HashSet<ModuleAddress> Modules { get; private set; }

        internal void SetEnabled(bool value) => Enabled = value;

        internal void SetAllModules(bool value) => AllModules = value;

        internal void SetModules(HashSet<ModuleAddress> value) => Modules = value;
    }

    internal readonly record struct ModuleAddress(int Value);

    /// <summary>Trouble codes of one kind (stored, pending, permanent) as the vehicle sent them.</summary>
    internal class CodeResult
    {
        internal CodeResult(TroubleCodeList codes)
        {
            Codes = codes;
        }

        internal TroubleCodeList Codes { get; }

        /// <summary>Reads the codes a service (03, 07 or 0A) answers; none when it has no data.</summary>
        internal static TroubleCodeList Read(AdapterSession session, byte service, TroubleCodeStatus3 status)
        {
            var codes = new TroubleCodeList();
            try
            {
                foreach (byte[] message in session.Request(new CommandMessage(service), StatusReader.Timeout))
                    codes.AddRange(TroubleCodeStatus.Parse(message.Skip(1).ToArray(), status, null));
            }
            catch (NoDataReceivedException)
            {
            }
            return codes;
        }
    }

    /// <summary>The stored trouble codes (service 03).</summary>
    internal class SupportResult : CodeResult
    {
        internal SupportResult(TroubleCodeList codes) : base(codes)
        {
        }

        internal bool IsSupported() => Codes.Count > 0;
    }

    internal abstract class FlagResult
    {
        internal abstract bool IsSet();
    }

    /// <summary>The pending trouble codes (service 07).</summary>
    internal class ListResult : CodeResult
    {
        internal ListResult(TroubleCodeList codes) : base(codes)
        {
        }

        internal TroubleCodeList GetEntries() => Codes;
    }

    /// <summary>The permanent trouble codes (service 0A).</summary>
    internal class CountResult : CodeResult
    {
        internal CountResult(TroubleCodeList codes) : base(codes)
        {
        }

        internal int GetCount() => Codes.Count;
    }

    /// <summary>A service 01 parameter the vehicle supports.</summary>
    internal class ItemDetails
    {
        private static readonly ItemCatalog catalog = new ItemCatalog();

        // The number and name of the parameter under the names the supported-parameter list gives them.
        internal int GetPid() => GetId();

        internal string GetDescription() => Definition.Name;

        internal ItemDetails(ParameterDefinition definition)
        {
            Definition = definition;
        }

        internal ParameterDefinition Definition { get; }

        internal int GetId() => Definition.SensorNumber;

        internal virtual string GetDisplayName() => Definition.Name;

        /// <summary>The standard parameter whose key is given, or null.</summary>
        internal static ItemDetails Find(string key) =>
            catalog.Get(ModelComponent.ModelPresets.Items.FirstOrDefault(definition => definition.Name == key));

        internal static ItemCatalog GetCatalog() => catalog;

        /// <summary>The items a screen shows before any is chosen: engine speed and vehicle speed.</summary>
        internal static StandardItems GetStandardItems() => new StandardItems();

        internal static StandardItems Defaults() => GetStandardItems();

        /// <summary>The unit system the phone's sensor values are given in.</summary>
        internal static Core.UnitSystem GetDefault() => Dialogs.AppBootstrap.Platform2.GetUnitSettings().GetUnitSystem();

        internal static Core.UnitSystem SensorGroup() => GetDefault();

        internal static Core.UnitSystem GetCurrentUnits() => GetDefault();

        internal static CalculatedPidStore GetCalculatedPidStore() => new CalculatedPidStore();

        internal static ItemCatalog GetStandardPids() => catalog;

        internal virtual PidCategory GetCategory() => PidCategory.Standard;

        internal Core.MeasureUnit GetUnitType() => Definition.Unit;

        internal int GetDecimalPlaces() => 2;
    }

    internal class StandardItems
    {
        internal ItemDetails Primary => ItemDetails.GetCatalog().Get(ParameterTable.Find(PID.Standard, 0x0C, 0));

        internal ItemDetails Secondary => ItemDetails.GetCatalog().Get(ParameterTable.Find(PID.Standard, 0x0D, 0));

        internal ItemDetails PrimaryPid => Primary;

        internal ItemDetails SecondaryPid => Secondary;
    }

    /// <summary>A parameter of the standard (SAE) set.</summary>
    internal class StandardItem : ItemDetails
    {
        internal StandardItem(ParameterDefinition definition) : base(definition)
        {
        }
    }

    /// <summary>One item per standard parameter, so items compare by reference.</summary>
    internal class ItemCatalog
    {
        private readonly Dictionary<ParameterDefinition, StandardItem> items = new Dictionary<ParameterDefinition, StandardItem>();

        internal StandardItem Get(ParameterDefinition definition)
        {
            if (definition == null)
                return null;
            lock (items)
            {
                if (!items.TryGetValue(definition, out StandardItem item))
                    items[definition] = item = new StandardItem(definition);
                return item;
            }
        }

        // The parameters that only say which of the next 32 are supported.
        internal ItemDetails RangeA => Get(ParameterTable.Find(PID.Standard, 0x20, 0));
        internal ItemDetails RangeB => Get(ParameterTable.Find(PID.Standard, 0x40, 0));
        internal ItemDetails RangeC => Get(ParameterTable.Find(PID.Standard, 0x60, 0));
        internal ItemDetails RangeD => Get(ParameterTable.Find(PID.Standard, 0x80, 0));

        internal ItemDetails ExcludedPidA => RangeA;
        internal ItemDetails ExcludedPidB => RangeB;
        internal ItemDetails ExcludedPidC => RangeC;
        internal ItemDetails ExcludedPidD => RangeD;
    }

    internal static class ItemFilter
    {
        /// <summary>The monitor status (PID 01) has its own item in the scan.</summary>
        internal static bool IsHidden(ItemDetails item) => item.GetId() == 0x01;
    }

    /// <summary>A parameter's value as read.</summary>
    internal class PidResult
    {
        internal PidResult(ItemDetails item, SensorValue value)
        {
            Item = item;
            Value = value;
        }

        internal ItemDetails Item { get; }

        internal SensorValue Value { get; }
    }

    internal class PidResultList : List<PidResult>
    {
    }

    /// <summary>The reads of the status screen, each over the open session.</summary>
    internal class StatusReader
    {
        internal const int Timeout = 5000;

        private readonly DeviceConnection connection;
        private readonly UnitSettings units;

        internal StatusReader(DeviceConnection connection, UnitSettings units)
        {
            this.connection = connection;
            this.units = units;
        }

        private AdapterSession Session => connection.Session ?? throw new ConnectionLostException();

        internal MonitorStatus ReadPrimary() => ReadMonitorStatus();

        /// <summary>The monitors' status (service 01, PID 01).</summary>
        internal MonitorStatus ReadMonitorStatus() => MonitorStatus.Parse(Session.Request(new StartMessage(0x01), Timeout));

        internal SupportResult Read(SupportRequest request, object progress) => new SupportResult(CodeResult.Read(Session, 0x03, TroubleCodeStatus3.Stored));

        internal FreezeFrameCollection Read(SupportResult support) => FreezeFrameCollection.Read(Session, units.GetUnitSystem());

        internal FreezeFrameCollection ReadFreezeFrames(SupportResult support) => Read(support);

        internal ListResult ReadPending() => new ListResult(CodeResult.Read(Session, 0x07, TroubleCodeStatus3.Pending));

        internal CountResult ReadPermanent() => new CountResult(CodeResult.Read(Session, 0x0A, TroubleCodeStatus3.Permanent));

        /// <summary>Clears the stored and pending codes and the lamp (service 04); the modules answer with no data.</summary>
        internal void ClearCodes() => Session.Request(new CommandMessage(0x04), Timeout);

        /// <summary>The results of the on-board monitors' tests (service 06).</summary>
        internal List<TestResult> ReadTestResults() => TestResult.Read(Session, Timeout);

        internal VehicleReport ReadVehicleReport() => VehicleReport.Read(Session);

        internal IEnumerable<ItemDetails> GetSupportedPids() =>
            Session.GetSupportedPids().OfType<ParameterDefinition>().Select(ItemDetails.GetCatalog().Get).ToList();

        internal PidResult Read(ItemDetails item) => new PidResult(item, Session.Read(item.Definition, units.GetUnitSystem()));
    }

    /// <summary>The reads of the status screen by the names its steps give them.</summary>
    internal class StatusQuery<T>
    {
        private readonly Func<T> read;

        internal StatusQuery(Func<T> read)
        {
            this.read = read;
        }

        internal T Query() => read();
    }
}

namespace Dialogs
{
    /// <summary>Where read trouble codes are kept for the vehicle they came from.</summary>
    internal static class ResultStore
    {
        internal static ConnectionTypes.SupportResult Last { get; private set; }

        internal static void Save(ConnectionTypes.SupportResult result, object vehicle) => Last = result;
    }
}

namespace ConnectionTypes
{
    /// <summary>What an adapter may or may not do.</summary>
    internal enum AdapterFeature
    {
        FreezeFrameData
    }

    internal enum StatusKind
    {
        Default,
        Submenu,
        ValueEdit,
        Input,
        Exit
    }

    /// <summary>Shows a unit's values in a unit system: the converter and the unit's symbol.</summary>
    internal class UnitsProvider
    {
        private readonly Core.ChannelSettings converter;

        internal UnitsProvider(Core.MeasureUnit unit, Core.UnitSystem system)
        {
            Core.ValueGroup group = unit == Core.MeasureUnit.None ? null : Core.UnitCatalog.ForUnit(unit);
            converter = group == null ? null : system == Core.UnitSystem.Alternate ? group.AlternateUnitsConverter : group.UIUnitsConverter;
        }

        internal Func<double, double> GetConverter() => value => converter == null ? value : converter.FnConvert(value);

        internal string GetUnitLabel() => converter?.DisplayUnit ?? string.Empty;
    }

    internal class UnitsManager
    {
        private readonly UnitSettings settings;

        internal UnitsManager(UnitSettings settings)
        {
            this.settings = settings;
        }

        internal UnitsProvider GetUnitsProvider(Core.MeasureUnit unit) => new UnitsProvider(unit, settings.GetUnitSystem());
    }

    /// <summary>A row of a list of choices: its title, description and kind.</summary>
    internal class StatusItem
    {
        private readonly string title;
        private readonly string description;
        private readonly StatusKind kind;

        internal StatusItem(string title, string description, StatusKind kind)
        {
            this.title = title;
            this.description = description;
            this.kind = kind;
        }

        internal string GetTitle() => title;

        internal string GetDescription() => description;

        internal StatusKind GetKind() => kind;
    }
}

namespace Dialogs
{
    internal static class ValueFormatter
    {
        /// <summary>A value read, in the unit system it was read in (with its unit); none for any other row.</summary>
        internal static string FormatValue(ConnectionTypes.GroupItem item, bool withUnits)
        {
            if (!(item is ConnectionTypes.SensorValueItem value) || value.GetId().Definition == null)
                return WelmeBex.Resources.General.Strings.NotAvailableText;
            var units = new ConnectionTypes.UnitsProvider(value.GetId().GetUnitType(), value.GetUnits());
            string text = Math.Round(units.GetConverter()(value.GetValue()), value.GetId().GetDecimalPlaces()).ToString();
            return withUnits ? text + " " + units.GetUnitLabel() : text;
        }
    }
}
