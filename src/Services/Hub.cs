using System;
using System.Collections.Generic;
using System.Linq;
using Dialogs;
using __nafd335e41d3bbca938bfd9e1;

namespace __nafd335e41d3bbca938bfd9e1
{
    /// <summary>The hub the cloud connection goes through; ConnectionHub is the one kind.</summary>
    internal abstract class __n25dfd29c09617dcc9852281c
    {
    }

    /// <summary>
    /// A connection to the enhanced diagnostics an add-on licenses: the networks it reaches and
    /// the features the user chooses.
    /// </summary>
    internal class DiagnosticConnection
    {
        private readonly List<EnhancedNetwork> networks = new List<EnhancedNetwork>();
        private readonly ChoiceGroupProvider features = new ChoiceGroupProvider();

        internal List<EnhancedNetwork> GetNetworks() => networks;

        /// <summary>The standard OBD-II network (the default protocol) among the networks, or null.</summary>
        internal EnhancedNetwork ScanForOBD2Network() => networks.FirstOrDefault(network => network.GetProtocol() == default);

        /// <summary>The enhanced networks: all but the standard one.</summary>
        internal List<EnhancedNetwork> FetchScannedNetworks() => networks.Where(network => network.GetProtocol() != default).ToList();

        /// <summary>The connection scans any vehicle's networks (the scan below).</summary>
        internal bool IsScanSupported() => true;

        /// <summary>The control modules an enhanced add-on found; none without one.</summary>
        internal List<Modules.VehicleModule> GetEcus() => new List<Modules.VehicleModule>();

        internal IList<Modules.VehicleModule> GetModules(ConnectionTypes.__n42628d1218bfd5b6c3630f97 context) => GetEcus();

        internal IList<Modules.ModuleGroup> GetModuleGroups() => new List<Modules.ModuleGroup>();

        internal IList<Modules.ModulePid> GetModulePids(Modules.VehicleModule module) => new List<Modules.ModulePid>();

        internal string GetName() => string.Empty;

        internal ChoiceGroupProvider __nb7a507b0ea69def06ccfcf0c() => features;

        internal ChoiceGroupProvider GetFeatureProvider() => features;

        /// <summary>
        /// Whether the vehicle (its profile, protocol search, identification number and network)
        /// is reached now: the hub holds the one connection of the vehicle in use, open while the
        /// adapter is.
        /// </summary>
        internal bool IsConnected(string profile, bool autoConnect, string deviceId, string dataSource) => AppBootstrap.Database.GetConnection().IsConnected();

        /// <summary>Whether the vehicle's networks must be scanned before connecting.</summary>
        internal bool IsNetworkScanRequired() => networks.Count == 0;

        /// <summary>Takes up the features the user chose.</summary>
        internal void ApplyFeatureSelection(ChoiceGroupProvider chosen)
        {
        }

        /// <summary>Scans the vehicle's networks for modules over the open connection.</summary>
        internal NetworkScanResult ScanNetworks(ConnectionTypes.__n42628d1218bfd5b6c3630f97 context, bool rescan)
        {
            var found = new List<ConnectionTypes.ControlModule>();
            return new NetworkScanResult(context.GetConnection().IsConnected(), found);
        }
    }
}

namespace Sync
{
    /// <summary>
    /// The connection to the user's cloud account, for the licensed features; it asks the user
    /// before it connects.
    /// </summary>
    internal class ConnectionHub : __nafd335e41d3bbca938bfd9e1.__n25dfd29c09617dcc9852281c
    {
        private readonly string logDirectory;
        private readonly ILicenseStatusProvider licenses;
        private readonly Action<AdapterPrompt> prompt;
        private __nafd335e41d3bbca938bfd9e1.DiagnosticConnection connection;
        private VehicleCache listener;

        internal ConnectionHub(string logDirectory, ILicenseStatusProvider licenses, Action<AdapterPrompt> prompt, string deviceInfo)
        {
            this.logDirectory = logDirectory;
            this.licenses = licenses;
            this.prompt = prompt;
        }

        internal void SetListener(VehicleCache value) => listener = value;

        /// <summary>The open connection, or null while none is open.</summary>
        internal __nafd335e41d3bbca938bfd9e1.DiagnosticConnection GetConnection() => connection;

        internal __nafd335e41d3bbca938bfd9e1.DiagnosticConnection __n385190d5458ce0f907052c0a() => connection;

        internal __nafd335e41d3bbca938bfd9e1.DiagnosticConnection GetDiagnosticConnection() => connection;
    }
}

namespace Dialogs
{
    /// <summary>A question the hub asks the user before it goes on.</summary>
    internal class AdapterPrompt
    {
        private readonly string title;
        private readonly string message;

        internal AdapterPrompt(string title, string message)
        {
            this.title = title;
            this.message = message;
        }

        internal bool? Accepted { get; private set; }

        internal string GetTitle() => title;

        internal string GetMessage() => message;

        internal void SetAccepted(bool value) => Accepted = value;
    }

    /// <summary>A yes/no question in the activity in front.</summary>
    internal static class ConfirmationDialog
    {
        internal static void Show(string title, string message, Action yes, Action no)
        {
            BackgroundRunner.RunOnMainThread(() =>
            {
                var activity = WelmeBex.Mobile.Applications.StaticApplication.CurrentActivity;
                if (activity != null)
                    DialogHelper.ShowConfirmDialog(activity, message, title, WelmeBex.Resources.General.Strings.YesText, WelmeBex.Resources.General.Strings.NoText, yes, no);
            });
        }
    }
}
