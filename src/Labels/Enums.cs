/*
 * Declares shared enums, constant holders and small interfaces across several namespaces. They
 * cover emission monitor and diagnostic codes, message kinds, adapter result and model codes and
 * hardware kinds, along with the contracts for Bluetooth callbacks and per-vehicle record storage.
 * Nothing here holds state or runs logic. Some enums take positional values, so their numbers
 * depend on member order, while the adapter and hardware enums pin explicit values. Description
 * attributes supply display text that can be read through reflection.
 */
namespace Labels
{
    /// <summary>
    /// Values are implicit and positional: the first member is 0 and each next one adds 1. So
    /// OBDMID_CatalystMonitorBank1, the seventeenth member, is 16, and OBDMID_CrankcaseMonitor, the
    /// ninety-fifth, is 94. Inserting or reordering a member shifts every value after it, which
    /// changes the meaning of any stored or transmitted number.
    /// </summary>
    public enum MonitorId
    {
        OBDMID_ExhaustGasMonitorBank1Sensor1 = 0,
        OBDMID_ExhaustGasMonitorBank1Sensor2,
		OBDMID_ExhaustGasMonitorBank1Sensor3,
		OBDMID_ExhaustGasMonitorBank1Sensor4,
		OBDMID_ExhaustGasMonitorBank2Sensor1,
		OBDMID_ExhaustGasMonitorBank2Sensor2,
		OBDMID_ExhaustGasMonitorBank2Sensor3,
		OBDMID_ExhaustGasMonitorBank2Sensor4,
		OBDMID_ExhaustGasMonitorBank3Sensor1,
		OBDMID_ExhaustGasMonitorBank3Sensor2,
		OBDMID_ExhaustGasMonitorBank3Sensor3,
		OBDMID_ExhaustGasMonitorBank3Sensor4,
		OBDMID_ExhaustGasMonitorBank4Sensor1,
		OBDMID_ExhaustGasMonitorBank4Sensor2,
		OBDMID_ExhaustGasMonitorBank4Sensor3,
		OBDMID_ExhaustGasMonitorBank4Sensor4,
		OBDMID_CatalystMonitorBank1,
		OBDMID_CatalystMonitorBank2,
		OBDMID_CatalystMonitorBank3,
		OBDMID_CatalystMonitorBank4,
		OBDMID_EGRMonitorBank1,
		OBDMID_EGRMonitorBank2,
		OBDMID_EGRMonitorBank3,
		OBDMID_EGRMonitorBank4,
		OBDMID_VVTMonitorBank1,
		OBDMID_VVTMonitorBank2,
		OBDMID_VVTMonitorBank3,
		OBDMID_VVTMonitorBank4,
		OBDMID_EVAPMonitor150,
		OBDMID_EVAPMonitor090,
		OBDMID_EVAPMonitor040,
		OBDMID_EVAPMonitor020,
		OBDMID_PurgeFlowMonitor,
		OBDMID_ExhaustGasHeaterMonitorBank1Sensor1,
		OBDMID_ExhaustGasHeaterMonitorBank1Sensor2,
		OBDMID_ExhaustGasHeaterMonitorBank1Sensor3,
		OBDMID_ExhaustGasHeaterMonitorBank1Sensor4,
		OBDMID_ExhaustGasHeaterMonitorBank2Sensor1,
		OBDMID_ExhaustGasHeaterMonitorBank2Sensor2,
		OBDMID_ExhaustGasHeaterMonitorBank2Sensor3,
		OBDMID_ExhaustGasHeaterMonitorBank2Sensor4,
		OBDMID_ExhaustGasHeaterMonitorBank3Sensor1,
		OBDMID_ExhaustGasHeaterMonitorBank3Sensor2,
		OBDMID_ExhaustGasHeaterMonitorBank3Sensor3,
		OBDMID_ExhaustGasHeaterMonitorBank3Sensor4,
		OBDMID_ExhaustGasHeaterMonitorBank4Sensor1,
		OBDMID_ExhaustGasHeaterMonitorBank4Sensor2,
		OBDMID_ExhaustGasHeaterMonitorBank4Sensor3,
		OBDMID_ExhaustGasHeaterMonitorBank4Sensor4,
		OBDMID_HeatedCatalystMonitorBank1,
		OBDMID_HeatedCatalystMonitorBank2,
		OBDMID_HeatedCatalystMonitorBank3,
		OBDMID_HeatedCatalystMonitorBank4,
		OBDMID_SecondaryAirMonitor1,
		OBDMID_SecondaryAirMonitor2,
		OBDMID_SecondaryAirMonitor3,
		OBDMID_SecondaryAirMonitor4,
		OBDMID_FuelSystemMonitorBank1,
		OBDMID_FuelSystemMonitorBank2,
		OBDMID_FuelSystemMonitorBank3,
		OBDMID_FuelSystemMonitorBank4,
		OBDMID_BoostPressureControlMonitorBank1,
		OBDMID_BoostPressureControlMonitorBank2,
		OBDMID_NOxAdsorberMonitorBank1,
		OBDMID_NOxAdsorberMonitorBank2,
		OBDMID_NOxCatalystMonitorBank1,
		OBDMID_NOxCatalystMonitorBank2,
		/// <summary>
		/// The cylinder entries follow the general entry (67) without a gap, so cylinder n has the
		/// value 67 + n; for example, cylinder 16 is 83.
		/// </summary>
		OBDMID_MisfireMonitorGeneralData,
		OBDMID_MisfireCylinder1Data,
		OBDMID_MisfireCylinder2Data,
		OBDMID_MisfireCylinder3Data,
		OBDMID_MisfireCylinder4Data,
		OBDMID_MisfireCylinder5Data,
		OBDMID_MisfireCylinder6Data,
		OBDMID_MisfireCylinder7Data,
		OBDMID_MisfireCylinder8Data,
		OBDMID_MisfireCylinder9Data,
		OBDMID_MisfireCylinder10Data,
		OBDMID_MisfireCylinder11Data,
		OBDMID_MisfireCylinder12Data,
		OBDMID_MisfireCylinder13Data,
		OBDMID_MisfireCylinder14Data,
		OBDMID_MisfireCylinder15Data,
		OBDMID_MisfireCylinder16Data,
		OBDMID_PMFilterMonitorBank1,
		OBDMID_PMFilterMonitorBank2,
		/// <summary>
		/// The sensor 5 and 6 entries sit here, after the particulate filter members, not beside
		/// sensors 1 to 4. Moving them up would renumber every member from that point on.
		/// </summary>
		OBDMID_ExhaustGasHeaterMonitorBank1Sensor5,
		OBDMID_ExhaustGasHeaterMonitorBank1Sensor6,
		OBDMID_ExhaustGasHeaterMonitorBank2Sensor5,
		OBDMID_ExhaustGasHeaterMonitorBank2Sensor6,
		OBDMID_ExhaustGasMonitorBank1Sensor5,
		OBDMID_ExhaustGasMonitorBank1Sensor6,
		OBDMID_ExhaustGasMonitorBank2Sensor5,
		OBDMID_ExhaustGasMonitorBank2Sensor6,
		OBDMID_CrankcaseMonitor
    };
}

namespace Dialogs
{
    /// <summary>
    /// Also positional from 0, one value per member, mixing groups marked by prefix: test ids, fuel
    /// system status, fuel type, trouble code status and type, in-use performance counters and
    /// monitor status. Numeric order does not follow the grouping: FuelType_Propane is 39 while
    /// FuelType_BiFuelDiesel, placed further down, is 114.
    /// </summary>
    public enum DiagnosticCode
    {
        TID_HighSensorVoltageSwitchTime = 0,

        TID_LeantoRichSwitchTime,

        TID_LeanToRichVoltage,

        TID_LowSensorVoltageSwitchTime,

        TID_MaximumSensorVoltage,

        TID_MinimumSensorVoltage,

        TID_RichtoLeanSwitchTime,

        TID_RichToLeanVoltage,

        TID_SensorPeriod,

        TID_TimeBetweenSensorTransitions,

        FuelSystemStatus_ClosedLoopNormalSensorFeedback,

        FuelSystemStatus_ClosedLoopWithSystemFeedbackFault,

        FuelSystemStatus_OpenLoopDueToDrivingConditions,

        FuelSystemStatus_OpenLoopDueToSystemFailure,

        FuelSystemStatus_OpenLoopInSufficientConditions,

        FuelSystemStatus_Unknown,

        AuxiliaryInputStatus_PTOOff,

        AuxiliaryInputStatus_PTOOn,

        FuelType_Battery,

        FuelType_BiFuelBattery,

        FuelType_BiFuelBatteryCombustion,

        FuelType_BiFuelCNG,

        FuelType_BiFuelEthanol,

        FuelType_BiFuelGasoline,

        FuelType_BiFuelLPG,

        FuelType_BiFuelMethanol,

        FuelType_BiFuelPropane,

        FuelType_CNG,

        FuelType_Diesel,

        FuelType_Ethanol,

        FuelType_Gasoline,

        FuelType_HybridBattery,

        FuelType_HybridBatteryCombustion,

        FuelType_HybridDiesel,

        FuelType_HybridEthanol,

        FuelType_HybridGasoline,

        FuelType_HybridRegeneration,

        FuelType_LPG,

        FuelType_Methanol,

        FuelType_Propane,

        PowerTrainCodeComponent_AdditionalEmissionControl,

        PowerTrainCodeComponent_AirAndFuelMetering,

        PowerTrainCodeComponent_ComputerOutputCircuit,

        PowerTrainCodeComponent_ControlModules,

        PowerTrainCodeComponent_IgnitionSystem,

        PowerTrainCodeComponent_SpeedAndIdleRegulation,

        PowerTrainCodeComponent_Transmission,

        SecondaryAirStatus_AtmosphereOff,

        SecondaryAirStatus_Downstream,

        SecondaryAirStatus_PumpOn,

        SecondaryAirStatus_Unknown,

        SecondaryAirStatus_Upstream,

        TroubleCodeStatus_None,

        TroubleCodeStatus_Pending,

        TroubleCodeStatus_Permanent,

        TroubleCodeStatus_Confirmed,

        TroubleCodeType_Body,

        TroubleCodeType_Chassis,

        TroubleCodeType_Network,

        TroubleCodeType_None,

        TroubleCodeType_PowerTrain,

        InPerformanceTracker_AIRMonitorCompletionConditionCountsSecondaryAir,

        InPerformanceTracker_AIRMonitorConditionsEncounteredCountsSecondaryAir,

        InPerformanceTracker_CatalystMonitorCompletionCountsBank1,

        InPerformanceTracker_CatalystMonitorCompletionCountsBank2,

        InPerformanceTracker_CatalystMonitorConditionsEncounteredCountsBank1,

        InPerformanceTracker_CatalystMonitorConditionsEncounteredCountsBank2,

        InPerformanceTracker_EGRAndOrVVTMonitorCompletionConditionCounts,

        InPerformanceTracker_EGRAndOrVVTMonitorConditionsEncounteredCounts,

        InPerformanceTracker_EVAPMonitorCompletionConditionCounts,

        InPerformanceTracker_EVAPMonitorConditionsEncounteredCounts,

        InPerformanceTracker_IgnitionCycleCounter,

        InPerformanceTracker_O2SensorMonitorCompletionCountsBank1,

        InPerformanceTracker_O2SensorMonitorCompletionCountsBank2,

        InPerformanceTracker_O2SensorMonitorConditionsEncounteredCountsBank1,

        InPerformanceTracker_O2SensorMonitorConditionsEncounteredCountsBank2,

        InPerformanceTracker_OBDMonitoringConditionsEncounteredCounts,

        InPerformanceTracker_SecondaryO2SensorMonitorCompletionCountsBank1,

        InPerformanceTracker_SecondaryO2SensorMonitorCompletionCountsBank2,

        InPerformanceTracker_SecondaryO2SensorMonitorConditionsEncounteredCountsBank1,

        InPerformanceTracker_SecondaryO2SensorMonitorConditionsEncounteredCountsBank2,

        InPerformanceTrackerCompression_BoostPressureMonitorCompletionConditionCounts,

        InPerformanceTrackerCompression_BoostPressureMonitorConditionsEncounteredCounts,

        InPerformanceTrackerCompression_EGRAndOrVVTMonitorCompletionConditionCounts,

        InPerformanceTrackerCompression_EGRAndOrVVTMonitorConditionsEncounteredCounts,

        InPerformanceTrackerCompression_ExhaustGasSensorMonitorCompletionConditionCounts,

        InPerformanceTrackerCompression_ExhaustGasSensorMonitorConditionsEncounteredCounts,

        InPerformanceTrackerCompression_NMHCCatalystMonitorCompletionConditionCounts,

        InPerformanceTrackerCompression_NMHCCatalystMonitorConditionsEncounteredCounts,

        InPerformanceTrackerCompression_NOxAdsorberMonitorCompletionConditionCounts,

        InPerformanceTrackerCompression_NOxAdsorberMonitorConditionsEncounteredCounts,

        InPerformanceTrackerCompression_NOxCatalystMonitorCompletionConditionCounts,

        InPerformanceTrackerCompression_NOxCatalystMonitorConditionsEncounteredCounts,

        InPerformanceTrackerCompression_PMFilterMonitorCompletionConditionCounts,

        InPerformanceTrackerCompression_PMFilterMonitorConditionsEncounteredCounts,

        TID_MisfireCountsLast10DrivingCycles,

        TID_MisfireCountsLastCurrentDrivingCycle,

        MonitorStatus_GasolineParticulateFilter,

        MonitorStatus_Catalyst,

        MonitorStatus_ComprehensiveComponent,

        MonitorStatus_EGRSystem,

        MonitorStatus_EvapSystem,

        MonitorStatus_FuelSystem,

        MonitorStatus_HeatedCatalyst,

        MonitorStatus_Misfire,

        MonitorStatus_OxygenSensor,

        MonitorStatus_OxygenSensorHeater,

        MonitorStatus_SecondaryAirSystem,

        MonitorStatus_BoostPressure,

        MonitorStatus_EGRVVTSystem,

        MonitorStatus_ExhaustGasSensor,

        MonitorStatus_NMHCCatalyst,

        MonitorStatus_NOxAftertreatment,

        MonitorStatus_PMFilter,

        /// <summary>
        /// From here on, entries extend earlier prefix groups at the end of the list. Appending
        /// keeps every existing value stable; inserting into the matching group would renumber
        /// everything after it.
        /// </summary>
        FuelType_BiFuelDiesel,

        TroubleCodeStatus_Historical,

        InPerformanceTracker_AirFuelRatioImbalanceMonitorCompletionCountsBank1,

        InPerformanceTracker_AirFuelRatioImbalanceMonitorCompletionCountsBank2,

        InPerformanceTracker_AirFuelRatioImbalanceMonitorConditionsEncounteredCountsBank1,

        InPerformanceTracker_AirFuelRatioImbalanceMonitorConditionsEncounteredCountsBank2,

        InPerformanceTracker_ParticulateFilterMonitorCompletionCountsBank1,

        InPerformanceTracker_ParticulateFilterMonitorCompletionCountsBank2,

        InPerformanceTracker_ParticulateFilterMonitorConditionsEncounteredCountsBank1,

        InPerformanceTracker_ParticulateFilterMonitorConditionsEncounteredCountsBank2,

        InPerformanceTrackerCompression_FuelMonitorCompletionConditionCounts,

        InPerformanceTrackerCompression_FuelMonitorConditionsEncounteredCounts,

        FuelType_BiFuelNaturalGas,

        FuelType_DualFuelDieselAndCNG,

        FuelType_DualFuelDieselAndNG,

        FuelType_NaturalGas,

        TroubleCodeStatus_Current,

        FuelType_FuelCellUtilizingHydrogen,

        FuelType_HydrogenInternalCombustionEngine,

        FuelType_Kerosene,

        FuelType_HeavyFuelOil,

        /// <summary>
        /// The UDS status members take the consecutive values 135 to 142.
        /// </summary>
        UDSTroubleCodeStatus_ConfirmedDTC,

        UDSTroubleCodeStatus_PendingDTC,

        UDSTroubleCodeStatus_TestFailed,

        UDSTroubleCodeStatus_TestFailedSinceLastClear,

        UDSTroubleCodeStatus_TestFailedThisOperationCycle,

        UDSTroubleCodeStatus_TestNotCompletedSinceLastClear,

        UDSTroubleCodeStatus_TestNotCompletedThisOperationCycle,

        UDSTroubleCodeStatus_WarningIndicatorRequested,


        /// <summary>
        /// Numbering simply continues after the blank gap:
        /// MonitorStatus_ColdStartEmissionReductionSystem is 143, and the last member,
        /// MonitorStatus_VVTSystem, is 150.
        /// </summary>
        MonitorStatus_ColdStartEmissionReductionSystem,

        MonitorStatus_CrankcaseVentilationSystem,

        MonitorStatus_DirectOzoneReductionSystem,

        MonitorStatus_EngineCoolingSystem,

        MonitorStatus_NOxAdsorberSystem,

        MonitorStatus_NOxCatalyst,

        MonitorStatus_OtherSystem,

        MonitorStatus_VVTSystem

    };
}

namespace Reporting
{
    /// <summary>
    /// Values start at 1, so default(MessageKind), which is 0, names no member. An unset field of
    /// this type holds a value that Enum.IsDefined reports as undefined.
    /// </summary>
    public enum MessageKind
    {
        Information = 1,
        Data = 2,
        ApplicationStatus = 3
    }
}

namespace Bluetooth.Pairing
{
    /// <summary>
    /// Implementers receive the Android platform's BluetoothDevice objects directly for discovery
    /// and bond events, alongside parameterless connect and disconnect notifications.
    /// </summary>
    internal interface IBluetoothCallbacks
    {
         void OnConnected();

         void OnDisconnected();

         void OnDeviceFound(global::Android.Bluetooth.BluetoothDevice device);

         /// <summary>
         /// One handler covers both directions; the flag tells a bond made from a bond lost.
         /// </summary>
         void OnBondStateChanged(global::Android.Bluetooth.BluetoothDevice device, bool connected);
    }
}

namespace Common.Base
{
    /// <summary>
    /// Each record carries two identifier pairs: an integer local id and a string id for itself,
    /// and the same two for the vehicle it belongs to.
    /// </summary>
    public interface IVehicleRecord
    {
        int LocalId { get; set; }
        string Id { get; set; }
        int VehicleLocalId { get; set; }
        string VehicleId { get; set; }
    }

    public interface IRecordStore
    {
        /// <summary>
        /// The constraints let an implementation construct T through new() and read its ids through
        /// IVehicleRecord; only reference types qualify.
        /// </summary>
        void Insert<T>(T item) where T : class, IVehicleRecord, new();

        void Insert<T>(System.Collections.Generic.IEnumerable<T> items) where T : class, IVehicleRecord, new();

        System.Collections.Generic.IList<T> Load<T>() where T : class, IVehicleRecord, new();

        /// <summary>
        /// This overload takes no vehicle argument, unlike the next one, which takes a string. That
        /// string has the type of IVehicleRecord.VehicleId, not of the integer VehicleLocalId.
        /// </summary>
        void Delete<T>() where T : class, IVehicleRecord, new();

        void Delete<T>(string vehicleId) where T : class, IVehicleRecord, new();

        /// <summary>
        /// Subscribers receive a ScanEventArgs payload through the standard EventHandler&lt;T&gt;
        /// signature.
        /// </summary>
        event System.EventHandler<ScanEventArgs> RecordChanged;
    }

    /// <summary>
    /// Exposes read-only text; each implementer decides how Label is produced.
    /// </summary>
    public interface ILabeled
        {
            string Label { get; }
        }

    /// <summary>
    /// The values are powers of two (1, 2, 4096), so they can be combined with bitwise OR and
    /// tested with &amp; or HasFlag. Without a Flags attribute, ToString of a combination such as
    /// FlagA | FlagC prints the number 4097 rather than member names.
    /// </summary>
    public enum RecordFlags
    {
        None = 0,
        FlagA = 1,
        FlagB = 2,
        FlagC = 4096
    }
}

namespace Settings.Network
{
    /// <summary>
    /// Preceding signs.
    /// </summary>
    public enum SignOption
    {
        /// <summary>
        /// The Description text is the display form. PlusMinus is the first member and so has value
        /// 0, which makes it the default.
        /// </summary>
        [System.ComponentModel.Description("+/-")]
        PlusMinus,

        [System.ComponentModel.Description("+")]
        Positive,

        [System.ComponentModel.Description("-")]
        Negative
    }
}

namespace Io.Buffers
{
    /// <summary>
    /// Public const values are copied into each referencing assembly at compile time, so changing
    /// one requires rebuilding every caller for the new value to take effect.
    /// </summary>
    public static class ProtocolCodes
    {
        public const byte SyncByte = 0x55;

        public const byte FirstCode = 4;

        public const byte SecondCode = 5;
    }

    /// <summary>
    /// The values are explicit, so declaration order does not affect them; no constant here has the
    /// value 4.
    /// </summary>
    public static class ResponseCodes
    {
        public const byte CodeThree = 3;

        public const byte CodeTwo = 2;

        public const byte CodeOne = 1;

        public const byte CodeFive = 5;
    }

    /// <summary>
    /// Casting the char literals yields the ASCII bytes 48 and 49, for comparing raw bytes without
    /// converting to strings. Subtracting Zero from a digit byte gives its numeric value: 49 - 48 =
    /// 1.
    /// </summary>
    internal static class AsciiDigits
    {
        internal const byte Zero = (byte)'0';

        internal const byte One = (byte)'1';
    }

    /// <summary>
    /// Stored in a single byte, and 16 fits within that range. Default is 0, so an uninitialized
    /// field of this type reads as Default.
    /// </summary>
    internal enum TransportKind : byte
    {
        Default = 0,

        Alternate = 1,

        Extended = 16
    }

    /// <summary>
    /// Ok (0) and Success (1) are distinct values, so a test for one does not accept the other.
    /// Pending and Queued share 16, so they compare equal and Enum.ToString returns one name for
    /// 16. A switch also cannot list both as case labels, because that would duplicate the
    /// constant.
    /// </summary>
    public enum AdapterResult
    {
        Ok = 0,

        Failure = -1,

        Busy = -2,

        Refused = -3,

        Aborted = -4,

        Success = 1,

        Partial = 2,

        Pending = 16,

        Queued = 16,

        Warning = 48,

        Notice = 80,

        Critical = 128,

        Fatal = 144
    }

    /// <summary>
    /// Valid is 0, so a default ValidityState reads as Valid.
    /// </summary>
    internal enum ValidityState
    {
        Valid,
        Invalid
    }

    /// <summary>
    /// Backed by ushort, whose range up to 65535 holds every value here; the largest is 8976.
    /// OBDLinkMX_1150 and OBDLinkMX_1151 carry the same Description, so mapping that display text
    /// back to a member is ambiguous.
    /// </summary>
    public enum AdapterModel : ushort
    {
        [System.ComponentModel.Description("OBDLink CI")]
        OBDLinkCI = 4096,
        [System.ComponentModel.Description("OBDLink")]
        OBDLink = 4352,
        [System.ComponentModel.Description("OBDLink S")]
        OBDLinkS = 4353,
        [System.ComponentModel.Description("STN 1100")]
        STN1100 = 4368,
        [System.ComponentModel.Description("STN 1111")]
        STN1111 = 4369,
        [System.ComponentModel.Description("STN 1170")]
        STN1170 = 4464,
        [System.ComponentModel.Description("Micro OBD")]
        MicroOBD = 4354,
        [System.ComponentModel.Description("Micro OBD 200")]
        MicroOBD200 = 4384,
        [System.ComponentModel.Description("OBDLink SX")]
        OBDLinkSX = 4400,
        [System.ComponentModel.Description("OBDLink MX")]
        OBDLinkMX_1150 = 4432,
        [System.ComponentModel.Description("OBDLink MX")]
        OBDLinkMX_1151 = 4433,
        [System.ComponentModel.Description("OBDLink MX Wi-Fi")]
        OBDLinkMXWiFi = 4434,
        [System.ComponentModel.Description("OBDLink LX")]
        OBDLinkLX = 4437,
        [System.ComponentModel.Description("OBDLink CX")]
        OBDLinkCX = 8976
    }
}
namespace Reports
{
    /// <summary>
    /// The numbering differs from AdapterModel, so casting between the two enums does not map like
    /// to like. For example, AdapterModel.OBDLink is 4352, which names no HardwareKind member.
    /// Values 14 to 22 are unassigned.
    /// </summary>
    [App.ShortNameAttribute("n")]
    [App.SecondShortNameAttribute("hwd")]
    
    public enum HardwareKind
    {
        [System.ComponentModel.Description("Generic")]
        Generic = 0,

        [System.ComponentModel.Description("OBDLink")]
        OBDLink = 1,

        [System.ComponentModel.Description("OBDLink CI")]
        OBDLinkCI = 2,

        [System.ComponentModel.Description("OBDLink S")]
        OBDLinkS = 3,

        [System.ComponentModel.Description("OBDLink SX")]
        OBDLinkSX = 4,

        [System.ComponentModel.Description("OBDLink FX")]
        OBDLinkFX = 5,

        [System.ComponentModel.Description("OBDLink MX Bluetooth")]
        OBDLinkMX = 6,

        [System.ComponentModel.Description("OBDLink MX Wi-Fi")]
        OBDLinkMXWiFi = 7,

        [System.ComponentModel.Description("OBDLink LX")]
        OBDLinkLX = 8,

        [System.ComponentModel.Description("STN Generic")]
        STNGeneric = 9,

        [System.ComponentModel.Description("ElmScan 5 Compact")]
        ElmScan5Compact = 10,

        [System.ComponentModel.Description("Ready-or-Not")]
        ReadyOrNot = 11,

        /// <summary>
        /// The Description reads microOBD 200 while the member is named MicroOBD. Any text shown
        /// through the attribute therefore differs from the member name.
        /// </summary>
        [System.ComponentModel.Description("microOBD 200")]
        MicroOBD = 12,

        [System.ComponentModel.Description("Multiprotocol OBD II to UART Interpreter")]
        MultiprotocolOBDIItoUARTInterpreter = 13,

        [System.ComponentModel.Description("OBDLink MX+")]
        OBDLinkMXPlus = 23,

        [System.ComponentModel.Description("OBDLink EX")]
        OBDLinkEX = 24,

        [System.ComponentModel.Description("OBDLink CX")]
        OBDLinkCX = 25,

        [System.ComponentModel.Description("Carbyte")]
        Carbyte = 26
    }
}
