namespace Dialogs
{
    internal partial class ConnectionManager
    {
        /// <summary>
        /// The Bluetooth search auto-connect runs, while it runs.
        /// </summary>
        private BluetoothAutoConnect.BluetoothAdapterSearch bluetoothSearcher;

        /// <summary>
        /// The Bluetooth LE search auto-connect runs, while it runs.
        /// </summary>
        private ConnectionTypes.BleAdapterSearch bleSearcher;

        /// <summary>Connects with the listener: the dialog hosts call it so.</summary>
        internal void KD(ListenerState connectOptions) => Connect(connectOptions);

        /// <summary>The settings the app connects with in the mode.</summary>
        internal Core.ConnectionSettings GetEndpoint(ConnectionTypes.ConnectionMode mode) => CreateConnectionSettings(mode);

        /// <summary>Drops the connection, pausing the readings meanwhile.</summary>
        internal System.Threading.Tasks.Task DisconnectAsync() => StartBackgroundWork();

        /// <summary>Stops connecting and drops the connection, for a fresh start.</summary>
        internal void Reset()
        {
            AppBootstrap.Database.GetConnection().Disconnect();
        }
    }
}
