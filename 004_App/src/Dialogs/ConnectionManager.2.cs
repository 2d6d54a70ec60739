namespace Dialogs
{
    internal partial class ConnectionManager
    {
        /// <summary>
        /// The Bluetooth search auto-connect runs, while it runs.
        /// </summary>
        private __n9385514d971afeefb74d9e1a.__n4bf5122f344554c53bde2ebb ase;

        /// <summary>
        /// The Bluetooth LE search auto-connect runs, while it runs.
        /// </summary>
        private ConnectionTypes.__n084fed08b978af4d7d196a74 asf;
    }
}
