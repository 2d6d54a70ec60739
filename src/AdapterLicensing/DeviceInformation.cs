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

        /// <summary>How the adapter is described to the registration server: its name and serial number.</summary>
        internal string GetDescription()
        {
            return name + " " + serialNumber;
        }

        /// <summary>The model code of the adapter's kind, in hex.</summary>
        internal string GetModelCode()
        {
            return ((int)kind).ToString("X4");
        }

        /// <summary>The firmware version the adapter's name gives ("… v4.3.0"); 0.0 when it gives none.</summary>
        internal System.Version GetFirmwareVersion()
        {
            int v = name == null ? -1 : name.LastIndexOf(" v", System.StringComparison.OrdinalIgnoreCase);
            return v >= 0 && System.Version.TryParse(name.Substring(v + 2), out System.Version version) ? version : new System.Version(0, 0);
        }

        /// <summary>The maker of the adapter's kind.</summary>
        internal string GetManufacturer()
        {
            return WelmeBex.Resources.ResourceUtilities.GetDescription(kind);
        }

        /// <summary>Writes the adapter's identification, a line each: kind, name, serial number, address.</summary>
        internal void Save(System.IO.Stream stream)
        {
            using (var writer = new System.IO.StreamWriter(stream, System.Text.Encoding.UTF8, 1024, true))
            {
                writer.WriteLine(kind);
                writer.WriteLine(name);
                writer.WriteLine(serialNumber);
                writer.WriteLine(address);
            }
        }

        /// <summary>Reads an identification written by Save.</summary>
        internal static DeviceInformation Load(System.IO.Stream stream)
        {
            using (var reader = new System.IO.StreamReader(stream, System.Text.Encoding.UTF8, false, 1024, true))
            {
                var kind = (HardwareKind)System.Enum.Parse(typeof(HardwareKind), reader.ReadLine());
                return new DeviceInformation(kind, reader.ReadLine(), reader.ReadLine(), reader.ReadLine());
            }
        }
    }
}
