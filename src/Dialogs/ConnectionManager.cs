/*
 * Connects the app to a diagnostic adapter over Bluetooth, Bluetooth Low Energy, USB or Wi-Fi, and
 * drives the dialogs shown around each attempt. A user connect runs Connect, then registration
 * consent, then the diagnostic path (feature choice, network scan prompt, network choice), then
 * ConnectToNetwork with its confirmation prompts, then BeginConnect and ConnectWithCurrentMode.
 * That path ends in ConnectWithSettings, which runs the blocking connect in the background and
 * maps its failures to dialogs. The isConnecting flag and the activeDialog field are shared across
 * these steps and the event handlers, and are released when the background attempt ends.
 * Auto-connect runs separately through RescanIfPending and per-mode searches, each of which posts
 * a Connect to the main thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Bluetooth;
using Android.Hardware.Usb;
using WelmeBex.Mobile.Applications;
using WelmeBex.Resources.General;

namespace Dialogs
{
    internal partial class ConnectionManager
    {
        /// <summary>
        /// Dialog host of the attempt in progress. BeginConnect sets it, and the end of an attempt
        /// clears it. The status-message and device-info handlers read it to update the connecting
        /// dialog, so readers copy it to a local first because another thread may clear it.
        /// </summary>
        private IDialogHost activeDialog;
        /// <summary>
        /// Last connection state seen by OnConnectionChanged, so its work runs only when the state
        /// actually flips.
        /// </summary>
        private bool isConnected;
        /// <summary>
        /// Re-entry guard. TryConnect and BeginConnect set it, and the background end of an attempt
        /// or HandleDiscoveryFailure clears it. While it is true, new attempts are refused.
        /// </summary>
        private bool isConnecting;
        /// <summary>
        /// Serializes AutoConnect runs so two auto-connect passes never search at the same time.
        /// </summary>
        private readonly object autoConnectLock = new object();
        /// <summary>
        /// Guards the bluetoothSearcher field between SearchBluetoothAdapter, which creates and
        /// disposes it, and CancelBluetoothSearch.
        /// </summary>
        private readonly object searchLock = new object();
        /// <summary>
        /// Guards creating and resetting wifiSearchSource, so only one Wi-Fi discovery started by
        /// ConnectToWifiAdapter runs at a time.
        /// </summary>
        private readonly object wifiSearchLock = new object();
        /// <summary>
        /// Non-null while an auto-connect Wi-Fi discovery runs. CancelWifiSearch cancels through
        /// it, and OnWifiSearchFinished sets it back to null.
        /// </summary>
        private CancellationTokenSource wifiSearchSource;

        /// <summary>
        /// Registers the handlers that feed status text, connection changes, errors, device info
        /// and network changes into this instance. Two handlers are added for connection changes:
        /// OnConnectionChanged first, then OnConnectionChangedRememberAdapter.
        /// </summary>
        internal ConnectionManager()
        {
            AppBootstrap.Database.GetStatusNotifier().AddMessageReceivedHandler(OnStatusMessage);
            AppBootstrap.Database.GetConnection().AddConnectionChangedHandler(OnConnectionChanged);
            AppBootstrap.Database.AddErrorHandler(OnError);
            AppBootstrap.Database.GetConnection().AddDeviceInfoChangedHandler(OnDeviceInfoChanged);
            LocationCatalog.NetworkChanged += OnNetworkChanged;
            AppBootstrap.Database.GetConnection().AddConnectionChangedHandler(OnConnectionChangedRememberAdapter);
        }

        /// <summary>
        /// Raised only from OnPairComplete, after a Bluetooth pairing started by a failed connect
        /// succeeds.
        /// </summary>
        internal event EventHandler Connected;

        /// <summary>
        /// Read by RescanIfPending, which does not reset it. Each call made while it is true starts
        /// another auto-connect pass, subject to StartAutoConnect's own checks.
        /// </summary>
        internal bool RescanPending { get; set; }

        /// <summary>
        /// Always true, so the progress condition in BeginConnect depends only on the silent flag
        /// and on whether a dialog source exists.
        /// </summary>
        private bool ShowProgress
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The setup wizard's connection test: the data collection device in use is torn down
        /// first, so a test started while connected (the wizard opened from Settings) runs.
        /// </summary>
        internal bool InitializeOBDDataCollectionDevice(Action<ConnectionTypes.ConnectionTestResult> onInterfaceConnectionResult, Action<ConnectionTypes.ConnectionTestResult> onVehicleConnectionResult)
        {
            // The result is TryConnect's: true when a test was started, false when it was refused.
            AppBootstrap.Platform2.GetConnection().TearDownOBDDataCollectionDevice();
            return TryConnect(onInterfaceConnectionResult, onVehicleConnectionResult);
        }

        /// <summary>
        /// Runs a connection test rather than a full connect. Results come later through the two
        /// callbacks: the interface callback for the adapter link, the vehicle callback for the
        /// vehicle link. The method returns false without doing anything while an attempt is in
        /// progress, a connection exists or a vehicle is loading. It returns true once the test has
        /// been handed off, before any result exists.
        /// </summary>
        internal bool TryConnect(Action<ConnectionTypes.ConnectionTestResult> onInterfaceConnectionResult, Action<ConnectionTypes.ConnectionTestResult> onVehicleConnectionResult)
        {
            if (!isConnecting && !AppBootstrap.Database.GetConnection().IsConnected() && !AppBootstrap.Engine.IsLoadingVehicle())
            {
                isConnecting = true;
                try
                {
                    ConnectionTypes.ConnectionMode mode = AppBootstrap.Config.GeneralSection.Mode;
                    // These settings come from the Preferences factory, not from this class's
                    // CreateConnectionSettings, and the connection's mode is set before the test
                    // uses them.
                    Core.ConnectionSettings connectionSettings = AppBootstrap.Preferences.CreateConnectionSettings(mode);
                    AppBootstrap.Database.GetConnection().SetConnectionMode(mode);
                    // This Wi-Fi product has no fixed endpoint, so it is found by discovery with a
                    // 30000 timeout. The test starts from the continuation, which runs once the
                    // discovery task completes, whatever its outcome.
                    if (mode == ConnectionTypes.ConnectionMode.Wifi && AppBootstrap.Config.GeneralSection.Location == LocationKind.OBDLinkMXWifi)
                    {
                        AdapterProtocol.AdapterDiscovery.DiscoverAsync(30000).ContinueWith(task =>
                        {
                            try
                            {
                                // Any exception from reading the discovery result or starting the
                                // test lands in the catch below. That catch releases the guard and
                                // reports the error through the interface callback, so the caller
                                // is not left waiting.
                                connectionSettings = ConnectionTypes.WifiDiscovery.GetFoundEndpoint(task);
                                StartInterfaceConnection(connectionSettings, onInterfaceConnectionResult, onVehicleConnectionResult);
                            }
                            catch (Exception ex)
                            {
                                isConnecting = false;
                                if (onInterfaceConnectionResult != null)
                                {
                                    var result = new ConnectionTypes.ConnectionTestResult();
                                    result.SetError(ex);
                                    onInterfaceConnectionResult(result);
                                }
                                AppBootstrap.Profile.LogException(ex);
                            }
                        });
                    }
                    else
                    {
                        StartInterfaceConnection(connectionSettings, onInterfaceConnectionResult, onVehicleConnectionResult);
                    }
                }
                catch
                {
                    isConnecting = false;
                    throw;
                }
                // Reached on the discovery path too, so true means "started", not "endpoint
                // found".
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs TestConnection on a background thread after stopping all running session
        /// activities. Only a canceled connect is caught and logged here; other exception types are
        /// not caught. The finally always releases isConnecting, however the test ends.
        /// </summary>
        private void StartInterfaceConnection(Core.ConnectionSettings connectionSettings, Action<ConnectionTypes.ConnectionTestResult> onInterfaceConnectionResult, Action<ConnectionTypes.ConnectionTestResult> onVehicleConnectionResult)
        {
            BackgroundRunner.RunInBackground(() =>
            {
                try
                {
                    AppBootstrap.Session.StopAllActivities();
                    AppBootstrap.Database.GetConnection().TestConnection(connectionSettings, AppBootstrap.Logger.LogAdapterTraffic, onInterfaceConnectionResult, onVehicleConnectionResult);
                }
                catch (Core.ConnectingCanceledException ex)
                {
                    AppBootstrap.Profile.LogException(ex);
                }
                finally
                {
                    isConnecting = false;
                }
            });
        }

        /// <summary>
        /// Entry point for a user-initiated connect. Registration consent comes first, and when
        /// RequireRegistration returns true this call ends. If the configured mode uses an adapter
        /// and the diagnostic path takes over the flow, it ends there. Otherwise a plain connect
        /// starts with no enhanced network.
        /// </summary>
        internal void Connect(ListenerState connectOptions)
        {
            if (RequireRegistration(connectOptions))
            {
                return;
            }

            // TryConnectWithDiagnostic returns false when there is no billing object or no
            // diagnostic connection, and only then does the plain connect below run.
            if (ConnectionTypes.AdapterConnectionModes.UsesAdapter(AppBootstrap.Config.GeneralSection.Mode) && TryConnectWithDiagnostic(connectOptions, true))
            {
                return;
            }

            // With a null network, ConnectToNetwork goes straight to BeginConnect without any
            // confirmation prompts.
            ConnectToNetwork(connectOptions, null);
        }

        /// <summary>
        /// Connects paused to the diagnostic's first network, through the usual confirmations. When
        /// that attempt ends, its Callback scans the networks if a connection exists, disconnects,
        /// stores the modules it found and shows the outcome. On success, pressing OK re-enters
        /// Connect with the caller's original options.
        /// </summary>
        private void RunNetworkScan(ListenerState connectOptions, __nafd335e41d3bbca938bfd9e1.DiagnosticConnection diagnostic, __n4a64a107f0cb32536e5bce6c.Vehicle2 vehicle, bool rescanModules)
        {
            // Works on a copy so the original options keep their pause setting for the final
            // Connect. Only the copy is paused and carries the scan Callback.
            var connectOptionsLocal = new ListenerState(connectOptions.Source)
            {
                IsPaused = true,
                IsActive = connectOptions.IsActive,
                Actions = connectOptions.Actions
            };

            // ConnectWithSettings calls this when the attempt ends, unless a Bluetooth pairing
            // kept the display. If the connect failed, the state is not Connected and no scan
            // runs.
            connectOptionsLocal.Callback = () =>
            {
                if (AppBootstrap.Database.GetConnection().GetState() == ConnectionTypes.ConnectionState.Connected)
                {
                    connectOptionsLocal.Source?.Show(DialogId.ConnectingDialog, Strings.PerformingNetworkScanText);
                    BackgroundRunner.RunInBackground(() =>
                    {
                        __nafd335e41d3bbca938bfd9e1.NetworkScanResult networkScan = null;

                        try
                        {
                            networkScan = diagnostic.ScanNetworks(AppBootstrap.Database, rescanModules);
                        }
                        finally
                        {
                            connectOptionsLocal.Source?.Dismiss(DialogId.ConnectingDialog);

                            StartBackgroundWork().Wait();

                            // Modules are stored only when the scan succeeded and both the
                            // returned list and the module count are non-zero.
                            if (networkScan != null && networkScan.HasSucceeded() && networkScan.GetModules().Count > 0 && networkScan.GetModuleCount() > 0)
                            {
                                __n4a64a107f0cb32536e5bce6c.DescriptorCatalog.StoreModules(vehicle, networkScan.GetModules(), false);
                            }

                            // Three outcomes. A null or failed scan shows a retry message. A
                            // success with a module count above zero offers OK to reconnect. A
                            // success with a count of 0 asks the user to check settings, and
                            // nothing was stored.
                            if (networkScan == null || !networkScan.HasSucceeded())
                            {
                                Prompts.ShowMessage(Strings.ScanFailedCaption, Strings.NetworkScanFailedTryAgainText, null);
                            }
                            else if (networkScan.GetModuleCount() > 0)
                            {
                                Prompts.ShowMessage(Strings.ScanCompleteCaption, Strings.NetworkScanCompletedPressOKToConnectText,
                                    () => Connect(connectOptions));
                            }
                            else
                            {
                                Prompts.ShowMessage(Strings.ScanCompleteCaption, Strings.NetworkScanCompletedNoModulesDetectedCheckSettingsTryAgainText, null);
                            }
                        }
                    });
                }
            };

            // If the diagnostic lists no networks, FirstOrDefault gives null and the connect
            // starts without a network or any confirmation.
            ConnectToNetwork(connectOptionsLocal, diagnostic.GetNetworks().FirstOrDefault());
        }

        /// <summary>
        /// Asks whether to scan now, naming the vehicle descriptor. Yes runs RunNetworkScan. No
        /// re-enters TryConnectWithDiagnostic with scanning disallowed, so the prompt is not shown
        /// again and the flow moves on to choosing a network by protocol.
        /// </summary>
        internal void PromptScanRequired(ListenerState connectOptions, __nafd335e41d3bbca938bfd9e1.DiagnosticConnection diagnostic, __n4a64a107f0cb32536e5bce6c.Vehicle2 vehicle, bool rescanModules)
        {
            Prompts.AskYesNo(Strings.ScanRequiredCaption,
                string.Format(Strings.NetworkScanRequiredPerformScanNowPromptFormatString, vehicle.GetDescriptor()),
                () => RunNetworkScan(connectOptions, diagnostic, vehicle, rescanModules),
                () => TryConnectWithDiagnostic(connectOptions, false));
        }

        /// <summary>
        /// Returns true when it has taken over the flow, by showing a dialog or starting a connect,
        /// and false when the caller should connect plainly. The checks run in order: unchosen
        /// feature groups, then a required network scan, then a network matched by the vehicle's
        /// protocol, then the network selection dialog.
        /// </summary>
        private bool TryConnectWithDiagnostic(ListenerState connectOptions, bool allowScan = true)
        {
            if (AppBootstrap.Billing != null)
            {
                __nafd335e41d3bbca938bfd9e1.DiagnosticConnection diagnostic = AppBootstrap.Billing.GetConnection();
                if (diagnostic != null)
                {
                    __nafd335e41d3bbca938bfd9e1.ChoiceGroupProvider featureSelection = diagnostic.GetFeatureProvider();
                    // An unchosen group shows the chooser. After it closes, the selection is
                    // applied and this method runs again, so feature choice always comes before
                    // any scan or connect.
                    if (featureSelection.HasUnchosenGroup())
                    {
                        ShowFeatureSelection(featureSelection, diagnostic, connectOptions);
                        return true;
                    }

                    __n4a64a107f0cb32536e5bce6c.Vehicle2 vehicle = AppBootstrap.Engine.GetCurrentVehicle();
                    // With no current vehicle, nothing can be matched, and the flow falls through
                    // to the network selection dialog.
                    if (vehicle != null)
                    {
                        // allowScan is false only when the user declined the scan prompt, which
                        // avoids asking again in a loop.
                        if (allowScan && diagnostic.IsNetworkScanRequired())
                        {
                            PromptScanRequired(connectOptions, diagnostic, vehicle, false);
                            return true;
                        }

                        if (vehicle.NetworkProtocol.HasValue)
                        {
                            var protocol = vehicle.NetworkProtocol.Value;
                            // A protocol equal to its type's default value leads to a plain
                            // connect with no enhanced network.
                            if (protocol == default)
                            {
                                ConnectToNetwork(connectOptions, null);
                                return true;
                            }

                            __nafd335e41d3bbca938bfd9e1.EnhancedNetwork enhancedNetwork = null;
                            // Networks are filtered by the vehicle's protocol. Exactly one match
                            // is used directly. Otherwise the stored network name picks among the
                            // matches. For example, with two matches and a stored name equal to
                            // the second's name, the second is used. With an empty name, or no
                            // match by name, the result is null.
                            List<__nafd335e41d3bbca938bfd9e1.EnhancedNetwork> networks = diagnostic.GetNetworks()
                                .Where(network => network.GetProtocol() == protocol).ToList();

                            if (networks.Count == 1)
                            {
                                enhancedNetwork = networks[0];
                            }
                            else if (!string.IsNullOrEmpty(vehicle.NetworkName))
                            {
                                enhancedNetwork = networks.FirstOrDefault(network => network.NameOfNetwork() == vehicle.NetworkName);
                            }

                            if (enhancedNetwork != null)
                            {
                                ConnectToNetwork(connectOptions, enhancedNetwork);
                                return true;
                            }
                        }
                    }

                    // Reached when there is no vehicle, no stored protocol or no unique match.
                    // This returns false only when the options have no dialog source.
                    return ShowNetworkSelection(connectOptions, diagnostic);
                }
            }

            return false;
        }

        /// <summary>
        /// A null network starts at once. A non-null network first needs the user's yes on the
        /// enhanced-network warning, and on the elevated-session warning when that applies. If the
        /// source is not a DialogManager with an Activity, no prompt appears and the connect never
        /// starts.
        /// </summary>
        internal void ConnectToNetwork(ListenerState connectOptions, __nafd335e41d3bbca938bfd9e1.EnhancedNetwork enhancedNetwork)
        {
            if (enhancedNetwork == null)
            {
                BeginConnect(connectOptions, enhancedNetwork);
                return;
            }

            ConfirmEnhancedNetwork(connectOptions.Source, enhancedNetwork, () => BeginConnect(connectOptions, enhancedNetwork));
        }

        /// <summary>
        /// Applies the same refusal conditions as TryConnect but returns nothing, so a refused call
        /// is silent. It records the dialog host, clears earlier error dialogs and shows progress
        /// unless connecting silently. The rest runs asynchronously, and ConnectWithSettings or
        /// HandleDiscoveryFailure releases the guard and the dialog.
        /// </summary>
        private void BeginConnect(ListenerState connectOptions, __nafd335e41d3bbca938bfd9e1.EnhancedNetwork enhancedNetwork)
        {
            if (!isConnecting && !AppBootstrap.Database.GetConnection().IsConnected() && !AppBootstrap.Engine.IsLoadingVehicle())
            {
                isConnecting = true;
                try
                {
                    activeDialog = connectOptions.Source;
                    // The configuration's Hidden flag is passed down as the silent flag, which
                    // suppresses progress dialogs throughout the attempt.
                    bool connectSilently = AppBootstrap.Config.GeneralSection.Hidden;
                    if (connectOptions.Source != null)
                    {
                        connectOptions.Source.Dismiss(DialogId.CommunicationError);
                        connectOptions.Source.Dismiss(DialogId.ConnectionFailure);
                    }

                    if (!connectSilently && connectOptions.Source != null && ShowProgress)
                    {
                        connectOptions.Source.Show(DialogId.ConnectingDialog, string.Empty);
                    }

                    ConnectWithCurrentMode(connectOptions, enhancedNetwork, connectSilently);
                }
                catch
                {
                    // Only a synchronous throw before the hand-off reaches here. Both pieces of
                    // shared state are reset so the next attempt is not blocked.
                    activeDialog = null;
                    isConnecting = false;
                    throw;
                }
            }
        }

        /// <summary>
        /// Maps a mode to connection settings. Bluetooth returns the configured profile, with the
        /// current Bluetooth adapter set on it. BLE returns fresh BLE settings. USB returns the
        /// configured settings, with default authentication built from the application context.
        /// Wi-Fi returns the catalog endpoint for the configured product, or null for the product
        /// that needs discovery. Any mode not listed, such as Demo, returns null.
        /// </summary>
        internal Core.ConnectionSettings CreateConnectionSettings(ConnectionTypes.ConnectionMode mode)
        {
            Core.ConnectionSettings connectionSettings = null;

            if (mode == ConnectionTypes.ConnectionMode.Bluetooth)
            {
                ConnectionTypes.ProfileSettings bluetoothSettings = AppBootstrap.Config.GeneralSection.Profile;
                bluetoothSettings.SetAdapter(BluetoothHelper.Adapter);
                connectionSettings = bluetoothSettings;
            }
            else if (mode == ConnectionTypes.ConnectionMode.BluetoothLowEnergy)
            {
                connectionSettings = new ConnectionTypes.BleSettings();
            }
            else if (mode == ConnectionTypes.ConnectionMode.Usb)
            {
                ConnectionTypes.UsbConnectionSettings usbSettings = AppBootstrap.Config.GeneralSection.Auth;
                usbSettings.SetAuthDefaults(new ConnectionTypes.AuthDefaults(Android.App.Application.Context));
                connectionSettings = usbSettings;
            }
            else if (mode == ConnectionTypes.ConnectionMode.Wifi)
            {
                LocationKind networkProduct = AppBootstrap.Config.GeneralSection.Location;
                if (networkProduct == LocationKind.OBDLinkMXWifi)
                {
                    connectionSettings = null;
                }
                else
                {
                    connectionSettings = LocationCatalog.GetWifiEndpoint(networkProduct);
                }
            }

            return connectionSettings;
        }

        /// <summary>
        /// Sets the connection to Wi-Fi first. It then either discovers the adapter or uses the
        /// catalog endpoint for the configured product.
        /// </summary>
        private void ConnectWifi(ListenerState connectOptions, __nafd335e41d3bbca938bfd9e1.EnhancedNetwork enhancedNetwork, bool connectSilently)
        {
            AppBootstrap.Database.GetConnection().SetConnectionMode(ConnectionTypes.ConnectionMode.Wifi);
            LocationKind networkProduct = AppBootstrap.Config.GeneralSection.Location;
            if (networkProduct == LocationKind.OBDLinkMXWifi)
            {
                DiscoverWifiAdapter(connectOptions, enhancedNetwork, connectSilently);
                return;
            }

            ConnectWithSettings(connectOptions, enhancedNetwork, connectSilently, LocationCatalog.GetWifiEndpoint(networkProduct));
        }

        /// <summary>
        /// Updates the connecting dialog's text unless silent, then discovers the adapter with a
        /// 30000 timeout. The continuation connects with the found endpoint. Any failure goes to
        /// HandleDiscoveryFailure, which shows no error dialog when the task was canceled.
        /// </summary>
        private void DiscoverWifiAdapter(ListenerState connectOptions, __nafd335e41d3bbca938bfd9e1.EnhancedNetwork enhancedNetwork, bool connectSilently)
        {
            IDialogHost localDialog = activeDialog;
            if (!connectSilently && localDialog != null)
            {
                localDialog.SetMessage(DialogId.ConnectingDialog, Strings.DiscoveringOBDLinkText);
            }

            AdapterProtocol.AdapterDiscovery.DiscoverAsync(30000).ContinueWith(task =>
            {
                try
                {
                    ConnectionTypes.IpEndpoint endpoint = ConnectionTypes.WifiDiscovery.GetFoundEndpoint(task);
                    ConnectWithSettings(connectOptions, enhancedNetwork, connectSilently, endpoint);
                }
                catch (Exception ex)
                {
                    HandleDiscoveryFailure(ex, task.IsCanceled);
                }
            });
        }

        /// <summary>
        /// Chooses the protocol, search mode and profile, then runs the blocking
        /// ConnectWithProtocol on a background thread. Each exception type maps to its own dialog.
        /// The finally decides whether the attempt is over or continues through a retry action or a
        /// Bluetooth pairing.
        /// </summary>
        private void ConnectWithSettings(ListenerState connectOptions, __nafd335e41d3bbca938bfd9e1.EnhancedNetwork enhancedNetwork, bool connectSilently, Core.ConnectionSettings connectionSettings)
        {
            bool doNotDismissDisplay = false;

            var obd2Protocol = AppBootstrap.Config.GeneralSection.Protocol;

            string connectionProfile = null;

            bool doAutomaticSearch = false;

            // Because && binds tighter than ||, this runs when the options are active, or when no
            // protocol is configured and Remember is on. The vehicle's own non-default protocol
            // and its connection profile are preferred. Otherwise ProxyType is used, the last
            // fixed protocol saved by OnConnectionChanged.
            if (connectOptions.IsActive || obd2Protocol == default && AppBootstrap.Config.GeneralSection.Remember)
            {
                __n4a64a107f0cb32536e5bce6c.Vehicle2 vehicle = AppBootstrap.Engine.GetCurrentVehicle();
                if (vehicle != null && vehicle.Protocol != default)
                {
                    obd2Protocol = vehicle.Protocol;
                    connectionProfile = ConnectionTypes.ConnectionProfiles.GetConnectionProfile(vehicle.GetDeviceProfile());
                }
                else
                {
                    obd2Protocol = AppBootstrap.Config.GeneralSection.ProxyType;
                }

                // Automatic search is requested only on the remembered-protocol path. For example,
                // with IsActive false, no configured protocol and Remember true, the vehicle's
                // protocol is tried with searching enabled. Active options use the same protocol
                // choice but no search.
                doAutomaticSearch = !connectOptions.IsActive;
            }

            BackgroundRunner.RunInBackground(() =>
            {
                // Captured once so this run keeps its dialog even if a later step clears the
                // field.
                IDialogHost localDialog = activeDialog;
                // Holds an error-coded failure whose dialog is deferred because retry actions
                // exist. TryRunConnectedActions shows it only when there is no action left to try.
                Core.ErrorCodedDeviceException deferredError = null;
                try
                {
                    AppBootstrap.Session.StopAllActivities();
                    AppBootstrap.Database.GetConnection().SetAutoReconnect(AppBootstrap.Config.GeneralSection.Reconnect);
                    AppBootstrap.Database.GetConnection().ConnectWithProtocol(connectionSettings, obd2Protocol, doAutomaticSearch, AppBootstrap.Logger.LogAdapterTraffic,
                        enhancedNetwork, connectOptions.IsPaused, connectionProfile);
                }
                catch (Core.ConnectingCanceledException ex)
                {
                    localDialog?.Dismiss(DialogId.ConnectingDialog);
                    AppBootstrap.Profile.LogException(ex);
                }
                catch (ConnectionTypes.AdapterFirmwareException ex)
                {
                    AppBootstrap.Profile.LogException(ex);
                    string serialNumber = ex.GetSerialNumber();
                    if (!string.IsNullOrWhiteSpace(serialNumber))
                    {
                        // For the failing adapter's serial number, the stored device record's
                        // firmware version is overwritten with a value read from the string table
                        // and saved back. The firmware failure dialog follows.
                        AdapterLicensing.DeviceRecord device = AdapterLicensing.DeviceDatabase.nF(AppBootstrap.DatabaseDirectory, serialNumber);
                        if (device != null)
                        {
                            device.FirmwareVersion = global::App.StringTable.ReadText7134Len10();
                            AdapterLicensing.DeviceDatabase.nf(AppBootstrap.DatabaseDirectory, device);
                        }
                    }

                    if (localDialog != null)
                    {
                        localDialog.Dismiss(DialogId.ConnectingDialog);
                        localDialog.Show(DialogId.FirmwareUpdateFailure, ex);
                    }
                }
                catch (Core.ErrorCodedDeviceException ex)
                {
                    AppBootstrap.Profile.LogException(ex);
                    // Without retry actions, the failure is shown now. With actions, it is kept
                    // for TryRunConnectedActions.
                    if (localDialog != null && connectOptions.Actions == null)
                    {
                        localDialog.Dismiss(DialogId.ConnectingDialog);
                        localDialog.Show(DialogId.ConnectionFailure, ex);
                    }
                    else
                    {
                        deferredError = ex;
                    }
                }
                catch (Core.BluetoothDeviceException ex)
                {
                    AppBootstrap.Profile.LogException(ex);
                    BluetoothDevice btDevice = ex.GetDevice();
                    // The status starts as InProgress and StartPairing updates it through the ref.
                    // If the exception carries no device, pairing never starts and the status
                    // stays InProgress, which takes the failure branch below.
                    var pairingStatus = PairingEvents.BluetoothPairingHub.StartPairingStatus.InProgress;
                    if (btDevice != null)
                    {
                        PairingEvents.BluetoothPairingHub.GetInstance().RegisterReceivers(StaticApplication.CurrentActivity);
                        PairingEvents.BluetoothPairingHub.GetInstance().AddPairingCompleteHandler(OnPairComplete);
                        PairingEvents.BluetoothPairingHub.GetInstance().StartPairing(btDevice, ref pairingStatus);
                    }

                    // When pairing started, the display is kept, the mode is forced to Bluetooth
                    // and a new attempt starts at once. isConnecting is still true here, and the
                    // nested attempt does not check it. doNotDismissDisplay also suppresses the
                    // Callback and the clearing of activeDialog below.
                    if (pairingStatus == PairingEvents.BluetoothPairingHub.StartPairingStatus.Started)
                    {
                        doNotDismissDisplay = true;
                        AppBootstrap.Config.GeneralSection.Mode = ConnectionTypes.ConnectionMode.Bluetooth;
                        ConnectWithCurrentMode(connectOptions, enhancedNetwork, connectSilently);
                    }
                    else if (pairingStatus == PairingEvents.BluetoothPairingHub.StartPairingStatus.NotEnabled)
                    {
                        localDialog?.Dismiss(DialogId.ConnectingDialog);
                    }
                    else
                    {
                        localDialog?.Dismiss(DialogId.ConnectingDialog);
                        localDialog?.Show(DialogId.ConnectionFailure, ex);
                    }
                }
                catch (ConnectionTypes.UnsupportedAdapterException ex)
                {
                    AppBootstrap.Profile.LogException(ex);
                    // Uses the field rather than the local copy, so nothing is shown if the
                    // attempt's dialog has already been cleared.
                    if (activeDialog != null)
                    {
                        activeDialog.Show(DialogId.UnsupportedScanTool, string.Empty);
                    }
                }
                catch (Exception ex)
                {
                    AppBootstrap.Profile.LogException(ex);
                    if (localDialog != null)
                    {
                        localDialog.Dismiss(DialogId.ConnectingDialog);
                        localDialog.Show(DialogId.Error, ex);
                    }

                    // Clearing Actions stops the finally from retrying after an unexpected error.
                    // This changes the options object that was passed in.
                    connectOptions.Actions = null;
                }
                finally
                {
                    // A true result means an action ran and another attempt started, so the guard
                    // and the dialog are left to that attempt. Otherwise the guard is released,
                    // progress is dismissed, a demo connection is announced, the adapter's
                    // registration is checked and the dialog host is cleared, except while
                    // pairing.
                    if (!TryRunConnectedActions(connectOptions, enhancedNetwork, connectSilently, connectionSettings, deferredError))
                    {
                        isConnecting = false;
                        if (!connectSilently && localDialog != null && !doNotDismissDisplay)
                        {
                            localDialog.Dismiss(DialogId.ConnectingDialog);
                        }

                        if (AppBootstrap.Database.GetConnection().IsConnected()
                            && AppBootstrap.Database.GetConnection().GetConnectionMode() == ConnectionTypes.ConnectionMode.Demo
                            && localDialog != null)
                        {
                            localDialog.Show(DialogId.DemoModeConnected, string.Empty);
                        }

                        CheckAdapterRegistration(activeDialog);

                        if (!doNotDismissDisplay)
                        {
                            activeDialog = null;
                        }
                    }

                    // Runs after every finished attempt unless pairing took over, including an
                    // attempt that was followed by an action retry.
                    if (connectOptions.Callback != null && !doNotDismissDisplay)
                    {
                        connectOptions.Callback();
                    }
                }
            });
        }

        /// <summary>
        /// On a successful pairing, Bluetooth becomes the mode, the paired device's address is
        /// saved and Connected is raised. The finally always removes the handler and unregisters
        /// the receivers, so each pairing started in ConnectWithSettings yields at most one
        /// completion here.
        /// </summary>
        private void OnPairComplete(object sender, PairingEvents.PairingCompleteEventArgs e)
        {
            try
            {
                if (e.WasPairedSuccessfully())
                {
                    AppBootstrap.Config.GeneralSection.Mode = ConnectionTypes.ConnectionMode.Bluetooth;
                    AppBootstrap.Config.GeneralSection.SetBluetoothDeviceAddress(e.GetPairedDevice().Address);
                    RaiseConnected(EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                AppBootstrap.Profile.LogException(ex);
            }
            finally
            {
                PairingEvents.BluetoothPairingHub.GetInstance().RemovePairingCompleteHandler(OnPairComplete);
                PairingEvents.BluetoothPairingHub.GetInstance().UnregisterReceivers(StaticApplication.CurrentActivity);
            }
        }

        /// <summary>
        /// Acts only when the attempt left no connection and the options carry actions. It runs the
        /// first element of a fresh enumerator over them, then starts another attempt with the
        /// current mode. An empty sequence instead shows the deferred error, if there is one. Any
        /// exception is logged and gives false, even if the action had already run.
        /// </summary>
        private bool TryRunConnectedActions(ListenerState connectOptions, __nafd335e41d3bbca938bfd9e1.EnhancedNetwork enhancedNetwork, bool connectSilently,
            Core.ConnectionSettings connectionSettings, Core.ErrorCodedDeviceException error)
        {
            bool cbMethodExecuted = false;
            try
            {
                if (!AppBootstrap.Database.GetConnection().IsConnected() && connectOptions.Actions != null)
                {
                    IDialogHost localDialog = activeDialog;
                    IEnumerator<Action> actions = connectOptions.Actions.GetEnumerator();
                    if (actions.MoveNext())
                    {
                        actions.Current();
                        ConnectWithCurrentMode(connectOptions, enhancedNetwork, connectSilently);
                        cbMethodExecuted = true;
                    }
                    else if (localDialog != null && error != null)
                    {
                        localDialog.Dismiss(DialogId.ConnectingDialog);
                        localDialog.Show(DialogId.ConnectionFailure, error);
                    }
                }
            }
            catch (Exception ex)
            {
                cbMethodExecuted = false;
                AppBootstrap.Profile.LogException(ex);
            }
            return cbMethodExecuted;
        }

        /// <summary>
        /// Ends a failed Wi-Fi discovery. It releases the guard, logs the error and dismisses
        /// progress, and shows a failure dialog only when the discovery was not canceled.
        /// </summary>
        private void HandleDiscoveryFailure(Exception ex, bool canceled = false)
        {
            isConnecting = false;
            AppBootstrap.Profile.LogException(ex);
            IDialogHost localDialog = activeDialog;
            if (localDialog != null)
            {
                localDialog.Dismiss(DialogId.ConnectingDialog);
                if (!canceled)
                {
                    localDialog.Show(DialogId.ConnectionFailure, ex);
                }
            }
        }

        /// <summary>
        /// Turns polling off synchronously, then disconnects on a task after a 50 ms pause. Polling
        /// is switched back on in the finally whatever happens, and exceptions are only logged, so
        /// the returned task never faults. RunNetworkScan waits on it before reconnecting.
        /// </summary>
        internal Task StartBackgroundWork()
        {
            AppBootstrap.Session.SetPolling(false);
            return Task.Factory.StartNew(() =>
            {
                try
                {
                    Thread.Sleep(50);
                    AppBootstrap.Database.GetConnection().Disconnect();
                }
                catch (Exception x)
                {
                    AppBootstrap.Profile.LogException(x);
                }
                finally
                {
                    AppBootstrap.Session.SetPolling(true);
                }
            });
        }

        /// <summary>
        /// Runs only for a live non-demo connection, in the background with the dialog passed as
        /// state. If the device information passes its check and has a serial number, the device
        /// store is updated and the adapter registered. Otherwise Preferences' background work
        /// starts and an unsupported-hardware error is shown.
        /// </summary>
        private static void CheckAdapterRegistration(IDialogHost dialog)
        {
            if (AppBootstrap.Database.GetConnection().IsConnected()
                && AppBootstrap.Database.GetConnection().GetConnectionMode() != ConnectionTypes.ConnectionMode.Demo)
            {
                BackgroundRunner.RunWithState<IDialogHost>(localDialog =>
                {
                    AdapterLicensing.DeviceInformation adapter = AppBootstrap.Database.__n6575dbc7b42ca7a733d65bc1();
                    if (adapter.__n4db658b46c639b1b2d6aa675() && !string.IsNullOrEmpty(adapter.GetSerialNumber()))
                    {
                        string dir = AppBootstrap.DatabaseDirectory;
                        UpdateDeviceStore(dir, adapter, localDialog);
                        RegisterAdapter(dir, adapter, localDialog);
                        return;
                    }

                    AppBootstrap.Preferences.StartBackgroundWork();
                    if (localDialog != null)
                    {
                        localDialog.Show(DialogId.Error, new ConnectionTypes.UnsupportedAdapterException(Strings.NotScanToolNetHardwareMessage));
                    }
                }, dialog);
            }
        }

        /// <summary>
        /// A successful session record removes the device from the data folder's store. Otherwise
        /// the device is saved, and DurationMs decides the dialog. For example, a DurationMs of 2
        /// shows only a registration warning, while 3 or more also starts Preferences' background
        /// work and shows that registration is required.
        /// </summary>
        private static void UpdateDeviceStore(string dir, AdapterLicensing.DeviceInformation adapter, IDialogHost dialog)
        {
            AdapterLicensing.SessionRecord session = AdapterLicensing.DeviceFileStore.Ng(dir, adapter, true);

            if (session.IsSuccessful)
            {
                AdapterLicensing.DeviceFileStore.DeleteDevice(AppBootstrap.DataFolder, adapter);
                return;
            }

            AdapterLicensing.DeviceFileStore.SaveDevice(AppBootstrap.DataFolder, adapter);

            if (session.DurationMs >= 3)
            {
                AppBootstrap.Preferences.StartBackgroundWork();

                if (dialog != null)
                {
                    dialog.Show(DialogId.RegistrationRequired, string.Empty);
                }
            }
            else
            {
                if (dialog != null)
                {
                    dialog.Show(DialogId.RegistrationWarning, string.Empty);
                }
            }
        }

        /// <summary>
        /// Shows the firmware update prompt only when the configuration flag is set, a dialog
        /// exists and a device record could be built. The device must also be older than the
        /// version of the required catalog item.
        /// </summary>
        private static void CheckForFirmwareUpdate(string dir, AdapterLicensing.DeviceInformation adapter, IDialogHost dialog)
        {
            AdapterLicensing.DeviceRecord device = AdapterLicensing.DeviceDatabase.CreateDeviceFromRecord(dir, adapter);
            if (AppBootstrap.Config.ConnectionSection.cZk && dialog != null && device != null)
            {
                AdapterLicensing.CatalogItem update = AdapterLicensing.UpdateCatalog.FindRequiredItem(AppBootstrap.DataFolder, device);
                if (update != null && device.IsOlderThan(update.Version))
                {
                    dialog.Show(DialogId.FirmwareUpdate, string.Empty);
                }
            }
        }

        /// <summary>
        /// Acts only when both the device check and the store check for the serial pass. An unknown
        /// serial gets a new non-default record, then an audit record that points at the record's
        /// Id. The audit holds a summary of the current trouble codes plus the vehicle's details,
        /// or the default descriptor's VIN and the live protocol when there is no vehicle. The
        /// database is disposed when the using block ends.
        /// </summary>
        private static void RegisterAdapter(string dir, AdapterLicensing.DeviceInformation adapter, IDialogHost dialog)
        {
            if (adapter.__n4db658b46c639b1b2d6aa675() && AdapterLicensing.DeviceFileStore.Nj(dir, adapter.GetSerialNumber()))
            {
                using (var database = new AdapterLicensing.DeviceDatabase2(dir))
                {
                    database.Open();

                    AdapterLicensing.AdapterRecord record = database.oC(adapter.GetSerialNumber());

                    if (record == null)
                    {
                        record = new AdapterLicensing.AdapterRecord
                        {
                            DisplayName = adapter.__n83f61c3e40851dbbc68f83be(),
                            SerialNumber = adapter.GetSerialNumber(),
                            HostAddress = adapter.__na81a694967021cea2c6cbfda(),
                            IsDefault = false
                        };

                        database.SaveRecord(record);

                        IList<ConnectionTypes.TroubleCode> codes = AppBootstrap.Database.GetTroubleCodes().GetCodes();

                        var audit = new AdapterLicensing.AuditRecord
                        {
                            Priority = record.Id,
                            Location = AdapterLicensing.DeviceDatabase2.SummarizeCodes(codes)
                        };

                        __n4a64a107f0cb32536e5bce6c.Vehicle2 vehicle = AppBootstrap.Engine.GetCurrentVehicle();
                        if (vehicle != null)
                        {
                            audit.Title = VehicleSync.SyncClient.GetVehicleTitle(vehicle.Vin);
                            audit.Description = vehicle.Protocol.ToString();
                            audit.Revision = vehicle.__nf28a7ef78b1e6a3d720fff9d();
                            audit.Category = vehicle.__nf7671084eb62ff2ad534a1bf();
                            audit.Owner = vehicle.Model;
                        }
                        else
                        {
                            ConnectionTypes.ConnectedVehicleInfo status = AppBootstrap.Database.GetDefaultDescriptor();

                            if (!string.IsNullOrEmpty(status.GetVin()))
                            {
                                audit.Title = VehicleSync.SyncClient.GetVehicleTitle(status.GetVin());
                            }

                            audit.Description = AppBootstrap.Database.GetConnection().GetProtocol().ToString();
                        }

                        database.SaveRecord(audit);
                    }

                    // New records are created with IsDefault false, so they reach this prompt
                    // whenever IsEnabled is false and a dialog exists.
                    if (!record.IsDefault && !record.IsEnabled && dialog != null)
                    {
                        AdapterLicensing.UserRecord user = database.oE(record);
                        dialog.IxtaVelPromptUserToRegister(record, user);
                    }
                }
            }
        }

        /// <summary>
        /// Calls the delegate up to three times, retrying only on NoDataReceivedException; other
        /// exceptions propagate on the first throw. For example, with no data three times and
        /// rethrow true, the counts 0 and 1 retry and count 2 rethrows. With rethrow false, the
        /// loop ends quietly after the third try. A success on any try stops the loop.
        /// </summary>
        public static void ExecuteWithNoDataRetry(bool rethrowException, Action del)
        {
            int numberOfRequestTries = 0;

            while (numberOfRequestTries <= 2)
            {
                try
                {
                    del();
                    break;
                }
                catch (Core.NoDataReceivedException)
                {
                    if (numberOfRequestTries == 2 && rethrowException)
                    {
                        throw;
                    }
                }

                ++numberOfRequestTries;
            }
        }

        /// <summary>
        /// Throws a plain Exception only when motion is monitored, features are not allowed while
        /// moving and the current state is Moving. The message is formatted with the app data
        /// folder name.
        /// </summary>
        internal static void ThrowIfFeatureBlocked()
        {
            if (AppBootstrap.Database.GetConnection().IsMotionMonitored() && !AppBootstrap.Database.GetConnection().CanUseFeaturesWhileMoving()
                && AppBootstrap.Database.GetConnection().GetMotionState() == ConnectionTypes.MotionState.Moving)
            {
                throw new Exception(string.Format(Strings.FeatureDisabledWhileVehicleInMotionWarningFormatString, AppBootstrap.AppDataFolderName));
            }
        }

        /// <summary>
        /// First, when billing exists and the diagnostic session has an enhanced network, returns
        /// its modules and sets alwaysConnect from it. Otherwise it checks the current vehicle
        /// against three descriptor families. The second and third families also require a value
        /// within an inclusive range of constants. Each family builds its tag with a different
        /// helper and sets the module set's generation.
        /// </summary>
        internal List<ConnectionTypes.ControlModule> GetAvailableModules(out bool alwaysConnect)
        {
            alwaysConnect = false;

            __nafd335e41d3bbca938bfd9e1.EnhancedNetwork enhancedNetwork;

            if (AppBootstrap.Billing != null)
            {
                enhancedNetwork = AppBootstrap.Database.__n96fb27a8eb88683d6ba04cd6().AsDiagnosticSession().GetEnhancedNetwork();

                if (enhancedNetwork != null)
                {
                    alwaysConnect = enhancedNetwork.ShouldAlwaysConnect();
                    return enhancedNetwork.GetModules().ToList();
                }
            }

            __n4a64a107f0cb32536e5bce6c.Vehicle2 vehicle = AppBootstrap.Engine.__nce7e445306329e40294bef5d();

            if (vehicle != null)
            {
                __nafd335e41d3bbca938bfd9e1.LicenseStatus descriptor = null;

                if (__n4a64a107f0cb32536e5bce6c.DescriptorService.__nda4d3da1daaceba9b7263545().__ne2ee9cbda7717001c3d506e4(vehicle.__nf7671084eb62ff2ad534a1bf()))
                {
                    string tag = global::AddOnStore.h.bv(vehicle.__nf28a7ef78b1e6a3d720fff9d());
                    descriptor = AppBootstrap.Collectors.__n1408f3ad70a467aa611e04eb(tag);
                    AppBootstrap.Database.GetModuleSet().__ndbd189e4e7e0526fc2f941fa(ConnectionTypes.__ndbc1b4c900ffe48d575b5da5.FirstGeneration);
                }
                else if (__n4a64a107f0cb32536e5bce6c.DescriptorService.__nda4d3da1daaceba9b7263545().__n44c2bfa7ad82befcf4a38863(vehicle.__nf7671084eb62ff2ad534a1bf()))
                {
                    if (vehicle.__nf28a7ef78b1e6a3d720fff9d() >= global::AddOnStore.ProductTextCache.BZk && vehicle.__nf28a7ef78b1e6a3d720fff9d() <= global::AddOnStore.ProductTextCache.BZK)
                    {
                        string tag = global::AddOnStore.H.bv(vehicle.__nf28a7ef78b1e6a3d720fff9d());
                        descriptor = AppBootstrap.Collectors.__n1408f3ad70a467aa611e04eb(tag);
                        AppBootstrap.Database.GetModuleSet().__ndbd189e4e7e0526fc2f941fa(ConnectionTypes.__ndbc1b4c900ffe48d575b5da5.SecondGeneration);
                    }
                }
                else if (__n4a64a107f0cb32536e5bce6c.DescriptorService.__nda4d3da1daaceba9b7263545().__n140b5c5f161d4b22f81bf4f1(vehicle.__nf7671084eb62ff2ad534a1bf())
                    && vehicle.__nf28a7ef78b1e6a3d720fff9d() >= global::AddOnStore.ProductTextCache.BZl && vehicle.__nf28a7ef78b1e6a3d720fff9d() <= global::AddOnStore.ProductTextCache.BZL)
                {
                    string tag = global::AddOnStore.i.bv(vehicle.__nf28a7ef78b1e6a3d720fff9d());
                    descriptor = AppBootstrap.Collectors.__n1408f3ad70a467aa611e04eb(tag);
                    AppBootstrap.Database.GetModuleSet().__ndbd189e4e7e0526fc2f941fa(ConnectionTypes.__ndbc1b4c900ffe48d575b5da5.ThirdGeneration);
                }

                // Modules are returned only when the descriptor passes its check, and its inner
                // object is either absent or passes its own check against the database. An empty
                // or null module list, like every other path here, returns null with alwaysConnect
                // false.
                if (descriptor != null && descriptor.__na54938d7f4161098f0c3961f())
                {
                    if (descriptor.__n537bbc64e6c4b683cb68c8a5() == null || descriptor.__n537bbc64e6c4b683cb68c8a5().__n763c35c744bab1a6a070aae5(AppBootstrap.Database))
                    {
                        List<ConnectionTypes.ControlModule> modules = AppBootstrap.Database.GetModuleSet().GetModules();
                        if (modules != null && modules.Count > 0)
                        {
                            return modules;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Null or empty input gives false. Otherwise the result is an ordinal, case-sensitive
        /// comparison with a value from the string table.
        /// </summary>
        internal static bool IsSameDeviceName(string lastSignature)
        {
            return !string.IsNullOrEmpty(lastSignature) && string.Equals(lastSignature, global::App.StringTable.eye(), StringComparison.Ordinal);
        }

        /// <summary>
        /// Skips demo connections. For a real adapter with a serial number, it checks for a
        /// firmware update against the current dialog host, which is null outside an attempt, so no
        /// prompt can appear then.
        /// </summary>
        private void OnDeviceInfoChanged(object sender, EventArgs e)
        {
            try
            {
                if (AppBootstrap.Database.__n3b351a81777adbac4c79cca4().GetConnectionMode() != ConnectionTypes.ConnectionMode.Demo)
                {
                    AdapterLicensing.DeviceInformation adapter = AppBootstrap.Database.__n6575dbc7b42ca7a733d65bc1();
                    if (adapter.__n4db658b46c639b1b2d6aa675() && !string.IsNullOrEmpty(adapter.GetSerialNumber()))
                    {
                        CheckForFirmwareUpdate(AppBootstrap.DatabaseDirectory, adapter, activeDialog);
                    }
                }
            }
            catch (Exception ex)
            {
                AppBootstrap.Profile.LogException(ex);
            }
        }

        /// <summary>
        /// Works only on real transitions, so repeated events with the same state are ignored. On
        /// connect it starts polling, counts non-demo connections and saves a fixed protocol as
        /// ProxyType for ConnectWithSettings to fall back on. A disconnect only updates the stored
        /// flag.
        /// </summary>
        private void OnConnectionChanged(object sender, ConnectionTypes.ConnectionChangedEventArgs e)
        {
            try
            {
                if (isConnected != e.IsConnected())
                {
                    isConnected = e.IsConnected();

                    if (e.IsConnected())
                    {
                        AppBootstrap.Session.StartPolling();

                        if (AppBootstrap.Database.GetConnection().GetConnectionMode() != ConnectionTypes.ConnectionMode.Demo)
                        {
                            AppBootstrap.Config.ConnectionSection.LaunchCount++;
                        }

                        ConnectionTypes.ObdProtocol currentObd2Protocol = AppBootstrap.Database.GetConnection().GetProtocol();
                        if (ConnectionTypes.__n42628d1218bfd5b6c3630f97.IsFixedProtocol(currentObd2Protocol))
                        {
                            AppBootstrap.Config.GeneralSection.ProxyType = currentObd2Protocol;
                        }
                    }
                }
            }
            catch (Exception x)
            {
                AppBootstrap.Profile.LogException(x);
            }
        }

        /// <summary>
        /// Forwards the connection's status messages into the connecting dialog while an attempt
        /// holds a dialog host. Otherwise they are dropped.
        /// </summary>
        private void OnStatusMessage(object sender, Reporting.MessageEventArgs e)
        {
            try
            {
                IDialogHost localDialog = activeDialog;
                if (localDialog != null)
                {
                    localDialog.SetMessage(DialogId.ConnectingDialog, e.GetMessage());
                }
            }
            catch (Exception x)
            {
                AppBootstrap.Profile.LogException(x);
            }
        }

        /// <summary>
        /// Runs on every connected event, not only on transitions. It saves a non-empty Wi-Fi SSID,
        /// or the USB product id when exactly one USB device is attached; with two devices
        /// attached, nothing is saved. ConnectToWifiAdapter and ConnectToUsbDevice later compare
        /// against these saved values.
        /// </summary>
        private void OnConnectionChangedRememberAdapter(object sender, ConnectionTypes.ConnectionChangedEventArgs e)
        {
            try
            {
                if (e.IsConnected())
                {
                    ConnectionTypes.ConnectionMode mode = AppBootstrap.Config.GeneralSection.Mode;
                    if (mode == ConnectionTypes.ConnectionMode.Wifi)
                    {
                        string ssid = LocationCatalog.GetCurrentSsid();
                        if (!string.IsNullOrEmpty(ssid))
                        {
                            AppBootstrap.Config.GeneralSection.LastSSID = ssid;
                        }
                    }
                    else if (mode == ConnectionTypes.ConnectionMode.Usb)
                    {
                        IDictionary<string, UsbDevice> deviceList = ((UsbManager)Android.App.Application.Context.GetSystemService(global::App.StringTable.eyd())).DeviceList;
                        if (deviceList != null && deviceList.Count == 1)
                        {
                            AppBootstrap.Config.GeneralSection.LastUsbProductId = deviceList.Values.ElementAt(0).ProductId;
                        }
                    }
                }
            }
            catch (Exception x)
            {
                AppBootstrap.Profile.LogException(x);
            }
        }

        /// <summary>
        /// Failures while showing the error are reported with ReportWithMessage instead of only
        /// being logged.
        /// </summary>
        private void OnError(object sender, ConnectionTypes.ConnectionErrorEventArgs e)
        {
            try
            {
                ShowError(e);
            }
            catch (Exception x)
            {
                AppBootstrap.Profile.ReportWithMessage(x, null);
            }
        }

        /// <summary>
        /// Copying the event to a local first means an unsubscribe on another thread between the
        /// check and the call cannot cause a null invocation.
        /// </summary>
        protected void RaiseConnected(EventArgs e)
        {
            var handler = Connected;
            handler?.Invoke(this, e);
        }

        /// <summary>
        /// Reads the mode at call time, so the pairing path's switch to Bluetooth takes effect.
        /// Wi-Fi goes through ConnectWifi, which sets the mode itself. Every other mode sets the
        /// mode and builds its settings, which are null for modes CreateConnectionSettings does not
        /// map.
        /// </summary>
        private void ConnectWithCurrentMode(ListenerState connectOptions, __nafd335e41d3bbca938bfd9e1.EnhancedNetwork enhancedNetwork, bool connectSilently)
        {
            ConnectionTypes.ConnectionMode mode = AppBootstrap.Config.GeneralSection.Mode;

            if (mode == ConnectionTypes.ConnectionMode.Wifi)
            {
                ConnectWifi(connectOptions, enhancedNetwork, connectSilently);
                return;
            }

            AppBootstrap.Database.GetConnection().SetConnectionMode(mode);
            var connectionSettings = CreateConnectionSettings(mode);
            ConnectWithSettings(connectOptions, enhancedNetwork, connectSilently, connectionSettings);
        }

        /// <summary>
        /// Any running auto-connect search for the current mode is canceled before the user
        /// connect, so the two do not overlap.
        /// </summary>
        internal void ResumeConnect(Android.App.Activity activity, ListenerState connectOptions)
        {
            CancelSearch();
            Connect(connectOptions);
        }

        /// <summary>
        /// Without a dialog source it returns false so the caller connects plainly. Otherwise it
        /// opens the selection dialog on the main thread with the same options and returns true.
        /// </summary>
        private bool ShowNetworkSelection(ListenerState connectOptions, __nafd335e41d3bbca938bfd9e1.DiagnosticConnection diagnostic)
        {
            if (connectOptions.Source == null)
            {
                return false;
            }

            BackgroundRunner.RunOnMainThread(() =>
            {
                new global::App.Dialogs.NetworkSelectionDialog(diagnostic).Show(connectOptions);
            });
            return true;
        }

        /// <summary>
        /// Shows the enhanced-network warning only when the host is a DialogManager with an
        /// Activity. Answering no does nothing, so BeginConnect never runs and no state changes.
        /// </summary>
        private void ConfirmEnhancedNetwork(IDialogHost dialog, __nafd335e41d3bbca938bfd9e1.EnhancedNetwork selectedEnhancedNetwork, Action onContinueConnectingAction)
        {
            var dialogImp = dialog as DialogManager;
            if (dialogImp != null && dialogImp.Activity != null)
            {
                DialogHelper.ShowYesNoDialog(dialogImp.Activity, Strings.ConnectingToEnhancedNetworkWarning, Strings.WarningCaption,
                    () => { ConfirmElevatedSession(dialogImp.Activity, selectedEnhancedNetwork, onContinueConnectingAction); }, null);
            }
        }

        /// <summary>
        /// A second warning appears only for elevated networks. Non-elevated networks continue
        /// straight away.
        /// </summary>
        private void ConfirmElevatedSession(Android.App.Activity activity, __nafd335e41d3bbca938bfd9e1.EnhancedNetwork enhancedNetwork, Action onContinueConnectingAction)
        {
            if (enhancedNetwork.IsElevated())
            {
                DialogHelper.ShowYesNoDialog(activity, Strings.ConnectingToEnhancedNetworkElevatedDiagnosticSessionWarning, Strings.WarningCaption, onContinueConnectingAction, null);
                return;
            }

            onContinueConnectingAction();
        }

        /// <summary>
        /// When the chooser closes, the selection is applied in the background. Because the retry
        /// sits in a finally, TryConnectWithDiagnostic runs again on the main thread even if
        /// applying throws. If a group is still unchosen at that point, the chooser opens again.
        /// </summary>
        private void ShowFeatureSelection(__nafd335e41d3bbca938bfd9e1.ChoiceGroupProvider featureSelection, __nafd335e41d3bbca938bfd9e1.DiagnosticConnection diagnostic, ListenerState connectOptions)
        {
            BackgroundRunner.RunOnMainThread(() =>
            {
                // Uses the Activity of Source when Source is a DialogManager. The application-level
                // object is used when there is no such Activity.
                var choiceDialog = new global::App.Dialogs.DeviceChoiceDialog((connectOptions.Source as DialogManager)?.Activity ?? StaticApplication.CurrentActivity, featureSelection, closed =>
                {
                    BackgroundRunner.RunInBackground(() =>
                    {
                        try
                        {
                            diagnostic.ApplyFeatureSelection(featureSelection);
                        }
                        finally
                        {
                            BackgroundRunner.RunOnMainThread(() => TryConnectWithDiagnostic(connectOptions, true));
                        }
                    });
                });
                choiceDialog.Show2();
            });
        }

        private void ShowError(ConnectionTypes.ConnectionErrorEventArgs e)
        {
            BackgroundRunner.RunOnMainThread(() =>
            {
                DialogHelper.ShowMessage(e.GetMessage(), e.GetTitle());
            });
        }

        /// <summary>
        /// Starts an auto-connect pass only while a rescan is pending.
        /// </summary>
        internal void RescanIfPending()
        {
            if (RescanPending)
            {
                StartAutoConnect();
            }
        }

        /// <summary>
        /// Runs only in Automatic mode when no connection exists or is in progress. The Bluetooth
        /// adapter is read on the calling thread, and the search itself runs in the background.
        /// </summary>
        private void StartAutoConnect()
        {
            if (AppBootstrap.Config.GeneralSection.ModeValue == global::App.Location.AdapterConnectMode.Automatic && !AppBootstrap.Database.GetConnection().IsConnectingOrConnected())
            {
                BluetoothAdapter adapter = BluetoothHelper.Adapter;
                BackgroundRunner.RunInBackground(() => AutoConnect(adapter));
            }
        }

        /// <summary>
        /// The lock stops two passes from overlapping, and the conditions are checked again inside
        /// it because the state may have changed since StartAutoConnect. Descriptors are loaded,
        /// and the vehicle gets up to 10000 to load before the search, so the Connect that follows
        /// can use it. Modes other than these four do nothing.
        /// </summary>
        private void AutoConnect(BluetoothAdapter adapter)
        {
            lock (autoConnectLock)
            {
                if (AppBootstrap.Config.GeneralSection.ModeValue == global::App.Location.AdapterConnectMode.Automatic && !AppBootstrap.Database.GetConnection().IsConnectingOrConnected())
                {
                    __n4a64a107f0cb32536e5bce6c.DescriptorCatalog.EnsureLoaded();
                    AppBootstrap.Engine.WaitUntilVehicleLoaded(10000);

                    switch (AppBootstrap.Config.GeneralSection.Mode)
                    {
                        case ConnectionTypes.ConnectionMode.Bluetooth:
                            SearchBluetoothAdapter(adapter);
                            break;
                        case ConnectionTypes.ConnectionMode.Wifi:
                            ConnectToWifiAdapter();
                            break;
                        case ConnectionTypes.ConnectionMode.Usb:
                            ConnectToUsbDevice();
                            break;
                        case ConnectionTypes.ConnectionMode.BluetoothLowEnergy:
                            StartBleSearch();
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Only Bluetooth and Wi-Fi searches are canceled here. Errors are logged rather than
        /// thrown, so ResumeConnect still connects.
        /// </summary>
        private void CancelSearch()
        {
            try
            {
                switch (AppBootstrap.Config.GeneralSection.Mode)
                {
                    case ConnectionTypes.ConnectionMode.Bluetooth:
                        CancelBluetoothSearch();
                        break;
                    case ConnectionTypes.ConnectionMode.Wifi:
                        CancelWifiSearch();
                        break;
                }
            }
            catch (Exception ex)
            {
                AppBootstrap.Profile.LogException(ex);
            }
        }

        private void CancelWifiSearch()
        {
            // Copied to a local because OnWifiSearchFinished may set the field to null at the same
            // moment.
            CancellationTokenSource source = wifiSearchSource;
            source?.Cancel();
        }

        private void CancelBluetoothSearch()
        {
            // Holding the lock keeps the cancel from racing with the disposal in
            // SearchBluetoothAdapter's finally.
            lock (searchLock)
            {
                if (bluetoothSearcher != null)
                {
                    bluetoothSearcher.Cancel();
                }
            }
        }

        private void ConnectToUsbDevice()
        {
            // The id is the one saved by OnConnectionChangedRememberAdapter. A value of 0 or less
            // means none was saved, and nothing happens. A connect is posted for each attached
            // device whose product id matches.
            int stnUsbProductId = AppBootstrap.Config.GeneralSection.LastUsbProductId;
            if (stnUsbProductId > 0)
            {
                var manager = (UsbManager)Android.App.Application.Context.GetSystemService(global::App.StringTable.eyd());
                foreach (UsbDevice device in manager.DeviceList.Values)
                {
                    if (stnUsbProductId == device.ProductId)
                    {
                        BackgroundRunner.RunOnMainThread(ConnectToUsbAdapter);
                    }
                }
            }
        }

        private void ConnectToWifiAdapter()
        {
            string lastSSID = AppBootstrap.Config.GeneralSection.LastSSID;
            string ssid = LocationCatalog.GetCurrentSsid();
            LocationKind networkProduct = AppBootstrap.Config.GeneralSection.Location;

            // Being on the last connected SSID connects at once. Otherwise only the Wi-Fi product
            // that needs discovery starts a search, and no other product does anything.
            if (!string.IsNullOrEmpty(lastSSID) && ssid == lastSSID)
            {
                BackgroundRunner.RunOnMainThread(ConnectToKnownWifi);
                return;
            }

            // The check outside the lock skips the common case cheaply, and the check inside it
            // ensures only one search starts. The token goes to both the discovery, which has a
            // 10000 timeout, and the task factory, so CancelWifiSearch can stop either.
            if (networkProduct == LocationKind.OBDLinkMXWifi && wifiSearchSource == null)
            {
                CancellationToken token;
                lock (wifiSearchLock)
                {
                    if (wifiSearchSource != null)
                    {
                        return;
                    }

                    wifiSearchSource = new CancellationTokenSource();
                    token = wifiSearchSource.Token;
                }

                Task<AdapterProtocol.DiscoveredAdapter>.Factory.StartNew(
                    () => ConnectionTypes.WifiDiscovery.DiscoverAdapter(10000, token), token)
                    .ContinueWith(OnWifiSearchFinished);
            }
        }

        /// <summary>
        /// Applies the adapter to the configured profile before checking for a paired adapter. The
        /// searcher is created and cleared under the lock, but HasPairedAdapter runs outside it, so
        /// CancelBluetoothSearch can cancel it meanwhile. The finally always disposes the searcher
        /// and clears the field.
        /// </summary>
        private void SearchBluetoothAdapter(BluetoothAdapter adapter)
        {
            ConnectionTypes.ProfileSettings bluetoothSettings = AppBootstrap.Config.GeneralSection.Profile;
            bluetoothSettings.SetAdapter(adapter);

            if (bluetoothSearcher == null && !AppBootstrap.Database.GetConnection().IsConnectingOrConnected())
            {
                try
                {
                    lock (searchLock)
                    {
                        bluetoothSearcher = new BluetoothAutoConnect.BluetoothAdapterSearch();
                    }

                    if (bluetoothSearcher.HasPairedAdapter(bluetoothSettings))
                    {
                        BackgroundRunner.RunOnMainThread(ConnectToFoundBluetooth);
                    }
                }
                finally
                {
                    lock (searchLock)
                    {
                        var searcher = bluetoothSearcher;
                        bluetoothSearcher = null;
                        searcher.Dispose();
                    }
                }
            }
        }

        private void StartBleSearch()
        {
            // Starts a search only when none is running and no connection exists or is in
            // progress. The field is cleared again in ConnectToFoundBleAdapter.
            if (bleSearcher == null && !AppBootstrap.Database.GetConnection().IsConnectingOrConnected())
            {
                bleSearcher = new ConnectionTypes.BleAdapterSearch();
                bleSearcher.StartSearch(OnBleSearchFinished);
            }
        }

        /// <summary>
        /// Returns false only when consent was already given. Otherwise it returns true, so the
        /// current Connect stops. Agreeing in the consent dialog records consent and calls Connect
        /// again. Without a DialogManager that has an Activity, no dialog appears and the connect
        /// simply does not happen.
        /// </summary>
        internal bool RequireRegistration(ListenerState connectOptions)
        {
            if (AppBootstrap.Config.cZA.cZl)
            {
                return false;
            }

            var dialogManager = connectOptions.Source as DialogManager;
            if (dialogManager != null && dialogManager.Activity != null)
            {
                DialogHelper.ShowConfirmDialog(dialogManager.Activity, Strings.OBDLinkRegistrationConsentMobileText, Strings.RegistrationRequiredText,
                    Strings.IAgreeCaption, Strings.IDoNotAgreeCaption,
                    () =>
                    {
                        AppBootstrap.Config.cZA.cZl = true;
                        Connect(connectOptions);
                    }, null);
            }
            return true;
        }

        private void OnNetworkChanged(object sender, EventArgs e)
        {
            try
            {
                // Wi-Fi changes matter only in the foreground and in Wi-Fi mode, where a new
                // network may be the adapter's.
                if (StaticApplication.IsInForeground && AppBootstrap.Config.GeneralSection.Mode == ConnectionTypes.ConnectionMode.Wifi)
                {
                    RescanIfPending();
                }
            }
            catch (Exception x)
            {
                AppBootstrap.Profile.LogException(x);
            }
        }

        private void ConnectToUsbAdapter()
        {
            // Like the other ConnectTo methods below, this starts a fresh connect, with options
            // built on the profile's host, on the main thread it was posted to.
            Connect(new ListenerState(AppBootstrap.Profile.Host));
        }

        private void ConnectToKnownWifi()
        {
            Connect(new ListenerState(AppBootstrap.Profile.Host));
        }

        private void OnWifiSearchFinished(Task<AdapterProtocol.DiscoveredAdapter> task)
        {
            try
            {
                // The source is cleared first, even for a canceled or failed search, so
                // ConnectToWifiAdapter can start a new one.
                lock (wifiSearchLock)
                {
                    wifiSearchSource = null;
                }

                // Result is read only after ruling out cancellation and faults, since reading it
                // on such a task would throw. Any exception is swallowed by the empty catch.
                if (!task.IsCanceled && !task.IsFaulted && task.Result != null)
                {
                    BackgroundRunner.RunOnMainThread(ConnectToFoundWifi);
                }
            }
            catch { }
        }

        private void ConnectToFoundWifi()
        {
            Connect(new ListenerState(AppBootstrap.Profile.Host));
        }

        private void ConnectToFoundBluetooth()
        {
            Connect(new ListenerState(AppBootstrap.Profile.Host));
        }

        private void OnBleSearchFinished()
        {
            // Moves the outcome to the main thread, where the connect must start.
            BackgroundRunner.RunOnMainThread(ConnectToFoundBleAdapter);
        }

        private void ConnectToFoundBleAdapter()
        {
            // Copied to a local so the finally can dispose the same searcher it checked. Clearing
            // the field lets StartBleSearch begin a new search.
            var search = bleSearcher;
            if (search != null)
            {
                try
                {
                    if (search.HasFoundAdapter())
                    {
                        Connect(new ListenerState(AppBootstrap.Profile.Host));
                    }
                }
                finally
                {
                    bleSearcher = null;
                    search.Dispose();
                }
            }
        }
    }
}
