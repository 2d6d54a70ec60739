/*
 * Exposes a Key string read once from the embedded payload holder, alongside a store reference and
 * an initialized flag.
 */
namespace Settings
{
    public static class ConnectionSettings
    {
        public static readonly string Key;
        private static Database.DatabaseStoreBase store;
        private static bool initialized;
        static ConnectionSettings() 
        {
            Key = Resources.Embedded.EncodedPayloadHolder.fhk();
        }
    }
}
