using System;
using System.Linq;
using Newtonsoft.Json;
using SQLite;
using DataStorage;
using Dialogs;
using Schema;

namespace AdapterLicensing
{
    partial class DeviceDatabase2
    {
        internal AdapterRecord oC(string serialNumber) => FindAdapter(serialNumber);

        internal UserRecord oE(AdapterRecord adapter) => GetUser(adapter);

        internal AdapterRecord FindAdapter(string serialNumber)
        {
            ValidateConnection();
            return mSqlConnection.Table<AdapterRecord>().Where(x => x.SerialNumber == serialNumber).FirstOrDefault();
        }

        /// <summary>
        /// The adapter to offer for registration: the latest one not registered yet, or null.
        /// </summary>
        internal AdapterRecord GetRegistrationAdapter()
        {
            ValidateConnection();
            return mSqlConnection.Table<AdapterRecord>().Where(x => !x.IsDefault).OrderByDescending(x => x.Id).FirstOrDefault();
        }

        /// <summary>
        /// The user last registered with the adapter (a user row keeps its adapter's id in Score),
        /// or null.
        /// </summary>
        internal UserRecord GetUser(AdapterRecord adapter)
        {
            ValidateConnection();
            return mSqlConnection.Table<UserRecord>().Where(x => x.Score == adapter.Id).OrderByDescending(x => x.Id).FirstOrDefault();
        }

        internal AuditRecord GetAudit(AdapterRecord adapter)
        {
            ValidateConnection();
            return mSqlConnection.Table<AuditRecord>().Where(x => x.Priority == adapter.Id).FirstOrDefault();
        }
    }

    /// <summary>
    /// The vehicle an adapter was first seen on, kept for its registration: the row's Priority
    /// holds the adapter row's id, Title the squished VIN, Description the protocol, Revision the
    /// model year, Category the make, Owner the model and Location the supported PIDs.
    /// </summary>
    [TableMapping(ColumnNames.ColumnName.Column22)]
    internal class AuditRecord : TableCommon
    {
        [PrimaryKey, AutoIncrement, ColumnMapping(ColumnNames.ColumnName.Column01), Preserve(Conditional = true)]
        public int Id { get; set; }

        [ColumnMapping(ColumnNames.ColumnName.Column23), Preserve(Conditional = true)]
        public int Priority { get; set; }

        [ColumnMapping(ColumnNames.ColumnName.Column24), Preserve(Conditional = true)]
        public string Location { get; set; }

        [ColumnMapping(ColumnNames.ColumnName.Column25), Preserve(Conditional = true)]
        public string Title { get; set; }

        [ColumnMapping(ColumnNames.ColumnName.Column26), Preserve(Conditional = true)]
        public string Description { get; set; }

        [ColumnMapping(ColumnNames.ColumnName.Column27), Preserve(Conditional = true)]
        public int Revision { get; set; }

        [ColumnMapping(ColumnNames.ColumnName.Column28), Preserve(Conditional = true)]
        public string Category { get; set; }

        [ColumnMapping(ColumnNames.ColumnName.Column29), Preserve(Conditional = true)]
        public string Owner { get; set; }
    }

    /// <summary>
    /// Sends a user's registration of an adapter, with the vehicle it was first seen on, to the
    /// registration server.
    /// </summary>
    internal static class RemoteUploader
    {
        /// <summary>
        /// On success the user is stored and the adapter marked registered. A user row keeps
        /// first name, last name and e-mail in Name, Email and Company.
        /// </summary>
        internal static bool TryReport(AdapterRecord adapter, UserRecord user, string osName, string hostDevice, bool okToContact)
        {
            try
            {
                using (DeviceDatabase2 database = new DeviceDatabase2(AppBootstrap.DatabaseDirectory))
                {
                    database.Open();
                    AuditRecord vehicle = database.GetAudit(adapter);
                    VehicleReport report = new VehicleReport
                    {
                        Date = DateTime.Now,
                        Name = user.Name + ' ' + user.Email,
                        Email = user.Company,
                        SquishVin = vehicle?.Title,
                        Protocol = vehicle?.Description,
                        Year = vehicle?.Revision ?? 0,
                        Make = vehicle?.Category,
                        Model = vehicle?.Owner,
                        SupportedPids = vehicle?.Location,
                        HostOs = osName,
                        HostDevice = hostDevice,
                        AdapterSerialNumber = adapter.SerialNumber,
                        ContactOk = okToContact
                    };

                    var request = new Registration.RegistrationRequest();
                    request.SetSerialNumber(adapter.SerialNumber);
                    request.SetReport(JsonConvert.SerializeObject(report));
                    if (!new Registration.RegistrationClient(AppBootstrap.DatabaseDirectory).Register(request))
                        return false;

                    database.SaveRecord(user);
                    adapter.IsDefault = true;
                    database.SaveRecord(adapter);
                    return true;
                }
            }
            catch (Exception e)
            {
                AppBootstrap.ErrorReporter.LogException(e);
                return false;
            }
        }
    }
}

namespace DataStorage
{
    /// <summary>A row with an id SQLite assigns: 0 until it is inserted.</summary>
    internal interface TableCommon
    {
        int Id { get; set; }
    }

    /// <summary>
    /// The first version of the adapter database's schema: a table named after the schema marks
    /// the file as this database, and the file's user version records the schema version.
    /// </summary>
    internal static class DatabaseV1
    {
        private const int Version = 1;

        internal static void CreateNewDatabase(SQLiteConnection connection, string schemaName)
        {
            connection.Execute("CREATE TABLE IF NOT EXISTS \"" + schemaName + "\" (Version INTEGER NOT NULL)");
            if (connection.ExecuteScalar<int>("SELECT COUNT(*) FROM \"" + schemaName + "\"") == 0)
                connection.Execute("INSERT INTO \"" + schemaName + "\" (Version) VALUES (?)", Version);
        }

        /// <summary>Version 1 is the first schema: nothing to convert, only the version to record.</summary>
        internal static void UpgradeDatabase(SQLiteConnection connection)
        {
            if (connection.ExecuteScalar<int>("PRAGMA user_version") < Version)
                connection.Execute("PRAGMA user_version = " + Version);
        }
    }
}
