using System;
using System.Collections.Generic;
using System.Threading;

namespace ConnectionTypes
{
    /// <summary>
    /// The diagnostic context of the app: the connection to the adapter and the settings, account
    /// and units the session runs with.
    /// </summary>
    internal class __n42628d1218bfd5b6c3630f97
    {
        private readonly UnitSettings unitSettings = new UnitSettings();
        private readonly SessionSettings settings;
        private readonly Account account = new Account();
        private readonly Reporting.StatusNotifier notifier = new Reporting.StatusNotifier();
        private readonly DeviceConnection connection;
        private readonly Watchdog watchdog = new Watchdog();

        internal __n42628d1218bfd5b6c3630f97()
        {
            settings = new SessionSettings(unitSettings);
            connection = new DeviceConnection(notifier);
        }

        /// <summary>The connection to the adapter, under each name its callers give it.</summary>
        internal DeviceConnection __n6d245736afaea20d5dc092b9() => connection;

        internal DeviceConnection __n96fb27a8eb88683d6ba04cd6() => connection;

        internal DeviceConnection __n3b351a81777adbac4c79cca4() => connection;

        internal Reporting.StatusNotifier GetStatusNotifier() => notifier;

        internal void AddErrorHandler(EventHandler<ConnectionErrorEventArgs> handler) => connection.AddErrorHandler(handler);

        /// <summary>The adapter connected to, or null.</summary>
        internal AdapterLicensing.DeviceInformation __n6575dbc7b42ca7a733d65bc1() => connection.Adapter;

        /// <summary>The vehicle connected to, or null.</summary>
        internal ConnectedVehicleInfo __n1dee08a803e40adbfd7139fc() => connection.Vehicle;

        /// <summary>Whether the protocol is a fixed one rather than found by search.</summary>
        internal static bool IsFixedProtocol(ObdProtocol protocol) => protocol != ObdProtocol.Auto;

        /// <summary>The id the app is known by to its servers.</summary>
        internal string ApplicationID => Dialogs.AppBootstrap.AppKey;

        internal void SetConnectionMode(ConnectionMode mode) => connection.SetConnectionMode(mode);

        internal DeviceConnection GetConnection() => connection;

        internal UnitSettings GetDisplaySettings() => unitSettings;

        private StatusReader reader;

        /// <summary>The reads of the vehicle's status, under each name its callers give them.</summary>
        internal StatusReader GetReader() => reader ??= new StatusReader(connection, unitSettings);

        internal StatusReader GetVehicleCommunication() => GetReader();

        internal StatusReader GetSecondary() => GetReader();

        internal StatusReader GetTertiaryService() => GetReader();

        internal StatusReader GetPidService() => GetReader();

        internal StatusQuery<ListResult> GetFilterService() => new StatusQuery<ListResult>(GetReader().ReadPending);

        internal StatusQuery<CountResult> GetTypeService() => new StatusQuery<CountResult>(GetReader().ReadPermanent);

        internal StatusQuery<VehicleReport> GetDetailService() => new StatusQuery<VehicleReport>(GetReader().ReadVehicleReport);

        internal DeviceConnection GetStatus() => connection;

        internal StatusReader GetDiagnostics() => GetReader();

        /// <summary>Every ELM327 command set passes the OBD-II services on, freeze frames included.</summary>
        internal bool SupportsFeature(AdapterFeature feature) => true;

        internal DeviceConnection GetAdapter() => connection;

        internal DeviceConnection GetHardware() => connection;

        /// <summary>Whether the adapter is connected.</summary>
        internal bool IsConnected() => connection.IsConnected();

        internal AdapterSettings GetAdapterSettings() => adapterSettings;

        private readonly AdapterSettings adapterSettings = new AdapterSettings();

        internal DeviceConnection GetConnectionState() => connection;

        internal __n42628d1218bfd5b6c3630f97 GetOptions() => this;

        /// <summary>What the connected vehicle told about itself.</summary>
        internal ConnectedVehicleInfo GetDefaultDescriptor() => connection.Vehicle;

        /// <summary>The status reads need a link to the vehicle.</summary>
        internal bool Supports(Requirement requirement) => connection.IsConnected();

        private readonly ModuleSet modules = new ModuleSet();
        private readonly TroubleCodeSet codes = new TroubleCodeSet();

        /// <summary>The modules of the vehicle an enhanced add-on reaches.</summary>
        internal ModuleSet GetModuleSet() => modules;

        /// <summary>The trouble codes read from the vehicle.</summary>
        internal TroubleCodeSet GetTroubleCodes() => codes;

        internal Watchdog GetWatchdog() => watchdog;

        internal UnitSettings GetUnitSettings() => unitSettings;

        internal UnitSettings GetPreferences() => unitSettings;

        /// <summary>The phone the app runs on, as the servers are told it.</summary>
        internal string GetDeviceInfo() => Android.OS.Build.Manufacturer + " " + Android.OS.Build.Model;

        internal SessionSettings GetSettings() => settings;

        internal SessionSettings Settings() => settings;

        internal DeviceConnection Connection() => connection;

        internal __n42628d1218bfd5b6c3630f97 GetCurrent() => this;

        private readonly GpsConnection gps = new GpsConnection();

        internal GpsConnection GetGpsConnection() => gps;

        internal DeviceConnection GetDeviceConnection() => connection;

        internal UnitsManager GetUnitsManager() => new UnitsManager(unitSettings);

        private PidRegistry registry;

        internal PidRegistry GetPidRegistry() => registry ??= new PidRegistry(connection, GetReader());

        /// <summary>An ELM327 adapter offers no user-defined parameters.</summary>
        internal bool HasFeature(Feature feature) => false;

        internal Account GetAccount() => account;

        internal Dialogs.CloudStorage GetCloud() => Dialogs.CloudStorage.Current;

        /// <summary>Scans the parameters the vehicle supports, reporting progress.</summary>
        internal void ScanSupported(Action<ScanProgress> progress, CancellationToken token, bool all)
        {
            if (connection.Session == null)
                return;
            progress(new ScanProgress(0, 0));
            var supported = connection.Session.GetSupportedPids();
            token.ThrowIfCancellationRequested();
            progress(new ScanProgress(supported.Count, 100));
        }
    }

    /// <summary>The generation of an enhanced add-on.</summary>
    internal enum __ndbc1b4c900ffe48d575b5da5
    {
        FirstGeneration,
        SecondGeneration,
        ThirdGeneration
    }

    /// <summary>The modules an enhanced add-on of a generation reaches.</summary>
    internal class ModuleSet
    {
        private readonly List<ControlModule> modules = new List<ControlModule>();

        internal __ndbc1b4c900ffe48d575b5da5 Generation { get; private set; }

        internal void __ndbd189e4e7e0526fc2f941fa(__ndbc1b4c900ffe48d575b5da5 generation) => Generation = generation;

        internal List<ControlModule> GetModules() => modules;
    }

    /// <summary>A trouble code as a module of the vehicle reported it.</summary>
    internal class TroubleCode
    {
        internal TroubleCode(string module, int index, string code)
        {
            Module = module;
            Index = index;
            Code = code;
        }

        internal string Module { get; }

        internal int Index { get; }

        internal string Code { get; }

        /// <summary>The module that reported the code.</summary>
        internal string GetGroup() => Module;

        /// <summary>The code's place among the module's codes.</summary>
        internal int GetIndex() => Index;

        internal string GetValue() => Code;
    }

    /// <summary>The trouble codes read from the vehicle.</summary>
    internal class TroubleCodeSet
    {
        private readonly List<TroubleCode> codes = new List<TroubleCode>();

        internal IList<TroubleCode> GetCodes() => codes;
    }

    /// <summary>The connection profiles of vehicles.</summary>
    internal static class ConnectionProfiles
    {
        /// <summary>The connection profile stored under the id.</summary>
        internal static string GetConnectionProfile(string id) => id;
    }

    /// <summary>The progress of a scan: how many parameters were found, and how far it is.</summary>
    internal class ScanProgress
    {
        private readonly int found;
        private readonly int percent;

        internal ScanProgress(int found, int percent)
        {
            this.found = found;
            this.percent = percent;
        }

        internal int GetFoundCount() => found;

        internal int GetPercent() => percent;
    }

    /// <summary>The unit system values are shown in.</summary>
    internal partial class UnitSettings
    {
        private Core.UnitSystem unitSystem = Core.UnitSystem.Primary;

        internal void SetUnitSystem(Core.UnitSystem value) => unitSystem = value;

        internal Core.UnitSystem GetUnitSystem() => unitSystem;

        /// <summary>Distances show in kilometres (primary) or miles (alternate).</summary>
        internal Core.UnitSystem GetDistanceUnit() => unitSystem;
    }

    /// <summary>The options the session runs with.</summary>
    internal class SessionSettings
    {
        private readonly UnitSettings units;

        internal SessionSettings(UnitSettings units)
        {
            this.units = units;
        }

        internal Core.UnitSystem GetUnitSystem() => units.GetUnitSystem();

        internal Core.UnitSystem UnitSystem() => units.GetUnitSystem();

        internal bool GeneralOption { get; private set; }
        internal bool ConnectionOption { get; private set; }
        internal bool DisplayOption { get; private set; }
        internal bool SyncEnabled { get; set; }

        internal void ApplyGeneralOption(bool value) => GeneralOption = value;

        internal void ApplyConnectionOption(bool value) => ConnectionOption = value;

        internal void ApplyDisplayOption(bool value) => DisplayOption = value;

        internal bool IsSyncEnabled() => SyncEnabled;
    }

    /// <summary>The user's account; nobody is signed in until the user signs in.</summary>
    internal class Account
    {
        internal bool IsSignedIn() => Dialogs.CloudStorage.Current.IsLinked;
    }

    internal class CloudUser
    {
        private readonly string token;

        internal CloudUser(string token)
        {
            this.token = token;
        }

        internal string GetToken() => token;
    }
}

namespace Descriptors
{
    /// <summary>
    /// The diagnostic context under the name the start gives it.
    /// </summary>
    internal partial class ObdContext : ConnectionTypes.__n42628d1218bfd5b6c3630f97
    {
    }
}
