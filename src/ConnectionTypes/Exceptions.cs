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

        public string __n7e9addfc89f89c9f822a22ba()
        {
            return serialNumber;
        }
    }

    /// <summary>
    /// The adapter is not one the app works with.
    /// </summary>
    public class __nb6ab33666ebe6081591b2ed2 : Core.BaseDeviceException
    {
        public __nb6ab33666ebe6081591b2ed2(string message) : base(message)
        {
        }
    }
}
