/*
 * Defines storage records and the helpers that name their SQLite tables and columns. Each table or
 * column attribute turns an enum field into a name through GetDbTableNameForMetadataTableName, and
 * each record class carries that attribute on its declaration. StorageKeys and a parallel
 * CacheColumns class read table names once from the string table. Device scan command, module,
 * observer and scanner types follow the same pattern as the other scan types.
 */
namespace Storage.Records
{
    using System;

    using App;

    /// <summary>
    /// The table name is not written here; EntityTableAttribute derives it from EntityField.Id
    /// through StorageKeys.
    /// </summary>
    [EntityTable(StorageKeys.EntityField.Id)]
    public class TableEntity : Common.Base.IVehicleRecord
    {
        private int DiagCat;
        private string DiagCatName;
        private int ModuleId;
        private string ModuleName;
        private ushort ModeId;
        private int Tid;
        private int Sid;
        private byte[] Payload;
    }
    /// <summary>
    /// An immutable bundle of a sequence id, a supported data version range and raw SQL command
    /// bytes.
    /// </summary>
    internal class RecordPayload
    {
        private readonly ushort SequenceId;
        private readonly int MinSupportedDataVersion;
        private readonly int MaxSupportedDataVersion;
        private readonly byte[] SqlCommands;
        /// <summary>
        /// The parameter order is min version, sequence id, max version and then commands, which
        /// differs from the field order, so callers must pass the sequence id second.
        /// </summary>
        internal RecordPayload(int minSupportedDataVersion, ushort sequenceId, int maxSupportedDataVersion, byte[] sqlCommands)
        {
            MinSupportedDataVersion = minSupportedDataVersion;
            SequenceId = sequenceId;
            MaxSupportedDataVersion = maxSupportedDataVersion;
            SqlCommands = sqlCommands;
        }
    }
    internal partial class StorageKeys
    {
        private static readonly string MetadataTable;
        private static readonly string ModuleTable;
        private static readonly string DiagnosticCategoryTable;
        private static readonly string CheckModuleTable;
        private static readonly string ActuatorModuleTable;
        private static readonly string ActuatorTable;
        private static readonly string ActuatorDiagActuatorCtgTable;
        private static readonly string LocalizationTable;
        private static readonly string VersionSpecificResourceTable;
        public StorageKeys()
        {
        }
        /// <summary>
        /// Runs once before StorageKeys is first used. ModuleTable, DiagnosticCategoryTable,
        /// CheckModuleTable and ActuatorModuleTable use the same string-table calls as
        /// CacheColumns. The metadata, actuator and actuator category names come from different
        /// calls here, and LocalizationTable and VersionSpecificResourceTable exist only in this
        /// class.
        /// </summary>
        static StorageKeys()
        {
            MetadataTable = (string)StringTable.actb();
            ModuleTable = (string)StringTable.zwy();
            DiagnosticCategoryTable = (string)StringTable.acsf();
            CheckModuleTable = (string)StringTable.zxi();
            ActuatorModuleTable = (string)StringTable.acsg();
            ActuatorTable = (string)StringTable.actc();
            ActuatorDiagActuatorCtgTable = (string)StringTable.zwz();
            LocalizationTable = (string)StringTable.actd();
            VersionSpecificResourceTable = (string)StringTable.acte();
        }
        /// <summary>
        /// The table and column attributes pass these values to GetDbTableNameForMetadataTableName;
        /// they run from 0 to 8 with no gaps.
        /// </summary>
        internal enum EntityField : int
        {
            Id = 0,
            Name = 1,
            Address = 2,
            Port = 3,
            Flags = 4,
            Size = 5,
            Timestamp = 6,
            Payload = 7,
            Checksum = 8,
        }
    }
    /// <summary>
    /// Resolves its table name when the attribute is constructed, by handing the field to
    /// StorageKeys.GetDbTableNameForMetadataTableName and passing the result to the SQLite
    /// TableAttribute.
    /// </summary>
    internal class EntityTableAttribute : SQLite.TableAttribute
    {
        internal EntityTableAttribute(StorageKeys.EntityField field) : base(StorageKeys.GetDbTableNameForMetadataTableName(field))
        {
        }
    }
    /// <summary>
    /// Calls the same lookup as EntityTableAttribute, but passes the result to the SQLite
    /// ColumnAttribute as a column name.
    /// </summary>
    internal class EntityColumnAttribute : SQLite.ColumnAttribute
    {
        internal EntityColumnAttribute(StorageKeys.EntityField field) : base(StorageKeys.GetDbTableNameForMetadataTableName(field))
        {
        }
    }
    /// <summary>
    /// Takes a DeviceInfo as its module and forwards it, with the other arguments, to the base
    /// command; it adds no state of its own.
    /// </summary>
    public class DeviceRecord : Common.Base.ScanCommand
    {
        internal DeviceRecord(string name, string shortName, string description, int index, bool isEnabled, Core.PacketBase packet, Core.SignalLevel level, Core.MeasureUnit unit, Core.PercentScale scale, Core.DisplayFormat format, ushort code, DeviceInfo module) : base(name, shortName, description, index, isEnabled, packet, level, unit, scale, format, code, module)
        {
        }
    }
    internal class ScanQuery : Common.Base.ModuleScanner
    {
        private static readonly string ActuatorsCheckActuatorsModuleMetadataNoneErr;
        private static readonly string ActuatorsCheckActuatorsModuleBaseInstructionsErr;
        private static readonly string ActuatorCheckActuatorInstructionsErr;
        private readonly RecordCommands.ScanRequest ActuatorsCheckActuatorsModuleCommand;
        private static readonly string ActuatorActuatorInstructionsErrFmt;
        /// <summary>
        /// Forwards all arguments to ModuleScanner and keeps its own reference to the scan request.
        /// </summary>
        internal ScanQuery(int[] moduleIds, string name, RecordCommands.ScanRequest request, Common.Base.IRecordStore store, Reporting.StatusNotifier notifier) : base(moduleIds, name, request, store, notifier)
        {
            ActuatorsCheckActuatorsModuleCommand = request;
        }
        static ScanQuery()
        {
            ActuatorsCheckActuatorsModuleMetadataNoneErr = (string)StringTable.acsw();
            ActuatorsCheckActuatorsModuleBaseInstructionsErr = (string)StringTable.acsx();
            ActuatorCheckActuatorInstructionsErr = (string)StringTable.acsy();
            ActuatorActuatorInstructionsErrFmt = (string)StringTable.acsz();
        }
        private class ScanQueryException : System.Exception
        {
            /// <summary>
            /// Uses the shared aagm format string with the scan status as its only argument.
            /// </summary>
            internal ScanQueryException(RecordSpecs.ScanStatus status) : base(string.Format((string)StringTable.aagm(), (object)status))
            {
            }
        }
    }
    /// <summary>
    /// The parameterless constructor leaves the device, protocol, baud rate, header, address and
    /// enabled values at their defaults.
    /// </summary>
    public class DeviceInfo : Common.Base.ScanModule
    {
        private int DeviceId;
        private int ProtocolId;
        private int BaudRate;
        private ushort HeaderId;
        private Core.MacAddress Address;
        private bool IsEnabled;
        public DeviceInfo()
        {
        }
    }
    internal class DeviceObserver : Core.SizedPacketBase
    {
        private readonly RecordData.RecordReader ChecksResetEvent;
        private DeviceRecord CheckModule;
        private double EcuStartTime;
        private double EcuEndTime;
        /// <summary>
        /// reader.Priority is read in the base call, so a null reader throws before
        /// ChecksResetEvent is set.
        /// </summary>
        internal DeviceObserver(RecordData.RecordReader reader) : base(reader.Priority)
        {
            ChecksResetEvent = reader;
        }
    }
}

namespace Storage.Sessions
{
    using App;

    /// <summary>
    /// The table name comes from CacheField.Id through CacheTableAttribute and CacheColumns.
    /// </summary>
    [CacheTable(CacheColumns.CacheField.Id)]
    public class CacheTableRecord : Common.Base.IVehicleRecord
    {
        private int Version;
        private string Created;
        private int MinSupAppVersion;
        private string MinSupAppVersionNumber;
        private string Description;
        private string VersionName;
        public CacheTableRecord()
        {
        }
    }
    internal partial class CacheColumns
    {
        private static readonly string MetadataTable;
        private static readonly string ModuleTable;
        private static readonly string DiagnosticCategoryTable;
        private static readonly string CheckModuleTable;
        private static readonly string ActuatorModuleTable;
        private static readonly string ActuatorTable;
        private static readonly string ActuatorDiagActuatorCtgTable;
        public CacheColumns()
        {
        }
        /// <summary>
        /// Runs once before CacheColumns is first used. Its metadata, actuator and actuator
        /// category names come from different calls than those in StorageKeys, while the other four
        /// names match.
        /// </summary>
        static CacheColumns()
        {
            MetadataTable = (string)StringTable.acse();
            ModuleTable = (string)StringTable.zwy();
            DiagnosticCategoryTable = (string)StringTable.acsf();
            CheckModuleTable = (string)StringTable.zxi();
            ActuatorModuleTable = (string)StringTable.acsg();
            ActuatorTable = (string)StringTable.acsh();
            ActuatorDiagActuatorCtgTable = (string)StringTable.acsi();
        }
        /// <summary>
        /// Values run from 0 to 6; the cache attributes pass them to the name lookup.
        /// </summary>
        internal enum CacheField : int
        {
            Id = 0,
            Title = 1,
            Size = 2,
            Kind = 3,
            Owner = 4,
            Created = 5,
            Expires = 6,
        }
    }
    /// <summary>
    /// Mirrors EntityTableAttribute, but looks names up through CacheColumns with a CacheField.
    /// </summary>
    internal class CacheTableAttribute : SQLite.TableAttribute
    {
        internal CacheTableAttribute(CacheColumns.CacheField field) : base(CacheColumns.GetDbTableNameForMetadataTableName(field))
        {
        }
    }
    internal class CacheColumnAttribute : SQLite.ColumnAttribute
    {
        internal CacheColumnAttribute(CacheColumns.CacheField field) : base(CacheColumns.GetDbTableNameForMetadataTableName(field))
        {
        }
    }
}
