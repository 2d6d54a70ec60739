using System;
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

        internal Reporting.StatusNotifier __n4bc028c37d26225f67defe0c() => notifier;

        internal void __n95cee872c44c906ec46f0fad(EventHandler<__ne3b6962d182b62675d56be8a> handler) => connection.__n95cee872c44c906ec46f0fad(handler);

        /// <summary>The adapter connected to, or null.</summary>
        internal AdapterLicensing.DeviceInformation __n6575dbc7b42ca7a733d65bc1() => connection.Adapter;

        /// <summary>The vehicle connected to, or null.</summary>
        internal __na8058c7c1a38c5ccf2dfcf0b __n1dee08a803e40adbfd7139fc() => connection.Vehicle;

        /// <summary>Whether the protocol is a fixed one rather than found by search.</summary>
        internal static bool __n0734ce551838d4bb407334c7(__nbe09b0ecdafb69ffca8464eb protocol) => protocol != __nbe09b0ecdafb69ffca8464eb.Auto;

        /// <summary>The id the app is known by to its servers.</summary>
        internal string ApplicationID => Dialogs.AppBootstrap.AppKey;

        internal void SetConnectionMode(ConnectionMode mode) => connection.__n5e616377e56927715466704e(mode);

        internal DeviceConnection GetConnection() => connection;

        internal Watchdog GetWatchdog() => watchdog;

        internal UnitSettings GetUnitSettings() => unitSettings;

        internal SessionSettings GetSettings() => settings;

        internal Account GetAccount() => account;

        internal CloudStorage GetCloud() => account.Cloud;

        /// <summary>Scans the parameters the vehicle supports, reporting progress.</summary>
        internal void ScanSupported(Action<__na8d50ab84dc2b1c9e1d86fb9> progress, CancellationToken token, bool all)
        {
            if (connection.Session == null)
                return;
            progress(new __na8d50ab84dc2b1c9e1d86fb9(0, 0));
            var supported = connection.Session.GetSupportedPids();
            token.ThrowIfCancellationRequested();
            progress(new __na8d50ab84dc2b1c9e1d86fb9(supported.Count, 100));
        }
    }

    /// <summary>The progress of a scan: how many parameters were found, and how far it is.</summary>
    internal class __na8d50ab84dc2b1c9e1d86fb9
    {
        private readonly int found;
        private readonly int percent;

        internal __na8d50ab84dc2b1c9e1d86fb9(int found, int percent)
        {
            this.found = found;
            this.percent = percent;
        }

        internal int __n86baedb6af18a547de9e0e71() => found;

        internal int __n1eb8caa6d2fa31c1d0497186() => percent;
    }

    /// <summary>The unit system values are shown in.</summary>
    internal class UnitSettings
    {
        private Core.UnitSystem unitSystem = Core.UnitSystem.Primary;

        internal void SetUnitSystem(Core.UnitSystem value) => unitSystem = value;

        internal Core.UnitSystem GetUnitSystem() => unitSystem;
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
        internal CloudStorage Cloud { get; } = new CloudStorage();

        internal bool IsSignedIn() => Cloud.GetUser() != null;
    }

    /// <summary>The cloud storage of the signed-in user.</summary>
    internal class CloudStorage
    {
        private CloudUser user;

        internal CloudUser GetUser() => user;

        internal void Disconnect() => user = null;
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
    internal class ObdContext : ConnectionTypes.__n42628d1218bfd5b6c3630f97
    {
    }
}
