using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SQLite;
using Dialogs;
using Registration;

namespace AdapterLicensing
{
    internal static partial class DeviceFileStore
    {
        /// <summary>
        /// The adapters registered with the server: the successful sessions of the folder's session
        /// database. A session keeps the serial number in AdapterName and the description in
        /// ErrorMessage.
        /// </summary>
        internal static IList<SessionRecord> NJ(string directory)
        {
            using (SQLiteConnection db = OpenSessionDatabase(directory))
            {
                CreateSessionTables(db);
                return db.Table<SessionRecord>().Where(x => x.IsSuccessful).ToList();
            }
        }

        /// <summary>True if the adapter with the serial number is registered with the server.</summary>
        internal static bool Nj(string directory, string serialNumber)
        {
            return NJ(directory).Any(x => x.AdapterName == serialNumber);
        }

        /// <summary>
        /// Registers the adapter with the server unless its session already succeeded, and returns
        /// its session. Every try counts in AttemptCount; a failed try while the adapter is
        /// connected also counts in DurationMs, which makes registration required from 3 on.
        /// </summary>
        /// <param name="directory">folder of the session database</param>
        /// <param name="device">the adapter</param>
        /// <param name="connected">whether the adapter is connected now</param>
        internal static SessionRecord Ng(string directory, DeviceInformation device, bool connected) => SendDevice(directory, device, connected);

        internal static SessionRecord SendDevice(string directory, DeviceInformation device, bool connected)
        {
            string serialNumber = device.GetSerialNumber();
            using (SQLiteConnection db = OpenSessionDatabase(directory))
            {
                CreateSessionTables(db);
                SessionRecord session = db.Table<SessionRecord>().Where(x => x.AdapterName == serialNumber).FirstOrDefault()
                    ?? new SessionRecord { AdapterName = serialNumber, ErrorMessage = device.GetDescription() };
                if (session.IsSuccessful)
                {
                    return session;
                }

                RegistrationRequest request = CreateRegistrationRequest();
                request.SetSerialNumber(serialNumber);
                request.SetDescription(device.GetDescription());
                session.Timestamp = DateTime.Now;
                session.AttemptCount++;
                try
                {
                    session.IsSuccessful = new RegistrationClient(directory).Register(request);
                }
                catch (Exception e)
                {
                    Log(e.Message);
                }

                if (!session.IsSuccessful && connected)
                {
                    session.DurationMs++;
                }

                if (session.Id == 0)
                {
                    db.Insert(session);
                }
                else
                {
                    db.Update(session);
                }

                if (session.IsSuccessful)
                {
                    OnStorageChanged(EventArgs.Empty);
                }

                return session;
            }
        }

        private static void ReportInvalidDevice(string owner, DeviceInformation device)
        {
            Log(device.GetDescription());
        }
    }
}

namespace FileUtilities
{
    internal static class DirectoryHelper
    {
        internal static void EnsureExists(string folder)
        {
            Directory.CreateDirectory(folder);
        }
    }

    /// <summary>
    /// The id of this installation of the app: made once, kept in the app's data folder.
    /// </summary>
    internal static class DeviceIdentity
    {
        private const string FileName = "installation.id";

        internal static string GetDeviceId()
        {
            string file = Path.Combine(AppBootstrap.DataFolder, FileName);
            if (!File.Exists(file))
            {
                File.WriteAllText(file, Guid.NewGuid().ToString("N"));
            }
            return File.ReadAllText(file);
        }
    }
}
