namespace __nc555eab45d08845ae9f10d45
{
    /// <summary>What the cloud synchronisation records of a vehicle.</summary>
    internal static class SyncClient
    {
        /// <summary>The title a vehicle is recorded under: its identification number.</summary>
        internal static string __nccdded84f13f72039b03c861(string vin) => vin;
    }
}
