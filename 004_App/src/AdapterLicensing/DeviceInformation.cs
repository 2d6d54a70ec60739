using Reports;

namespace AdapterLicensing
{
    /// <summary>
    /// What the connected adapter told about itself: its kind, serial number and address.
    /// </summary>
    internal class DeviceInformation
    {
        private readonly HardwareKind kind;
        private readonly string name;
        private readonly string serialNumber;
        private readonly string address;

        internal DeviceInformation(HardwareKind kind, string name, string serialNumber, string address)
        {
            this.kind = kind;
            this.name = name;
            this.serialNumber = serialNumber;
            this.address = address;
        }

        internal string GetSerialNumber()
        {
            return serialNumber;
        }

        /// <summary>
        /// True for the maker's own hardware, which answers the extended identification
        /// commands; false for a generic interpreter.
        /// </summary>
        internal bool __n4db658b46c639b1b2d6aa675()
        {
            return kind != HardwareKind.Generic;
        }

        /// <summary>The kind's display name.</summary>
        internal string __n83f61c3e40851dbbc68f83be()
        {
            return name;
        }

        internal string __na81a694967021cea2c6cbfda()
        {
            return address;
        }
    }
}
