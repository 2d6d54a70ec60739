namespace ConnectionTypes
{
    /// <summary>
    /// The adapter's firmware stopped the connection; carries the adapter's serial number.
    /// </summary>
    public class AdapterFirmwareException : Core.ErrorCodedDeviceException
    {
        private readonly string serialNumber;

        public AdapterFirmwareException(string message, string address, string serialNumber) : base(message, address)
        {
            this.serialNumber = serialNumber;
        }

        public string GetSerialNumber()
        {
            return serialNumber;
        }
    }

    /// <summary>
    /// The adapter is not one the app works with.
    /// </summary>
    public class UnsupportedAdapterException : Core.BaseDeviceException
    {
        public UnsupportedAdapterException(string message) : base(message)
        {
        }
    }
}
