namespace Bluetooth.Pairing
{
    public partial class ResourceScope
    {
        /// <summary>Closes the connection the scope holds, once.</summary>
        public void Release()
        {
            Connection?.Dispose();
            Connection = null;
        }
    }
}

namespace Core
{
    /// <summary>A connection a scope holds until it is released.</summary>
    public class ConnectionHandle : System.IDisposable
    {
        private readonly System.IDisposable connection;

        public ConnectionHandle(System.IDisposable connection)
        {
            this.connection = connection;
        }

        public void Dispose() => connection?.Dispose();
    }
}
