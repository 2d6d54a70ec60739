/*
 * Keeps device descriptions as one file per serial number in a device folder and forwards them
 * onward. SaveDevice writes a file once. LoadDevices reads every matching file, sends each device,
 * and deletes the files that were sent or could not be used. DeleteDevice removes a single file.
 * LoadDevices and DeviceExistsLocked take the same lock, so a scan never overlaps a locked check.
 * StoredDeviceInfo carries per-device results back to callers, and SessionRecord is the row type
 * for a separate session database.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using SQLite;
using Schema;
using WelmeBex;
using App;
using Dialogs;
using FileUtilities;
using IxtaVelAdapters;
using Registration;

namespace AdapterLicensing
{
    internal static partial class DeviceFileStore
    {
        private static readonly string SessionDatabaseName = (string)StringTable.SessionDatabaseFileName();
        private static readonly string DeviceFolder = (string)StringTable.DeviceFolderName();
        private static readonly string DeviceExtension = (string)StringTable.DeviceFileExtension();
        private static readonly string DevicePattern = (string)StringTable.DeviceFilePattern();
        private static readonly int StoreVersion = 1;
        /// <summary>
        /// Lock shared by LoadDevices and DeviceExistsLocked; SaveDevice and DeleteDevice do not
        /// take it.
        /// </summary>
        private static object SyncRoot = new object();
        private static readonly string KeyMiddle = (string)StringTable.SessionKeyMiddle();
        /// <summary>
        /// Third part of SessionKey; its ToString supplies the text each time the key is built.
        /// </summary>
        private static readonly TextDecoder KeySuffix = new TextDecoder();
        private static readonly string KeyPrefix = (string)StringTable.SessionKeyPrefix();

        /// <summary>
        /// Raised through OnStorageChanged with the DeviceFileStore type as sender, because the
        /// class is static and has no instance.
        /// </summary>
        internal static event EventHandler StorageChanged;

        private static RegistrationRequest CreateRegistrationRequest()
        {
            // Describes the phone running the app with an identifier from DeviceIdentity plus the
            // brand, manufacturer and model from Android's Build class, and wraps that in a new
            // registration request.
            DeviceDescriptor descriptor = new DeviceDescriptor();
            descriptor.SetDeviceId(DeviceIdentity.GetDeviceId());
            descriptor.SetBrand(Android.OS.Build.Brand);
            descriptor.SetManufacturer(Android.OS.Build.Manufacturer);
            descriptor.SetModel(Android.OS.Build.Model);
            RegistrationRequest request = new RegistrationRequest();
            request.SetDevice(descriptor);
            return request;
        }

        private static void Log(string message)
        {
        }

        private static string SessionKey
        {
            get
            {
                // Built anew on each read by joining prefix, middle and suffix in that order, with
                // no separator.
                return Combine(new object[] { KeyPrefix, KeyMiddle, KeySuffix });
            }
        }

        private static string Combine(object[] parts)
        {
            // 36 is only the builder's initial capacity, since longer keys still grow it; a null
            // part throws NullReferenceException.
            StringBuilder builder = new StringBuilder(36);
            foreach (object part in parts)
            {
                builder.Append(part.ToString());
            }
            return builder.ToString();
        }

        /// <summary>
        /// Store the device information in its own file unless it is already stored.
        /// </summary>
        /// <param name="directory">base directory</param>
        /// <param name="device">device to store</param>
        internal static void SaveDevice(string directory, DeviceInformation device)
        {
            // The serial number becomes the file name, so each device maps to one file, and a
            // second save of the same serial leaves the first file untouched.
            string folder = Path.Combine(directory, DeviceFolder);
            DirectoryHelper.EnsureExists(folder);
            string path = Path.Combine(folder, string.Concat(device.GetSerialNumber(), DeviceExtension));
            if (!File.Exists(path))
            {
                // CreateNew throws IOException if the file appears between the existence check and
                // this call, so an existing file is never overwritten.
                using (FileStream stream = new FileStream(path, FileMode.CreateNew))
                {
                    device.Save(stream);
                }
            }
        }

        internal static bool DeviceExists(string directory, string owner)
        {
            string folder = Path.Combine(directory, DeviceFolder);
            // True only when the folder exists and holds at least one file matching the pattern;
            // the files are not opened.
            return Directory.Exists(folder) && Directory.GetFiles(folder, DevicePattern).Length != 0;
        }

        internal static bool DeviceExistsLocked(string directory, string owner)
        {
            // Runs the same check as DeviceExists but first waits for any LoadDevices scan that
            // holds the lock.
            lock (SyncRoot)
            {
                return DeviceExists(directory, owner);
            }
        }

        /// <summary>
        /// Read the stored device files and send each one; sent files are deleted.
        /// </summary>
        /// <param name="directory">base directory</param>
        /// <param name="owner">owner passed on when sending</param>
        /// <returns>the devices found</returns>
        internal static IList<StoredDeviceInfo> LoadDevices(string directory, string owner)
        {
            List<StoredDeviceInfo> devices = new List<StoredDeviceInfo>();
            string folder = Path.Combine(directory, DeviceFolder);
            if (Directory.Exists(folder))
            {
                lock (SyncRoot)
                {
                    // The file list is taken once, so files written after this point are left for
                    // a later call.
                    foreach (string file in Directory.GetFiles(folder, DevicePattern))
                    {
                        DeviceInformation device = null;
                        try
                        {
                            // A file that cannot be read or parsed is deleted and the exception
                            // rethrown; the outer catch then finds device still null and adds
                            // nothing for that file.
                            try
                            {
                                using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read))
                                {
                                    device = DeviceInformation.Load(stream);
                                }
                            }
                            catch
                            {
                                File.Delete(file);
                                throw;
                            }
                            // A device without a serial number is deleted and reported instead of
                            // sent, and is left out of the returned list.
                            if (string.IsNullOrEmpty(device.GetSerialNumber()))
                            {
                                File.Delete(file);
                                ReportInvalidDevice(owner, device);
                            }
                            else
                            {
                                StoredDeviceInfo info = new StoredDeviceInfo
                                {
                                    IsSynced = false,
                                    Description = device.GetDescription(),
                                    SerialNumber = device.GetSerialNumber()
                                };
                                // Only a successful send marks the entry synced and removes the
                                // file; otherwise the file stays for a later call and the entry is
                                // returned with IsSynced false.
                                if (SendDevice(owner, device, false).IsSuccessful)
                                {
                                    info.IsSynced = true;
                                    File.Delete(file);
                                }
                                devices.Add(info);
                            }
                        }
                        catch
                        {
                            // Reached when reporting, sending or deleting fails after the device
                            // was read: the device is still listed as unsynced and this catch
                            // deletes nothing. If the delete after a successful send throws, this
                            // unsynced entry takes the place of the synced one.
                            if (device != null)
                            {
                                devices.Add(new StoredDeviceInfo
                                {
                                    IsSynced = false,
                                    Description = device.GetDescription(),
                                    SerialNumber = device.GetSerialNumber()
                                });
                            }
                        }
                    }
                }
            }
            return devices;
        }

        internal static void DeleteDevice(string directory, DeviceInformation device)
        {
            // Builds the same path as SaveDevice from the serial number; a file that does not
            // exist is ignored.
            string path = Path.Combine(directory, DeviceFolder, string.Concat(device.GetSerialNumber(), DeviceExtension));
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        private static void CreateSessionTables(SQLiteConnection connection)
        {
            connection.CreateTable<SessionRecord>();
        }

        private static SQLiteConnection OpenSessionDatabase(string directory)
        {
            // The session database uses its own file; passing false for storeDateTimeAsTicks makes
            // sqlite-net store DateTime values as text here, unlike the adapter database.
            return new SQLiteConnection(Path.Combine(directory, SessionDatabaseName), false);
        }

        private static void OnStorageChanged(EventArgs e)
        {
            // Copies the delegate to a local first, so a handler removed by another thread between
            // the check and the call cannot lead to a call on null.
            EventHandler handler = StorageChanged;
            if (handler != null)
            {
                handler(typeof(DeviceFileStore), e);
            }
        }

        private static class StorageKeys
        {
            /// <summary>
            /// Read once, when StorageKeys is first touched, like the other string table values in
            /// this file.
            /// </summary>
            internal static readonly string DeviceFolderKey = (string)StringTable.ReadText27322Len40();
            internal static readonly string DeviceExtensionKey = (string)StringTable.ReadText26148Len62();
            internal static readonly string DeviceFilePatternKey = (string)StringTable.ReadText24810Len56();
            internal static readonly string DeviceKey = (string)StringTable.ReadText22928Len54();
        }

        private class TextDecoder
        {
            /// <summary>
            /// ToString returns the UTF-8 decoding of Length bytes taken from the array starting at
            /// Offset; Offset plus Length must stay within the array, or GetString throws.
            /// </summary>
            private static readonly int Offset = 2;
            private static readonly int Length = 12;
            private readonly byte[] data = Encoding.UTF8.GetBytes("--KEY_PART_HERE--");

            public override string ToString()
            {
                return Encoding.UTF8.GetString(data, Offset, Length);
            }
        }
    }

    /// <summary>
    /// Result entry returned by LoadDevices, giving a stored device's description and serial number
    /// and whether it was sent and its file removed.
    /// </summary>
    internal class StoredDeviceInfo
    {
        private bool isSynced;
        private string description;
        private string serialNumber;

        internal bool IsSynced
        {
            get
            {
                return isSynced;
            }

            set
            {
                isSynced = value;
            }
        }

        internal string Description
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

        internal string SerialNumber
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
    }

    /// <summary>
    /// Row type for the session table that CreateSessionTables creates; column names come from
    /// ColumnNames constants, and each member carries linker preservation.
    /// </summary>
    [TableMapping(ColumnNames.ColumnName.Column08)]
    public class SessionRecord
    {
        private int id;
        private DateTime timestamp;
        private int attemptCount;
        private bool isSuccessful;
        private int durationMs;
        private string adapterName;
        private string errorMessage;

        /// <summary>
        /// Auto-incremented primary key.
        /// </summary>
        [AutoIncrement()]
        [PrimaryKey()]
        [ColumnMapping(ColumnNames.ColumnName.Column01)]
        [Preserve(Conditional = true)]
        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        [Preserve(Conditional = true)]
        [ColumnMapping(ColumnNames.ColumnName.Column09)]
        public DateTime Timestamp
        {
            get
            {
                return timestamp;
            }

            set
            {
                timestamp = value;
            }
        }

        [ColumnMapping(ColumnNames.ColumnName.Column10)]
        [Preserve(Conditional = true)]
        public int AttemptCount
        {
            get
            {
                return attemptCount;
            }

            set
            {
                attemptCount = value;
            }
        }

        [Preserve(Conditional = true)]
        [ColumnMapping(ColumnNames.ColumnName.Column11)]
        public bool IsSuccessful
        {
            get
            {
                return isSuccessful;
            }

            set
            {
                isSuccessful = value;
            }
        }

        [ColumnMapping(ColumnNames.ColumnName.Column12)]
        [Preserve(Conditional = true)]
        public int DurationMs
        {
            get
            {
                return durationMs;
            }

            set
            {
                durationMs = value;
            }
        }

        /// <summary>
        /// AdapterName maps to the same column constant as AdapterRecord.SerialNumber, and
        /// ErrorMessage to the same constant as AdapterRecord.DisplayName.
        /// </summary>
        [ColumnMapping(ColumnNames.ColumnName.Column05)]
        [Preserve(Conditional = true)]
        public string AdapterName
        {
            get
            {
                return adapterName;
            }

            set
            {
                adapterName = value;
            }
        }

        [Preserve(Conditional = true)]
        [ColumnMapping(ColumnNames.ColumnName.Column13)]
        public string ErrorMessage
        {
            get
            {
                return errorMessage;
            }

            set
            {
                errorMessage = value;
            }
        }
    }
}
