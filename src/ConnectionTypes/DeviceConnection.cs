using System;
using AdapterLicensing;
using AdapterProtocol;
using Core;
using Reporting;
using Reports;
using WelmeBex.Resources.General;

namespace ConnectionTypes
{
    /// <summary>
    /// The app's link to the vehicle: connects through an <see cref="AdapterSession"/> (adapter
    /// first, then the vehicle), keeps the state and what the adapter told about itself, and
    /// raises the connection's events.
    /// </summary>
    internal class DeviceConnection
    {
        private readonly object gate = new object();
        private readonly StatusNotifier notifier;
        private ConnectionMode mode;
        private ConnectionState state;
        private AdapterSession session;
        private AdapterSession opening;
        private DeviceInformation adapter = new DeviceInformation(HardwareKind.Generic, string.Empty, null, string.Empty);
        private ConnectedVehicleInfo vehicle = new ConnectedVehicleInfo(null);
        private EventHandler<ConnectionChangedEventArgs> connectionChanged;
        private EventHandler deviceInfoChanged;
        private EventHandler<ConnectionErrorEventArgs> errorOccurred;
        private __nafd335e41d3bbca938bfd9e1.EnhancedNetwork enhancedNetwork;
        private int sessionId;

        internal DeviceConnection(StatusNotifier notifier)
        {
            this.notifier = notifier;
        }

        /// <summary>The open session, or null while not connected.</summary>
        internal AdapterSession Session
        {
            get { return session; }
        }

        /// <summary>What the vehicle of the last connection told about itself.</summary>
        internal ConnectedVehicleInfo Vehicle
        {
            get { return vehicle; }
        }

        /// <summary>What the adapter of the last connection told about itself.</summary>
        internal DeviceInformation Adapter
        {
            get { return adapter; }
        }

        /// <summary>The settings the connected adapter keeps; without a connection they cannot be read.</summary>
        internal IxtaVelSettings GetIxtaVelSettings() => new IxtaVelSettings(session);

        /// <summary>True when the connected adapter has a Bluetooth module: it answers for its Bluetooth name.</summary>
        internal bool SupportsBluetooth()
        {
            AdapterSession open = session;
            return open != null && open.ReadSetting("STBTNAME") != "?";
        }

        internal void SetConnectionMode(ConnectionMode mode)
        {
            this.mode = mode;
        }

        internal ConnectionMode GetConnectionMode()
        {
            return mode;
        }

        /// <summary>
        /// Connects with the given protocol (with automaticSearch, falling back to the adapter's
        /// search). Every failure is thrown; on success ConnectionChanged and DeviceInfoChanged
        /// are raised.
        /// </summary>
        internal void ConnectWithProtocol(ConnectionSettings settings, ObdProtocol protocol, bool automaticSearch, StatusLogHandler log,
            __nafd335e41d3bbca938bfd9e1.EnhancedNetwork enhancedNetwork, bool paused, string profile)
        {
            this.enhancedNetwork = enhancedNetwork;
            Connect(settings, protocol, automaticSearch, log, null, null);
        }

        /// <summary>The connection as its diagnostic session.</summary>
        internal DeviceConnection AsDiagnosticSession() => this;

        /// <summary>The enhanced network connected to, or null for the standard one.</summary>
        internal __nafd335e41d3bbca938bfd9e1.EnhancedNetwork GetEnhancedNetwork() => enhancedNetwork;

        private bool reconnect;

        /// <summary>Connects again as the last connection was made.</summary>
        private Action again;

        /// <summary>Whether a lost connection is made again.</summary>
        internal void SetAutoReconnect(bool value) => reconnect = value;

        /// <summary>Whether the features that need the vehicle to stand still may run while it moves.</summary>
        internal bool CanUseFeaturesWhileMoving() => false;

        /// <summary>Whether the vehicle is reached through an enhanced network, whose parameters want a scan.</summary>
        internal bool __n9beffef1cd88518b194d3dd0() => enhancedNetwork != null;

        /// <summary>
        /// Connects with the adapter's own protocol search and reports each stage through its
        /// callback; only a cancel is thrown.
        /// </summary>
        internal void TestConnection(ConnectionSettings settings, StatusLogHandler log, Action<ConnectionTestResult> onInterfaceResult, Action<ConnectionTestResult> onVehicleResult)
        {
            try
            {
                Connect(settings, ObdProtocol.Auto, false, log, onInterfaceResult, onVehicleResult);
            }
            catch (Exception e) when (!(e is ConnectingCanceledException))
            {
            }
        }

        /// <summary>Closes the link.</summary>
        internal void Disconnect()
        {
            AdapterSession open;
            lock (gate)
            {
                open = session;
                session = null;
                state = ConnectionState.Disconnected;
            }
            if (open != null)
            {
                open.Dispose();
                connectionChanged?.Invoke(this, new ConnectionChangedEventArgs(false));
            }
        }

        /// <summary>Stops a connection under way.</summary>
        internal void CancelConnecting()
        {
            opening?.Cancel();
        }

        /// <summary>Stops a connection under way and closes the link.</summary>
        internal void TearDownOBDDataCollectionDevice()
        {
            CancelConnecting();
            Disconnect();
        }

        /// <summary>True while linked to the vehicle.</summary>
        internal bool __n5925620626ac26f181b2470f()
        {
            return state == ConnectionState.Connected;
        }

        internal ConnectionState GetState() => __nc25de0bd1e0bb96a2f10ad53();

        internal ConnectionState __nc25de0bd1e0bb96a2f10ad53()
        {
            return state;
        }

        /// <summary>True while connecting or connected.</summary>
        internal bool IsConnectingOrConnected()
        {
            return state != ConnectionState.Disconnected;
        }

        /// <summary>True while the vehicle's motion is watched, that is while connected.</summary>
        internal bool IsMotionMonitored()
        {
            return IsConnected();
        }

        /// <summary>Whether the vehicle moves, from the speed last read.</summary>
        internal MotionState GetMotionState()
        {
            double? speed = session?.Speed;
            return speed == null ? MotionState.Unknown : speed > 0 ? MotionState.Moving : MotionState.Stopped;
        }

        /// <summary>The protocol of the vehicle link; Auto while not connected.</summary>
        internal ObdProtocol GetProtocol()
        {
            AdapterSession open = session;
            return open == null ? ObdProtocol.Auto : open.Protocol;
        }

        internal void __ndf806bab47fc9862732070c5(EventHandler<ConnectionChangedEventArgs> handler)
        {
            connectionChanged += handler;
        }

        internal event EventHandler<ConnectionChangedEventArgs> ConnectionChanged
        {
            add { connectionChanged += value; }
            remove { connectionChanged -= value; }
        }

        internal bool IsConnected() => __n5925620626ac26f181b2470f();

        internal bool HasConnection() => IsConnected();

        /// <summary>Numbers the connections made, so data of an earlier one is told apart.</summary>
        internal int GetSessionId() => sessionId;

        /// <summary>Whether an enhanced network is in use.</summary>
        internal bool IsEnabled() => __n9beffef1cd88518b194d3dd0();

        internal void AddConnectionChangedHandler(EventHandler<ConnectionChangedEventArgs> handler) => connectionChanged += handler;

        internal void RemoveConnectionChangedHandler(EventHandler<ConnectionChangedEventArgs> handler) => connectionChanged -= handler;

        /// <summary>Whether the adapter is a J8150 one; this connection knows none.</summary>
        internal bool IsJ8150() => false;

        /// <summary>Whether reading needs the driver's consent: unless the vehicle is known to stand still.</summary>
        internal bool RequiresWarning() => GetMotionState() != MotionState.Stopped;

        internal void AddDeviceInfoChangedHandler(EventHandler handler)
        {
            deviceInfoChanged += handler;
        }

        internal void AddErrorHandler(EventHandler<ConnectionErrorEventArgs> handler)
        {
            errorOccurred += handler;
        }

        private void Connect(ConnectionSettings settings, ObdProtocol protocol, bool automaticSearch, StatusLogHandler log,
            Action<ConnectionTestResult> onInterfaceResult, Action<ConnectionTestResult> onVehicleResult)
        {
            var attempt = new AdapterSession(notifier, log, Dialogs.AppBootstrap.Logger?.CommandSettings);
            lock (gate)
            {
                if (state != ConnectionState.Disconnected)
                {
                    return;
                }
                state = ConnectionState.Connecting;
                opening = attempt;
            }
            Action<ConnectionTestResult> stage = onInterfaceResult;
            try
            {
                attempt.Configure(mode, settings);
                attempt.Open(protocol, automaticSearch);
                HardwareKind kind = attempt.GetDeviceType();
                if (kind == HardwareKind.Generic)
                {
                    throw new UnsupportedAdapterException(Strings.UnsupportedScantoolDetectedText);
                }
                adapter = new DeviceInformation(kind, AdapterSession.Description(kind) + attempt.GetFirmwareSuffix(), attempt.GetSerialNumber(), attempt.Connection.DeviceAddress);
                Report(stage, null);
                stage = onVehicleResult;
                attempt.ConnectVehicle();
                vehicle = new ConnectedVehicleInfo(ReadVin(attempt));
                attempt.Lost += OnLost;
                lock (gate)
                {
                    session = attempt;
                    opening = null;
                    state = ConnectionState.Connected;
                    sessionId++;
                    again = () => Connect(settings, protocol, automaticSearch, log, null, null);
                }
            }
            catch (Exception e)
            {
                attempt.Dispose();
                lock (gate)
                {
                    opening = null;
                    state = ConnectionState.Disconnected;
                }
                Report(stage, e);
                throw;
            }
            Report(stage, null);
            connectionChanged?.Invoke(this, new ConnectionChangedEventArgs(true));
            deviceInfoChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The vehicle's identification number, or null when the vehicle does not give it.
        /// </summary>
        private static string ReadVin(AdapterSession attempt)
        {
            try
            {
                return attempt.ReadVin();
            }
            catch (BaseDeviceException e) when (!(e is ConnectingCanceledException || e is ConnectionErrorException))
            {
                return null;
            }
        }

        private static void Report(Action<ConnectionTestResult> stage, Exception error)
        {
            if (stage != null)
            {
                var result = new ConnectionTestResult();
                result.SetError(error);
                stage(result);
            }
        }

        /// <summary>
        /// The transport closed by itself: the link is down. While lost connections are made
        /// again, it is connected as before; else, or when that fails, the error is reported.
        /// </summary>
        private void OnLost(object sender, EventArgs e)
        {
            lock (gate)
            {
                if (session != sender)
                {
                    return;
                }
            }
            Disconnect();
            if (reconnect)
            {
                try
                {
                    again();
                    return;
                }
                catch (Exception)
                {
                }
            }
            errorOccurred?.Invoke(this, new ConnectionErrorEventArgs(Strings.CommunicationErrorText, Strings.ConnectionFailureText));
        }
    }
}
