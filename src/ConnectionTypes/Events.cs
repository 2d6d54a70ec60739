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
    public class __ne3b6962d182b62675d56be8a : EventArgs
    {
        private readonly string message;
        private readonly string title;

        public __ne3b6962d182b62675d56be8a(string message, string title)
        {
            this.message = message;
            this.title = title;
        }

        public string __nb6ab33666ebe6081591b2ed2()
        {
            return message;
        }

        public string __n91a81c432157dcfaed041f0e()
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
    public class __na8058c7c1a38c5ccf2dfcf0b
    {
        private readonly string vin;

        public __na8058c7c1a38c5ccf2dfcf0b(string vin)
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
