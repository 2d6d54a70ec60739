using System;

namespace ConnectionTypes
{
    /// <summary>
    /// Raised when the link to the vehicle comes up or goes down.
    /// </summary>
    public class ConnectionChangedEventArgs : EventArgs
    {
        private readonly bool connected;

        public ConnectionChangedEventArgs(bool connected)
        {
            this.connected = connected;
        }

        public bool IsConnected()
        {
            return connected;
        }

        public bool Connected => connected;
    }

    /// <summary>
    /// An error the connection reports on its own, such as a lost link: a message and a title.
    /// </summary>
    public class ConnectionErrorEventArgs : EventArgs
    {
        private readonly string message;
        private readonly string title;

        public ConnectionErrorEventArgs(string message, string title)
        {
            this.message = message;
            this.title = title;
        }

        public string GetMessage()
        {
            return message;
        }

        public string GetTitle()
        {
            return title;
        }
    }

    /// <summary>
    /// The outcome of one stage of a connection (the adapter, then the vehicle): successful
    /// unless an exception stopped it.
    /// </summary>
    public class ConnectionTestResult
    {
        private Exception error;

        public void SetError(Exception error)
        {
            this.error = error;
        }

        public bool IsSuccessful()
        {
            return error == null;
        }
    }

    /// <summary>
    /// What the connected vehicle told about itself.
    /// </summary>
    public class ConnectedVehicleInfo
    {
        private readonly string vin;

        public ConnectedVehicleInfo(string vin)
        {
            this.vin = vin;
        }

        /// <summary>The vehicle identification number; null when the vehicle did not give it.</summary>
        public string GetVin()
        {
            return vin;
        }
    }
}

namespace ConnectionTypes
{
    /// <summary>Raised when location updates start or stop.</summary>
    public class LocationConnectionEventArgs : EventArgs
    {
        public LocationConnectionEventArgs(bool connected)
        {
            Connected = connected;
        }

        public bool Connected { get; }
    }

    /// <summary>The phone's location as a connection: up while location updates run.</summary>
    internal class GpsConnection
    {
        internal event EventHandler ConnectionChanged;

        internal event EventHandler<LocationConnectionEventArgs> LocationConnectionChanged;

        internal void Raise(bool connected)
        {
            ConnectionChanged?.Invoke(this, EventArgs.Empty);
            LocationConnectionChanged?.Invoke(this, new LocationConnectionEventArgs(connected));
        }
    }
}

namespace Dialogs
{
    /// <summary>Told of each location read.</summary>
    internal interface IOnLocationChangedListener
    {
        void OnLocationChanged(Location2.LocationReading location);
    }
}
