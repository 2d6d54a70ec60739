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
        private readonly SessionSettings settings = new SessionSettings();
        private readonly Account account = new Account();
        private ConnectionMode connectionMode;

        /// <summary>The id the app is known by to its servers.</summary>
        internal string ApplicationID => "ObdContext";

        internal void SetConnectionMode(ConnectionMode mode) => connectionMode = mode;

        internal ConnectionMode GetConnectionMode() => connectionMode;

        internal UnitSettings GetUnitSettings() => unitSettings;

        internal SessionSettings GetSettings() => settings;

        internal Account GetAccount() => account;

        internal CloudStorage GetCloud() => account.Cloud;

        /// <summary>Scans the parameters the vehicle supports, reporting progress.</summary>
        internal void ScanSupported(Action<__na8d50ab84dc2b1c9e1d86fb9> progress, CancellationToken token, bool all)
        {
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
        private App.Sampling.UnitSystem unitSystem;

        internal void SetUnitSystem(App.Sampling.UnitSystem value) => unitSystem = value;

        internal App.Sampling.UnitSystem GetUnitSystem() => unitSystem;
    }

    /// <summary>The options the session runs with.</summary>
    internal class SessionSettings
    {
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
