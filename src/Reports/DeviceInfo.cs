using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using App;
using Core;

namespace Reports
{
    /// <summary>
    /// Describes a device.
    /// </summary>
    /// <remarks>
    /// The <see cref="DeviceInfo"/> may be saved to and loaded from XML.
    /// </remarks>
    [RootName(LabelTable.LabelKey.Code)]
    [Android.Runtime.Preserve(AllMembers = true)]
    public class DeviceInfo
    {
        /// <summary>
        /// Instantiates an object, setting its properties to <see langword="null"/> or <see langword="false"/>.
        /// </summary>
        public DeviceInfo()
        {
        }

        /// <summary>
        /// Instantiates an object, initializing its properties.
        /// </summary>
        /// <param name="manufacturer">The manufacturer.</param>
        /// <param name="model">The model.</param>
        /// <param name="serialNumber">The serial number.</param>
        /// <param name="description">The description.</param>
        /// <param name="location">The location.</param>
        /// <param name="owner">The owner.</param>
        /// <param name="notes">Notes.</param>
        /// <param name="isValid">Whether the information is valid.</param>
        /// <param name="signature">The kind of hardware.</param>
        public DeviceInfo(string manufacturer, string model, string serialNumber, string description, string location, string owner, string notes, bool isValid, HardwareKind signature)
        {
            Manufacturer = manufacturer;
            Model = model;
            SerialNumber = serialNumber;
            Description = description;
            Location = location;
            Owner = owner;
            Notes = notes;
            IsValid = isValid;
            Signature = signature;
        }

        private string manufacturer;

        /// <summary>
        /// The manufacturer.
        /// </summary>
        [ElementName(LabelTable.LabelKey.Title)]
        public string Manufacturer
        {
            get
            {
                return manufacturer;
            }
            set
            {
                manufacturer = value;
            }
        }

        private string model;

        /// <summary>
        /// The model.
        /// </summary>
        [ElementName(LabelTable.LabelKey.Date)]
        public string Model
        {
            get
            {
                return model;
            }
            set
            {
                model = value;
            }
        }

        private string serialNumber;

        /// <summary>
        /// The serial number.
        /// </summary>
        [ElementName(LabelTable.LabelKey.Author)]
        public string SerialNumber
        {
            get
            {
                return serialNumber;
            }
            set
            {
                serialNumber = value;
            }
        }

        private string description;

        /// <summary>
        /// The description, which holds the name and the version.
        /// </summary>
        [ElementName(LabelTable.LabelKey.Version)]
        public string Description
        {
            get 
            {
                return description;
            }
            set
            {
                description = value;
            }
        }

        private string location;

        /// <summary>
        /// The location.
        /// </summary>
        [ElementName(LabelTable.LabelKey.Summary)]
        public string Location
        {
            get
            {
                return location;
            }
            set
            {
                location = value;
            }
        }

        private string owner;

        /// <summary>
        /// The owner.
        /// </summary>
        [ElementName(LabelTable.LabelKey.Notes)]
        public string Owner
        {
            get
            {
                return owner;
            }
            set
            {
                owner = value;
            }
        }

        private string notes;

        /// <summary>
        /// Notes.
        /// </summary>
        [ElementName(LabelTable.LabelKey.Status)]
        public string Notes
        {
            get
            {
                return notes;
            }
            set
            {
                notes = value;
            }
        }

        private bool isValid;

        /// <summary>
        /// Whether the information is valid.
        /// </summary>
        [ElementName(LabelTable.LabelKey.Flag)]
        public bool IsValid
        {
            get
            {
                return isValid;
            }
            set
            {
                isValid = value;
            }
        }

        private HardwareKind signature;

        /// <summary>
        /// The kind of hardware.
        /// </summary>
        [ElementName(LabelTable.LabelKey.Extra)]
        public HardwareKind Signature
        {
            get
            {
                return signature;
            }
            set
            {
                signature = value;
            }
        }

        /// <summary>
        /// Gets the name held at the start of <see cref="Description"/>.
        /// </summary>
        /// <returns>
        /// The name.
        /// </returns>
        /// <exception cref="InvalidOperationException">The information is not valid.</exception>
        /// <exception cref="Exception">The name could not be determined.</exception>
        public string ParsePrimaryValue()
        {
            // Both parse methods refuse to run unless IsValid is set. A null Description would
            // still throw from Trim.
            if (!IsValid)
            {
                throw new InvalidOperationException(StringTable.Error_Adapter_NoAdapter());
            }
            // The description is split on single spaces after trimming, so the first token must
            // carry the name. Split never returns an empty array, so the length check cannot fail
            // here.
            string[] array = Description.Trim().Split(' ');
            // The first token must start with "ELM", compared case-insensitively. The name is
            // whatever follows those three characters, for example "ELM327" gives "327".
            if (array.Length == 0 || !array[0].StartsWith("ELM", StringComparison.InvariantCultureIgnoreCase))
            {
                throw new Exception(StringTable.Error_Adapter_CouldNotDetermineName());
            }
            return array[0].Substring(3).Trim();
        }

        /// <summary>
        /// Gets the version number held in <see cref="Description"/>.
        /// </summary>
        /// <returns>
        /// The version number.
        /// </returns>
        /// <exception cref="InvalidOperationException">The information is not valid.</exception>
        /// <exception cref="Exception">The version number could not be determined.</exception>
        public Version ParseVersion()
        {
            if (!IsValid)
            {
                throw new System.InvalidOperationException(StringTable.Error_Adapter_DoesNotHaveUsableVersionNumber());
            }
            // The version is read only from the second space-separated token. Repeated spaces
            // produce empty tokens, which would shift it out of place.
            string[] array = Description.Trim().Split(' ');
            if (array.Length < 2 || !array[1].StartsWith(StringTable.VersionPrefix(), StringComparison.OrdinalIgnoreCase))
            {
                throw new System.Exception(StringTable.Error_Adapter_CouldNotDetermineVersionNumber());
            }
            // The first character, the prefix, is dropped before parsing. This assumes the prefix
            // is exactly one character long. Version.Parse throws if the rest is not a valid
            // version.
            return Version.Parse(array[1].Substring(1).Trim());
        }

        /// <summary>
        /// Saves the object to a stream as XML.
        /// </summary>
        /// <param name="stream">The stream.</param>
        public void Save(Stream stream)
        {
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(DeviceInfo));
            System.Xml.Serialization.XmlSerializerNamespaces ns = new System.Xml.Serialization.XmlSerializerNamespaces();
            // Registering the empty prefix with the empty namespace stops the serializer from
            // writing the default xsi and xsd namespace declarations on the root.
            ns.Add(string.Empty, string.Empty);
            // The writer is flushed but not disposed, so the caller's stream stays open and
            // remains owned by the caller.
            StreamWriter writer = new StreamWriter(stream, Encoding.UTF8);
            serializer.Serialize(writer, this, ns);
            writer.Flush();
        }

        /// <summary>
        /// Deserializes XML representing a <see cref="DeviceInfo"/> object.
        /// </summary>
        /// <param name="stream">The stream containing such XML.</param>
        /// <returns>
        /// The object or <see langword="null"/>.
        /// </returns>
        public static DeviceInfo Load(Stream stream)
        {
            // DTDs are ignored and no resolver is set, so external entities or documents are never
            // fetched while loading.
            XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
            using (XmlReader reader = XmlReader.Create(stream, settings))
            {
                // Any XML error makes Deserialize throw. The as-cast yields null only when the
                // result is not a DeviceInfo.
                return new XmlSerializer(typeof(DeviceInfo)).Deserialize(reader) as DeviceInfo;
            }
        }
    }
}
