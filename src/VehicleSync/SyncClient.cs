namespace VehicleSync
{
    /// <summary>What the cloud synchronisation records of a vehicle.</summary>
    internal static class SyncClient
    {
        /// <summary>The title a vehicle is recorded under: its identification number.</summary>
        internal static string GetVehicleTitle(string vin) => vin;
    }
}
