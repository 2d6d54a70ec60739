/*
 * Defines the shapes the adapter licensing code stores or sends, and the class that manages its
 * SQLite database. VehicleReport is a JSON payload whose members are emitted under fixed property
 * names. AdapterRecord and UserRecord are table rows mapped through column attributes.
 * DeviceDatabase2 must be opened before use: Open creates the connection, runs schema creation and
 * upgrade, and creates the row tables. SaveRecord and GetAdapters then work until Close or Dispose
 * drops the connection. The schema name passed at creation is assembled from string parts at run
 * time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using SQLite;
using Schema;
using WelmeBex;
using Newtonsoft.Json;
using App;
using ConnectionTypes;
using DataStorage;
using DiagnosticCode = ConnectionTypes.TroubleCode;

namespace AdapterLicensing
{
    /// <summary>
    /// Holds one report as plain fields; Json.NET writes these internal properties only because
    /// each one carries JsonProperty, and it uses the quoted names as keys.
    /// </summary>
    internal class VehicleReport
    {
        private DateTime created;
        private string name;
        private string email;
        private string squishedVIN;
        private string make;
        private string model;
        private int year;
        private string protocol;
        private string supportedPIDs;
        private string hostOS;
        private string hostDevice;
        private string serialNumber;
        private string stdix;
        private bool contact;

        /// <summary>
        /// Excluded from JSON so the timestamp is emitted only once, as the formatted string below,
        /// while the DateTime itself stays available to code.
        /// </summary>
        [JsonIgnore]
        internal DateTime Date
        {
            get
            {
                return created;
            }

            set
            {
                created = value;
            }
        }

        /// <summary>
        /// Has no setter and formats Date with the pattern from the string table each time it is
        /// read, which happens when the report is serialized.
        /// </summary>
        [JsonProperty("Date-Time")]
        internal string FormattedDate
        {
            get
            {
                return Date.ToString((string)StringTable.ReportDateFormat());
            }
        }

        [JsonProperty("Name")]
        internal string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        [JsonProperty("Email")]
        internal string Email
        {
            get
            {
                return email;
            }

            set
            {
                email = value;
            }
        }

        [JsonProperty("SquishVIN")]
        internal string SquishVin
        {
            get
            {
                return squishedVIN;
            }

            set
            {
                squishedVIN = value;
            }
        }

        [JsonProperty("Make")]
        internal string Make
        {
            get
            {
                return make;
            }

            set
            {
                make = value;
            }
        }

        [JsonProperty("Model")]
        internal string Model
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

        /// <summary>
        /// Year is an int, so a report whose year was never set emits 0 rather than null.
        /// </summary>
        [JsonProperty("Year")]
        internal int Year
        {
            get
            {
                return year;
            }

            set
            {
                year = value;
            }
        }

        [JsonProperty("Protocol")]
        internal string Protocol
        {
            get
            {
                return protocol;
            }

            set
            {
                protocol = value;
            }
        }

        [JsonProperty("Supported PIDs")]
        internal string SupportedPids
        {
            get
            {
                return supportedPIDs;
            }

            set
            {
                supportedPIDs = value;
            }
        }

        [JsonProperty("Host OS")]
        internal string HostOs
        {
            get
            {
                return hostOS;
            }

            set
            {
                hostOS = value;
            }
        }

        [JsonProperty("HostDevice")]
        internal string HostDevice
        {
            get
            {
                return hostDevice;
            }

            set
            {
                hostDevice = value;
            }
        }

        [JsonProperty("Adapter Serial Number")]
        internal string AdapterSerialNumber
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

        [JsonProperty("STDIX")]
        internal string Stdix
        {
            get
            {
                return stdix;
            }

            set
            {
                stdix = value;
            }
        }

        /// <summary>
        /// A flag that was never set serializes as false.
        /// </summary>
        [JsonProperty("OK to contact me")]
        internal bool ContactOk
        {
            get
            {
                return contact;
            }

            set
            {
                contact = value;
            }
        }
    }

    /// <summary>
    /// Row type for the adapters table; table and column names come from ColumnNames constants
    /// rather than from the property names, and Preserve with Conditional keeps each member from
    /// being stripped by the linker while the type itself is kept.
    /// </summary>
    [TableMapping(ColumnNames.ColumnName.Column14)]
    public class AdapterRecord : TableCommon
    {
        private int id;
        private string displayName;
        private string serialNumber;
        private string hostAddress;
        private bool isDefault;
        private bool isEnabled;

        /// <summary>
        /// Auto-incremented primary key; SaveRecord treats a value of 0 or less as a row not yet
        /// inserted.
        /// </summary>
        [PrimaryKey()]
        [Preserve(Conditional = true)]
        [ColumnMapping(ColumnNames.ColumnName.Column01)]
        [AutoIncrement()]
        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        [Preserve(Conditional = true)]
        [ColumnMapping(ColumnNames.ColumnName.Column13)]
        public string DisplayName
        {
            get
            {
                return displayName;
            }

            set
            {
                displayName = value;
            }
        }

        /// <summary>
        /// Marked unique, so the database rejects a second row with the same serial number.
        /// </summary>
        [Unique()]
        [ColumnMapping(ColumnNames.ColumnName.Column05)]
        [Preserve(Conditional = true)]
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

        [ColumnMapping(ColumnNames.ColumnName.Column07)]
        [Preserve(Conditional = true)]
        public string HostAddress
        {
            get
            {
                return hostAddress;
            }

            set
            {
                hostAddress = value;
            }
        }

        /// <summary>
        /// This is the flag that IsAdapterEnabled reports.
        /// </summary>
        [Preserve(Conditional = true)]
        [ColumnMapping(ColumnNames.ColumnName.Column15)]
        public bool IsDefault
        {
            get
            {
                return isDefault;
            }

            set
            {
                isDefault = value;
            }
        }

        [ColumnMapping(ColumnNames.ColumnName.Column16)]
        [Preserve(Conditional = true)]
        public bool IsEnabled
        {
            get
            {
                return isEnabled;
            }

            set
            {
                isEnabled = value;
            }
        }
    }

    /// <summary>
    /// Row type for the users table, mapped like AdapterRecord; it also derives from TableCommon,
    /// so SaveRecord can insert or update it.
    /// </summary>
    [TableMapping(ColumnNames.ColumnName.Column17)]
    public class UserRecord : TableCommon
    {
        private int id;
        private string name;
        private string email;
        private string company;
        private int score;

        [ColumnMapping(ColumnNames.ColumnName.Column01)]
        [Preserve(Conditional = true)]
        [PrimaryKey()]
        [AutoIncrement()]
        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        [Preserve(Conditional = true)]
        [ColumnMapping(ColumnNames.ColumnName.Column18)]
        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        [ColumnMapping(ColumnNames.ColumnName.Column19)]
        [Preserve(Conditional = true)]
        public string Email
        {
            get
            {
                return email;
            }

            set
            {
                email = value;
            }
        }

        [ColumnMapping(ColumnNames.ColumnName.Column20)]
        [Preserve(Conditional = true)]
        public string Company
        {
            get
            {
                return company;
            }

            set
            {
                company = value;
            }
        }

        [ColumnMapping(ColumnNames.ColumnName.Column21)]
        [Preserve(Conditional = true)]
        public int Score
        {
            get
            {
                return score;
            }

            set
            {
                score = value;
            }
        }
    }

    partial class DeviceDatabase2 : IDisposable
    {
        /// <summary>
        /// File name of the database, which the constructor joins to the directory it is given.
        /// </summary>
        private static readonly string cSchemaName = (string)StringTable.AdapterDatabaseFileName();

        /// <summary>
        /// Recomputed on every read by joining the four parts in this order; the third part is an
        /// object whose ToString produces its text.
        /// </summary>
        static string SchemaName
        {
            get
            {
                return TableName(mDatalogIntakeTableBaseName,
                    LolOTAUploadTableBaseName,
                    UsageTableBaseName,
                    HidePidTableBaseName);
            }
        }

        /// <summary>
        /// Appends each argument's ToString in order with no separator; a null argument throws
        /// NullReferenceException, and 30 is only the builder's starting capacity.
        /// </summary>
        static string TableName(params object[] objs)
        {
            StringBuilder builder = new StringBuilder(30);
            foreach (var t in objs)
            {
                builder.Append(t.ToString());
            }
            return builder.ToString();
        }

        private readonly string m_DatabaseFilename;
        /// <summary>
        /// Null while the database is closed; Open sets it, Close clears it, and ValidateConnection
        /// checks it before each query.
        /// </summary>
        private SQLiteConnection mSqlConnection;
        private static readonly string mDatalogIntakeTableBaseName = (string)StringTable.AdapterSchemaPart1();
        private static readonly string LolOTAUploadTableBaseName = (string)StringTable.AdapterSchemaPart2();
        private static readonly DatabaseKeys UsageTableBaseName = new DatabaseKeys();
        private static readonly string HidePidTableBaseName = (string)StringTable.AdapterSchemaPart4();

        /// <summary>
        /// Create a class to manage the SQLite adapter database.
        /// </summary>
        /// <param name="directory">directory for the sqlite file to go into</param>
        internal DeviceDatabase2(string directory)
        {
            m_DatabaseFilename = Path.Combine(directory, cSchemaName);
        }

        /// <summary>
        /// Test if the adapter with the given serial number is the default adapter
        /// </summary>
        /// <param name="serialNumber">serial number of the adapter</param>
        /// <returns>true if the adapter exists and is the default one</returns>
        internal bool IsAdapterEnabled(string serialNumber)
        {
            // Returns the IsDefault flag of the matching row, or false when FindAdapter finds no
            // row.
            var adapter = FindAdapter(serialNumber);
            if(adapter!=null)
            {
                return adapter.IsDefault;
            }
            return false;
        }

        /// <summary>
        /// Save a table
        /// </summary>
        /// <typeparam name="T">the table to save entries in</typeparam>
        /// <param name="table">object to save</param>
        internal void SaveRecord<T>(T table) where T:TableCommon
        {
            // Throws InvalidOperationException if Open has not been called or if Close has run
            // since.
            ValidateConnection();
            // A row with a positive Id is taken to exist already and is updated; any other Id
            // causes an insert, so a new record must keep its default Id of 0.
            if (table.Id > 0)
            {
                mSqlConnection.Update(table);
            }
            else
            {
                mSqlConnection.Insert(table);
            }
        }

        internal List<AdapterRecord> GetAdapters()
        {
            ValidateConnection();
            // Loads every adapter row into a list; an empty table gives an empty list.
            return mSqlConnection.Table<AdapterRecord>().ToList();
        } 

        /// <summary>
        /// Open the database and doing some basic initialization
        /// </summary>
        internal void Open()
        {
            // Does nothing when the connection is already open, so repeated calls keep the same
            // connection and do not rerun schema setup.
            if (mSqlConnection == null)
            {
                mSqlConnection = CreateDatabase(m_DatabaseFilename);

                // create tables.
                mSqlConnection.CreateTable<AdapterRecord>();
                mSqlConnection.CreateTable<UserRecord>();
                mSqlConnection.CreateTable<AuditRecord>();
            }
        }
        
        internal void Close()
        {
            // Clears the field before disposing, so the object counts as closed even if Dispose
            // throws; calling Close twice, or before Open, is harmless because of the null check.
            var connect = mSqlConnection;
            mSqlConnection = null;
            connect?.Dispose();
        }

        /// <summary>
        /// Ensure the connection is still open.
        /// </summary>
        void ValidateConnection()
        {
            if (mSqlConnection == null)
            {
                throw new InvalidOperationException((string)StringTable.TextAt34786Len108());
            }
        }

        /// <summary>
        /// Open the database and prepare its schema.
        /// </summary>
        /// <param name="dbname">SQLLite database name</param>
        /// <returns>the SQLite database connection</returns>
        static SQLiteConnection CreateDatabase(string dbname)
        {
            // DateTime values are stored as ticks in this database file.
            var ret = new SQLiteConnection(dbname,storeDateTimeAsTicks:true);

            // Creation with the assembled schema name runs first and the upgrade step second, both
            // on the new connection before Open receives it.
            DatabaseV1.CreateNewDatabase(ret, SchemaName);
            DatabaseV1.UpgradeDatabase(ret);
            return ret;
        }


        /// <summary>
        /// Dispose of the database class, releasing any locks.
        /// </summary>
        public void Dispose()
        {
            // Dispose only closes the connection, so Open can reopen a disposed object.
            Close();
        }

        /// <summary>
        /// Build a text listing the codes, one line per group.
        /// </summary>
        /// <param name="codes">codes to list</param>
        /// <returns>the summary text</returns>
        internal static string SummarizeCodes(IList<DiagnosticCode> codes)
        {
            StringBuilder builder = new StringBuilder();
            // Groups keep the order in which each group's first code appears in the list, and
            // codes within a group are sorted by index; for example, codes with groups A, B, A
            // give an A line followed by a B line.
            foreach (IGrouping<string, DiagnosticCode> group in codes.GroupBy(code => code.GetGroup()))
            {
                // A line break goes before every group except the first, so the text has no
                // trailing newline; an empty list returns an empty string.
                if (builder.Length > 0)
                {
                    builder.AppendLine();
                }
                builder.Append(group.Key + (string)StringTable.CodeGroupSeparator());
                foreach (DiagnosticCode code in group.OrderBy(entry => entry.GetIndex()))
                {
                    // A comma goes before each code whose index is not 0, so indices 0, 1, 2 give
                    // three values separated by two commas; a group whose lowest index is above 0
                    // has a comma right after the separator.
                    if (code.GetIndex() != 0)
                    {
                        builder.Append(',');
                    }
                    builder.Append(string.Format((string)StringTable.CodeFormat(), code.GetValue()));
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Supplies one schema part at run time: ToString decodes Length bytes of its UTF-8 byte
        /// array, starting at Offset.
        /// </summary>
        private class DatabaseKeys
        {
            private static readonly int Offset = 1;
            private static readonly int Length = 7;
            private readonly byte[] data = Encoding.UTF8.GetBytes("-KEY_PART-");

            public override string ToString()
            {
                return Encoding.UTF8.GetString(data, Offset, Length);
            }
        }
    }
}
