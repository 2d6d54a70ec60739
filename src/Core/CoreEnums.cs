using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

using Dialogs;
using WelmeBex.Resources;
using WelmeBex.Resources.General;

namespace Core
{
    internal enum BusyState
    {
        Idle,
        Busy
    }

    internal enum ReadAccess
    {
        ReadOnly,
        ReadWrite
    }

    public enum OperatingMode
    {
        Mode0,
        Mode1,
        Mode2,
        Mode3
    }

    /// <summary>
    /// Members are implicit from 0, so Unknown is the default and the levels after it rise in order
    /// from VeryLow to High.
    /// </summary>
    public enum SignalLevel
    {
        [GeneralResourcefulDescription((StringsKeys)306)]
        Unknown,
        [GeneralResourcefulDescription((StringsKeys)310)]
        VeryLow,
        [GeneralResourcefulDescription((StringsKeys)263)]
        Low,
        [GeneralResourcefulDescription((StringsKeys)267)]
        Medium,
        [GeneralResourcefulDescription((StringsKeys)266)]
        MediumHigh,
        [GeneralResourcefulDescription((StringsKeys)255)]
        High
    }

    /// <summary>
    /// The explicit values are powers of two (1, 2, 4, 8), so a raw status byte can be matched by
    /// single bits. Unknown is zero, which is what a cast of an empty status gives.
    /// </summary>
    public enum SecondaryAirStatus
    {
        /// <summary>
        /// Status not known
        /// </summary>
        [CodeKey(DiagnosticCode.SecondaryAirStatus_Unknown)]
        Unknown = 0,

        /// <summary>
        /// Upstream of Catalytic Converter (pre)
        /// </summary>
        [CodeKey(DiagnosticCode.SecondaryAirStatus_Upstream)]
        Upstream = 1,

        /// <summary>
        /// Downstream of Catalytic Converter (post)
        /// </summary>
        [CodeKey(DiagnosticCode.SecondaryAirStatus_Downstream)]
        Downstream = 2,

        /// <summary>
        /// Atmosphere off
        /// </summary>
        [CodeKey(DiagnosticCode.SecondaryAirStatus_AtmosphereOff)]
        AtmosphereOff = 4,

        /// <summary>
        /// Pump ON for diagnostics
        /// </summary>
        [CodeKey(DiagnosticCode.SecondaryAirStatus_PumpOn)]
        PumpOn = 8
    }

    /// <summary>
    /// Values 1 to 4 match the same-named FuelType members, so a cast between the two enums keeps
    /// Gasoline and Diesel. E85 and E100 carry a literal Description, not a CodeKey, so their text
    /// is not localized.
    /// </summary>
    public enum FuelBlend : int
    {
        [CodeKey(DiagnosticCode.FuelType_Gasoline)]
        Gasoline = 1,

        [Description("E85")]
        E85 = 2,

        [Description("E100")]
        E100 = 3,

        [CodeKey(DiagnosticCode.FuelType_Diesel)]
        Diesel = 4
    }

    public enum FuelType
    {
        /// <summary>
        /// Not available
        /// </summary>
        [GeneralResourcefulDescription((StringsKeys)84)]
        NotAvailable = 0,

        /// <summary>
        /// Gasoline
        /// </summary>
        [CodeKey(DiagnosticCode.FuelType_Gasoline)]
        Gasoline = 1,

        [CodeKey(DiagnosticCode.FuelType_Methanol)]
        Methanol = 2,

        /// <summary>
        /// Ethanol (E85)
        /// </summary>
        [CodeKey(DiagnosticCode.FuelType_Ethanol)]
        Ethanol = 3,

        [CodeKey(DiagnosticCode.FuelType_Diesel)]
        Diesel = 4,

        [CodeKey(DiagnosticCode.FuelType_LPG)]
        LPG = 5,

        [CodeKey(DiagnosticCode.FuelType_CNG)]
        CNG = 6,

        [CodeKey(DiagnosticCode.FuelType_Propane)]
        Propane = 7,

        [CodeKey(DiagnosticCode.FuelType_Battery)]
        Battery = 8,

        /// <summary>
        /// From here on values are implicit, running on from Battery = 8, so BiFuelGasoline is 9
        /// and each next member adds one. Inserting or reordering a member below this point
        /// renumbers every later one and changes how a stored or received number maps back.
        /// </summary>
        [CodeKey(DiagnosticCode.FuelType_BiFuelGasoline)]
        BiFuelGasoline,

        [CodeKey(DiagnosticCode.FuelType_BiFuelMethanol)]
        BiFuelMethanol,

        [CodeKey(DiagnosticCode.FuelType_BiFuelEthanol)]
        BiFuelEthanol,

        [CodeKey(DiagnosticCode.FuelType_BiFuelLPG)]
        BiFuelLPG,

        [CodeKey(DiagnosticCode.FuelType_BiFuelCNG)]
        BiFuelCNG,

        [CodeKey(DiagnosticCode.FuelType_BiFuelPropane)]
        BiFuelPropane,

        [CodeKey(DiagnosticCode.FuelType_BiFuelBattery)]
        BiFuelBattery,

        [CodeKey(DiagnosticCode.FuelType_BiFuelBatteryCombustion)]
        BiFuelBatteryCombustion,

        [CodeKey(DiagnosticCode.FuelType_HybridGasoline)]
        HybridGasoline,

        [CodeKey(DiagnosticCode.FuelType_HybridEthanol)]
        HybridEthanol,

        [CodeKey(DiagnosticCode.FuelType_HybridDiesel)]
        HybridDiesel,

        [CodeKey(DiagnosticCode.FuelType_HybridBattery)]
        HybridBattery,

        [CodeKey(DiagnosticCode.FuelType_HybridBatteryCombustion)]
        HybridBatteryCombustion,

        [CodeKey(DiagnosticCode.FuelType_HybridRegeneration)]
        HybridRegeneration,

        [CodeKey(DiagnosticCode.FuelType_BiFuelDiesel)]
        BiFuelDiesel,

        [CodeKey(DiagnosticCode.FuelType_BiFuelNaturalGas)]
        BiFuelNaturalGas,

        /// <summary>
        /// BiFuelDiesel2 shares the BiFuelDiesel CodeKey, so the two values show the same text and
        /// cannot be told apart by description alone.
        /// </summary>
        [CodeKey(DiagnosticCode.FuelType_BiFuelDiesel)]
        BiFuelDiesel2,

        [CodeKey(DiagnosticCode.FuelType_NaturalGas)]
        NaturalGas,

        [CodeKey(DiagnosticCode.FuelType_DualFuelDieselAndCNG)]
        DualFuelDieselAndCNG,

        [CodeKey(DiagnosticCode.FuelType_DualFuelDieselAndNG)]
        DualFuelDieselAndNG,

        [CodeKey(DiagnosticCode.FuelType_FuelCellUtilizingHydrogen)]
        FuelCellUtilizingHydrogen,

        [CodeKey(DiagnosticCode.FuelType_HydrogenInternalCombustionEngine)]
        HydrogenInternalCombustionEngine,

        [CodeKey(DiagnosticCode.FuelType_Kerosene)]
        Kerosene,

        [CodeKey(DiagnosticCode.FuelType_HeavyFuelOil)]
        HeavyFuelOil
    }

    public enum ToggleState
    {
        Inactive,

        Active
    }

    /// <summary>
    /// Values are explicit, and 16 and 22 are not assigned. Casting either one gives a value with
    /// no name or Description.
    /// </summary>
    public enum ObdStandard
    {
        /// <summary>
        /// Unknown
        /// </summary>
        [Description("Unknown")]
        Unknown = 0,

        /// <summary>
        /// OBD II Standard
        /// </summary>
        [Description("OBD II (California ARB)")]
        OBD2Carb = 1,

        /// <summary>
        /// OBD Standard
        /// </summary>
        [Description("OBD (Federal EPA)")]
        OBDEPA = 2,

        /// <summary>
        /// OBD and OBD II Standard
        /// </summary>
        [Description("OBD and OBD II")]
        OBDAndOBD2 = 3,

        /// <summary>
        /// OBD I Standard
        /// </summary>
        [Description("OBD I")]
        OBD1 = 4,

        /// <summary>
        /// No OBD Standard
        /// </summary>
        [Description("Not OBD compliant")]
        NOOBD = 5,

        /// <summary>
        /// EOBD Standard
        /// </summary>
        [Description("EOBD")]
        EOBD = 6,

        /// <summary>
        /// EOBD and OBD II Standard
        /// </summary>
        [Description("EOBD and OBD II")]
        EOBDAndOBD2 = 7,

        /// <summary>
        /// EOBD and OBD Standard
        /// </summary>
        [Description("EOBD and OBD")]
        EOBDAndOBD = 8,

        /// <summary>
        /// EOBD, OBD, OBD II Standard
        /// </summary>
        [Description("EOBD, OBD and OBD II")]
        EOBDOBDAndOBD2 = 9,

        /// <summary>
        /// JOBD Standard
        /// </summary>
        [Description("JOBD")]
        JOBD = 10,

        /// <summary>
        /// JOBD and OBD II Standard
        /// </summary>
        [Description("JOBD and OBD II")]
        JOBDAndOBD2 = 11,

        /// <summary>
        /// JOBD and EOBD Standard
        /// </summary>
        [Description("JOBD and EOBD")]
        JOBDAndEOBD = 12,

        /// <summary>
        /// JOBD, EOBD, OBD II Standard
        /// </summary>
        [Description("JOBD, EOBD and OBD II")]
        JOBDEOBDAndOBD2 = 13,

        /// <summary>
        /// OBD, EOBD, KOBD Standard
        /// </summary>
        [Description("OBD, EOBD and KOBD")]
        OBDEOBDAndKOBD = 14,

        /// <summary>
        /// OBD, OBD II, EOBD, KOBD Standard
        /// </summary>
        [Description("OBD, OBD II, EOBD and KOBD")]
        OBDOBDIIEOBDAndKOBD = 15,

        /// <summary>
        /// EMD Standard
        /// </summary>
        [Description("Engine Manufacturer Diagnostics (EMD)")]
        EMD = 17,

        /// <summary>
        /// EMD+ Standard
        /// </summary>
        [Description("Engine Manufacturer Diagnostics Enhanced (EMD+)")]
        EMDPlus = 18,

        /// <summary>
        /// HD OBDC Standard
        /// </summary>
        [Description("Heavy Duty On-Board Diagnostics (Child/Partial)")]
        HDOBDC = 19,

        /// <summary>
        /// HD OBD Standard
        /// </summary>
        [Description("Heavy Duty On-Board Diagnostics")]
        HDOBD = 20,

        /// <summary>
        /// WWH-OBD Standard
        /// </summary>
        [Description("World Wide Harmonized OBD")]
        WWHOBD = 21,

        /// <summary>
        /// HD Euro OBD Stage I Standard
        /// </summary>
        [Description("Heavy Duty Euro OBD Stage I without NOx Control")]
        HDEOBD1 = 23,

        /// <summary>
        /// HD Euro OBD Stage I with Nox Standard
        /// </summary>
        [Description("Heavy Duty Euro OBD Stage I with NOx Control")]
        HDEOBD1N = 24,

        /// <summary>
        /// HD Euro OBD Stage II Standard
        /// </summary>
        [Description("Heavy Duty Euro OBD Stage II without NOx Control")]
        HDEOBD2 = 25,

        /// <summary>
        /// HD Euro OBD Stage II with Nox Standard
        /// </summary>
        [Description("Heavy Duty Euro OBD Stage II with NOx Control")]
        HDEOBD2N = 26,

        /// <summary>
        /// Heavy Duty ZEV
        /// </summary>
        [Description("Heavy Duty ZEV")]
        HDZEV = 27,

        /// <summary>
        /// Brazil OBD Phase 1
        /// </summary>
        [Description("Brazil OBD Phase 1")]
        OBDBR1 = 28,

        /// <summary>
        /// Brazil OBD Phase 2 Standard
        /// </summary>
        [Description("Brazil OBD Phase 2 and Phase 2+")]
        OBDBR2 = 29,

        /// <summary>
        /// South Korean OBD Standard
        /// </summary>
        [Description("Korean OBD")]
        KOBD = 30,

        /// <summary>
        /// India BS4 OBD Phase 1 Standard
        /// </summary>
        [Description("India BS4 OBD I")]
        IndiaBS4OBD1 = 31,

        /// <summary>
        /// India BS4 OBD Phase 2 Standard
        /// </summary>
        [Description("India BS4 OBD II")]
        IndiaBS4OBD2 = 32,

        /// <summary>
        /// Euro VI OBD Standard
        /// </summary>
        [Description("Euro VI")]
        HDEOBDVI = 33,

        [Description("OBD, OBD II and HD OBD")]
        OBDOBDIIAndHDOBD = 34,

        [Description("Brazil OBD Phase 3")]
        BrazilOBDPhase3 = 35,

        [Description("Motorcycle, Euro OBD-I")]
        MotorcycleEuroOBDI = 36,

        [Description("Motorcycle, Euro OBD-II")]
        MotorcycleEuroOBDII = 37,

        [Description("Motorcycle, China OBD-I")]
        MotorcycleChinaOBDI = 38,

        [Description("Motorcycle, Taiwan OBD-I")]
        MotorcycleTaiwanOBDI = 39,

        [Description("Motorcycle, Japan OBD-I")]
        MotorcycleJapanOBDI = 40,

        [Description("China Nationwide Stage 6")]
        ChinaNationwideStage6 = 41,

        [Description("Brazil OBD Diesel")]
        BrazilOBDDiesel = 42,

        [Description("China Heavy Duty VI")]
        ChinaHeavyDutyVI = 43,

        [Description("India BS6 OBD I")]
        IndiaBS6OBD1 = 44,

        [Description("India BS6 OBD II")]
        IndiaBS6OBD2 = 45,

        [Description("India BSVI HD OBD")]
        IndiaBSVIHDOBD = 46,

        [Description("Brazil OBD Phase 8")]
        BrazilOBDPhase8 = 47,

        [Description("Japan Heavy Duty OBD-II")]
        JapanHeavyDutyOBD2 = 48,

        [Description("Korea Heavy Duty OBD-II")]
        KoreaHeavyDutyOBD2 = 49,

        [Description("China Off-Road IV OBD")]
        ChinaOffRoadIVOBD = 50,

        [Description("Light Duty ZEV, ACC-II")]
        LightDutyZEVACCII = 51,

        [Description("Motorcycle, Japan OBD-II")]
        MotorcycleJapanOBD2 = 52,

        [Description("Motorcycle, California (CARB) OBD")]
        MotorcycleCaliforniaCARBOBD = 53,

        [Description("Motorcycle, Federal (EPA) OBD")]
        MotorcycleFederalEPAOBD = 54,

        [Description("Motorcycle, 50-State (CARB & EPA) OBD")]
        Motorcycle50StateCARBAndEPAOBD = 55,

        [Description("Heavy Duty ZEV, CARB ZEP")]
        HeavyDutyZEVCARBZEP = 56
    }

    public enum SessionPhase
    {
        Initial,
        Running,
        Complete
    }

    public enum ScanStage
    {
        Stage1,

        Stage2,

        Stage3,

        Stage4,

        Stage5,

        Stage6,

        Stage7,

        Stage8,

        Stage9
    }

    internal enum ConnectionPhase
    {
        Primary,
        Secondary,
        Tertiary,

        None
    }

    /// <summary>
    /// Takes one value and returns it expressed in another unit, for use with the MeasureUnit
    /// members.
    /// </summary>
    public delegate double UnitConverter(double value);

    /// <summary>
    /// All members are implicit and numbered from 0 in declared order. Adding or moving one in the
    /// middle renumbers every later member, which changes any persisted or cross-referenced value.
    /// Only some members carry a description attribute.
    /// </summary>
    public enum MeasureUnit
    {
        [GeneralResourcefulDescription((StringsKeys)274)]
        None,
        [GeneralResourcefulDescription((StringsKeys)839)]
        Other,
        /// <summary>
        /// kph or mph
        /// </summary>
        [GeneralResourcefulDescription((StringsKeys)91)]
        Speed,
        /// <summary>
        /// km or mi
        /// </summary>
        [GeneralResourcefulDescription((StringsKeys)191)]
        Distance,
        /// <summary>
        /// Km/h/s or mph/s
        /// </summary>
        [GeneralResourcefulDescription((StringsKeys)315)]
        Acceleration,
        /// <summary>
        /// Celsius or Fahrenheit
        /// </summary>
        [GeneralResourcefulDescription((StringsKeys)844)]
        Temperature,
        /// <summary>
        /// kPa or psi
        /// </summary>
        [GeneralResourcefulDescription((StringsKeys)840)]
        Pressure,
        /// <summary>
        /// kPa or hPa
        /// </summary>
        [GeneralResourcefulDescription((StringsKeys)845)]
        VaporPressure,
        /// <summary>
        /// kPa or psi
        /// </summary>
        [GeneralResourcefulDescription((StringsKeys)837)]
        FluidPressure,
        /// <summary>
        /// kPa or psi
        /// </summary>
        [GeneralResourcefulDescription((StringsKeys)836)]
        Boost,
        /// <summary>
        /// l or g
        /// </summary>
        [GeneralResourcefulDescription((StringsKeys)838)]
        FluidVolume,
        /// <summary>
        /// Liters/100km or Cents/km or MPG or Rate/Day
        /// </summary>
        [GeneralResourcefulDescription((StringsKeys)446)]
        FuelEconomy,
        /// <summary>
        /// g/s or l/h estimated
        /// </summary>
        [GeneralResourcefulDescription((StringsKeys)197)]
        FuelRate,
        /// <summary>
        /// g/s m3/min or cfm
        /// </summary>
        [GeneralResourcefulDescription((StringsKeys)835)]
        Airflow,
        /// <summary>
        /// Degrees
        /// </summary>
        TimingAngle,
        /// <summary>
        /// %
        /// </summary>
        Percentage,
        /// <summary>
        /// RPM
        /// </summary>
        RPM,
        /// <summary>
        /// X:1 (xx.yy coupled)
        /// </summary>
        Ratio,
        /// <summary>
        /// Plain numeric (rounded)
        /// </summary>
        Quantity,
        /// <summary>
        /// V
        /// </summary>
        Volts,
        /// <summary>
        /// uA (mapped from mV)
        /// </summary>
        Microamps,
        /// <summary>
        /// mA (mapped from mV)
        /// </summary>
        Milliamps,
        /// <summary>
        /// A (mapped from mV)
        /// </summary>
        Amps,
        /// <summary>
        /// mA/s (mapped from mV)
        /// </summary>
        MilliampsPerSecond,
        /// <summary>
        /// s
        /// </summary>
        Seconds,
        /// <summary>
        /// min
        /// </summary>
        Minutes,
        /// <summary>
        /// RPM mapped from Hz
        /// </summary>
        RotationRate,
        /// <summary>
        /// Deg mapped from Hz
        /// </summary>
        Angle,
        /// <summary>
        /// Ω
        /// </summary>
        Resistance,
        /// <summary>
        /// mΩ (mapped from Ω)
        /// </summary>
        SmallResistance,
        /// <summary>
        /// C
        /// </summary>
        ElectricCharge,
        /// <summary>
        /// m/s
        /// </summary>
        SmallSpeed,
        /// <summary>
        /// Hz
        /// </summary>
        Frequency,
        /// <summary>
        /// kg
        /// </summary>
        Mass,
        /// <summary>
        /// g (mapped from kg)
        /// </summary>
        SmallMass,
        /// <summary>
        /// W, THP, BHP
        /// </summary>
        [GeneralResourcefulDescription((StringsKeys)904)]
        ElectricPower,
        /// <summary>
        /// Nm, lb.ft
        /// </summary>
        Torque,
        /// <summary>
        /// l or g (mapped from l)
        /// </summary>
        SmallVolume,
        /// <summary>
        /// m (mapped from km and m / 1000)
        /// </summary>
        SmallDistance,
        /// <summary>
        /// µm mapped from µkm
        /// </summary>
        MicroDistance,
        /// <summary>
        /// rev/km or rev/mi
        /// </summary>
        [GeneralResourcefulDescription((StringsKeys)905)]
        RevsPerDistance,
        /// <summary>
        /// kW or hp
        /// </summary>
        [GeneralResourcefulDescription((StringsKeys)323)]
        Power,
        /// <summary>
        /// N or lbf
        /// </summary>
        [GeneralResourcefulDescription((StringsKeys)889)]
        Force,
        /// <summary>
        /// lx
        /// </summary>
        Illuminance,
        /// <summary>
        /// ppm
        /// </summary>
        PartsPerMillion,
        /// <summary>
        /// Days
        /// </summary>
        Days,
        /// <summary>
        /// Hours (mapped from seconds)
        /// </summary>
        Hours,
        /// <summary>
        /// Milliseconds
        /// </summary>
        Milliseconds,
        /// <summary>
        /// Microseconds (mapped from milliseconds)
        /// </summary>
        Microseconds,
        /// <summary>
        /// Millivolts (Mapped from Volts)
        /// </summary>
        Millivolts,
        /// <summary>
        /// meters
        /// </summary>
        Altitude,
        /// <summary>
        /// gauss
        /// </summary>
        MagneticField,
        /// <summary>
        /// mg/rev
        /// </summary>
        MassPerRev,
        /// <summary>
        /// ml/stroke
        /// </summary>
        VolumePerStroke,
        /// <summary>
        /// Pa (with unit specified), psi (with unit specified), hPa
        /// </summary>
        LargePressure,
        /// <summary>
        /// Pa/s, psi/s, kPa/s, hPa/s, Bar/s
        /// </summary>
        LargePressureRate,
        /// <summary>
        /// kHz (Mapped from Hz)
        /// </summary>
        FrequencykHz,
        /// <summary>
        /// kWh
        /// </summary>
        EnergykWh,
        /// <summary>
        /// kJ (Mapped from mJ)
        /// </summary>
        EnergykJ,
        /// <summary>
        /// l/s, l/m, l/h, gal/s, gal/m, gal/h
        /// </summary>
        VolumetricFlowRate,
        /// <summary>
        /// l, ga
        /// </summary>
        SmallFluidVolume,
        /// <summary>
        /// m3/h, ft3/min or cfm
        /// </summary>
        NormalAirflow,
        /// <summary>
        /// W/m2
        /// </summary>
        Irradiance,
        /// <summary>
        /// A*s
        /// </summary>
        AmpSeconds,
        [GeneralResourcefulDescription((StringsKeys)1054)]
        ShortDistance,
        /// <summary>
        /// Years
        /// </summary>
        Years,
        /// <summary>
        /// dB
        /// </summary>
        Decibels,
        /// <summary>
        /// dBHz
        /// </summary>
        DecibelHertz,
        /// <summary>
        /// Pixels
        /// </summary>
        Pixels,
        /// <summary>
        /// rev/s²
        /// </summary>
        RevsPerSecondSquared,
        [GeneralResourcefulDescription((StringsKeys)1106)]
        SpeedPerRPM,
        [GeneralResourcefulDescription((StringsKeys)1105)]
        InverseShortDistance,
        [GeneralResourcefulDescription((StringsKeys)1104)]
        EnergyEconomyDistancePerkWh,
        MagneticFluxMicroWebers,
        /// <summary>
        /// mg/cp mapped from kg/cp
        /// </summary>
        MassPerCp,
        /// <summary>
        /// ng/stroke mapped from g/stroke
        /// </summary>
        MassPerStroke,
        /// <summary>
        /// mJ mapped from J
        /// </summary>
        PositiveKineticEnergy,
        /// <summary>
        /// RPM²
        /// </summary>
        AngularAcceleration,
        /// <summary>
        /// kPa/s
        /// </summary>
        SmallPressureRate,
        /// <summary>
        /// Months
        /// </summary>
        Months,
        /// <summary>
        /// Degrees per second
        /// </summary>
        [Description("Temperature Rate")]
        TemperatureRate,
        VoltsPerSecond,
        CapacitancepF,
        CapacitanceuF,
        RPMRate,
        [Description("RPM/Speed")]
        RPMPerSpeed,
        Density,
        /// <summary>
        /// Standard CO2 Rate
        /// </summary>
        [Description("CO2 Rate")]
        CO2Rate,
        /// <summary>
        /// Standard Mass flow
        /// </summary>
        [Description("Mass flow")]
        Massflow,
        /// <summary>
        /// Standard Large Mass flow
        /// </summary>
        [Description("Large Mass flow")]
        LargeMassflow,
        /// <summary>
        /// Standard Short Mass flow
        /// </summary>
        [Description("Short Mass flow")]
        ShortMassflow,
        /// <summary>
        /// Mass concentration 
        /// </summary>
        [Description("Mass Concentration")]
        MassConcentration,
        /// <summary>
        /// kΩ
        /// </summary>
        ResistancekOhms,
        /// <summary>
        /// Power * time
        /// </summary>
        CumulativeEnergyPerSecond,
        /// <summary>
        /// Current (mA) * time
        /// </summary>
        CumulativeCurrentmAhPerSecond,
        /// <summary>
        /// Current (A) * time
        /// </summary>
        CumulativeCurrentAhPerSecond,        
        /// <summary>
        /// Electric charge (AH)
        /// </summary>
        ElectricChargeAh,
        EnergyWhPerDistance,
        FrequencyMHz
    }

    /// <summary>
    /// A connection to the adapter. It exposes the settings, the device name and address, connect,
    /// disconnect and send, and raises events when it connects, disconnects or receives data. Being
    /// IDisposable, the owner must dispose it once done.
    /// </summary>
    internal interface IAdapterConnection : IDisposable
    {
        ConnectionSettings Settings
        {
            get;
        }

        string DeviceName
        {
            get;
        }

        string DeviceAddress
        {
            get;
        }

        void Connect();

        void Disconnect();

        /// <summary>
        /// Reports whether the connection can currently take a Send call.
        /// </summary>
        bool IsReady();

        void Send(byte[] data);

        event EventHandler Connected;

        event EventHandler Disconnected;

        /// <summary>
        /// Raised for incoming data, with the payload carried in the event arguments.
        /// </summary>
        event EventHandler<StatusEventArgs2> DataReceived;
    }

    /// <summary>
    /// Enabled, connected and busy are reported as separate flags, with Start and Stop controlling
    /// activity. Implementations must be disposed by their owner.
    /// </summary>
    internal interface IAdapterCapabilities : IDisposable
    {
        bool IsConnected
        {
            get;
        }

        bool IsEnabled
        {
            get;
        }

        bool IsBusy
        {
            get;
        }

        void Start();

        void Stop();
    }

    public enum AdapterMode
    {
        [GeneralResourcefulDescription((StringsKeys)656)]
        Off,
        [GeneralResourcefulDescription((StringsKeys)676)]
        On
    }

    /// <summary>
    /// Members are implicit from 0 with None first, so the default value of a field of this type is
    /// None.
    /// </summary>
    public enum TroubleCodeType
    {
        [CodeKey(DiagnosticCode.TroubleCodeType_None)]
        None,
        [CodeKey(DiagnosticCode.TroubleCodeType_PowerTrain)]
        PowerTrain,
        [CodeKey(DiagnosticCode.TroubleCodeType_Body)]
        Body,
        [CodeKey(DiagnosticCode.TroubleCodeType_Chassis)]
        Chassis,
        [CodeKey(DiagnosticCode.TroubleCodeType_Network)]
        Network
    }


    /// <summary>
    /// Historical and Current are placed after the stored, pending and permanent states. Adding a
    /// member before them shifts their implicit numbers.
    /// </summary>
    public enum TroubleCodeStatus3
    {
        /// <summary>
        /// Not applicable or unknown
        /// </summary>
        [CodeKey(DiagnosticCode.TroubleCodeStatus_None)]
        None,

        /// <summary>
        /// Stored, Confirmed, Previously Active, History DTC
        /// </summary>
        [CodeKey(DiagnosticCode.TroubleCodeStatus_Confirmed)]
        Stored,

        /// <summary>
        /// Pending, Immature, Potential DTC 
        /// </summary>
        [CodeKey(DiagnosticCode.TroubleCodeStatus_Pending)]
        Pending,

        /// <summary>
        /// Permanent DTCs
        /// </summary>
        [CodeKey(DiagnosticCode.TroubleCodeStatus_Permanent)]
        Permanent,

        /// <summary>
        /// For inner use when separating between Historical and Current.
        /// </summary>
        [CodeKey(DiagnosticCode.TroubleCodeStatus_Historical)]
        Historical,

        /// <summary>
        /// For inner use when separating between Historical and Current.
        /// </summary>
        [CodeKey(DiagnosticCode.TroubleCodeStatus_Current)]
        Current
    }

    /// <summary>
    /// From 1 upward each value is a single bit, so a byte holding two statuses, such as 2 | 32 =
    /// 34, can be tested bit by bit. The Bank2 members reuse the CodeKey of their first-bank match,
    /// so both banks show the same text.
    /// </summary>
    public enum FuelSystemStatus
    {
        [CodeKey(DiagnosticCode.FuelSystemStatus_Unknown)]
        Unknown = 0,
        [CodeKey(DiagnosticCode.FuelSystemStatus_OpenLoopInSufficientConditions)]
        OpenLoopInSufficientConditions = 1,
        [CodeKey(DiagnosticCode.FuelSystemStatus_ClosedLoopNormalSensorFeedback)]
        ClosedLoopNormalSensorFeedback = 2,
        [CodeKey(DiagnosticCode.FuelSystemStatus_OpenLoopDueToDrivingConditions)]
        OpenLoopDueToDrivingConditions = 4,
        [CodeKey(DiagnosticCode.FuelSystemStatus_OpenLoopDueToSystemFailure)]
        OpenLoopDueToSystemFailure = 8,
        [CodeKey(DiagnosticCode.FuelSystemStatus_ClosedLoopWithSystemFeedbackFault)]
        ClosedLoopWithSystemFeedbackFault = 16,
        [CodeKey(DiagnosticCode.FuelSystemStatus_OpenLoopInSufficientConditions)]
        OpenLoopInSufficientConditionsBank2 = 32,
        [CodeKey(DiagnosticCode.FuelSystemStatus_OpenLoopDueToDrivingConditions)]
        OpenLoopDueToDrivingConditionsBank2 = 64,
        [CodeKey(DiagnosticCode.FuelSystemStatus_OpenLoopDueToSystemFailure)]
        OpenLoopDueToSystemFailureBank2 = 128
    }

    /// <summary>
    /// Members are implicit from 0 in the order of the trouble code page sections.
    /// </summary>
    public enum PowerTrainComponent
    {
        /// <summary>
        /// The Air And Fuel Metering (L1/O2 Sensor/EGO Sensor) section on the trouble code page.
        /// </summary>
        [CodeKey(DiagnosticCode.PowerTrainCodeComponent_AirAndFuelMetering)]
        AirAndFuelMetering,

        /// <summary>
        /// The Ignition System section on the trouble code page.
        /// </summary>
        [CodeKey(DiagnosticCode.PowerTrainCodeComponent_IgnitionSystem)]
        IgnitionSystem,

        /// <summary>
        /// The Additional Emission Control section on the trouble code page.
        /// </summary>
        [CodeKey(DiagnosticCode.PowerTrainCodeComponent_AdditionalEmissionControl)]
        AdditionalEmissionControl,

        /// <summary>
        /// The Speed and Idle Regulation section on the trouble code page.
        /// </summary>
        [CodeKey(DiagnosticCode.PowerTrainCodeComponent_SpeedAndIdleRegulation)]
        SpeedAndIdleRegulation,

        /// <summary>
        /// The Computer and Output Circuit section of the trouble code page.
        /// </summary>
        [CodeKey(DiagnosticCode.PowerTrainCodeComponent_ComputerOutputCircuit)]
        ComputerOutputCircuit,

        /// <summary>
        /// The Transmission Sensors section of the trouble code page
        /// </summary>
        [CodeKey(DiagnosticCode.PowerTrainCodeComponent_Transmission)]
        Transmission,

        /// <summary>
        /// The Control Module Sensors section of the trouble code page.
        /// </summary>
        [CodeKey(DiagnosticCode.PowerTrainCodeComponent_ControlModules)]
        ControlModules
    }

    /// <summary>
    /// The two values match the 0 and 1 states of a one-bit status, off and on.
    /// </summary>
    public enum AuxiliaryInputStatus
    {
        [CodeKey(DiagnosticCode.AuxiliaryInputStatus_PTOOff)]
        PTOOff = 0,
        [CodeKey(DiagnosticCode.AuxiliaryInputStatus_PTOOn)]
        PTOOn = 1
    }

    /// <summary>
    /// The second argument marks a message as debug-only, so a handler can filter it out.
    /// </summary>
    public delegate void StatusLogHandler(string status, bool isDebugMessage);

    /// <summary>
    /// DemoMode sits between Bluetooth and BluetoothLE, so BluetoothLE is 4. Moving DemoMode
    /// renumbers BluetoothLE.
    /// </summary>
    public enum AdapterTransport
    {
        [Description("USB (OBDLink SX/EX)")]
        Usb,
        [Description("Wi-Fi (OBDLink MX Wi-Fi)")]
        Wifi,
        [Description("Bluetooth (OBDLink MX+/MX/LX)")]
        Bluetooth,
        [GeneralResourcefulDescription((StringsKeys)1079)]
        DemoMode,
        [Description("Bluetooth LE (OBDLink CX)")]
        BluetoothLE
    }

    public enum SwitchState2
    {
        Disabled,
        Enabled
    }

    /// <summary>
    /// Unknown is 0, so an unset error field reads as Unknown.
    /// </summary>
    public enum ConnectionError
    {
        Unknown,
        WiFiTimeoutConnectingToDevice,
        WiFiUnableToEstablishAConnection,
        BluetoothNotEnabled,
        BluetoothCompatibleiOSDeviceNotFound,
        BluetoothUnableToCreateiOSSession,
        BluetoothLETimeoutConnectingToDevice,
        BluetoothLEDiscoverServicesDoNotMatchForDevice,
        BluetoothLENotSupportedByThisDevice,
        BluetoothLENoCompatibleDevicesFound,
        BluetoothNotAuthorized,
        BluetoothUnableToConnectToDevice,
        UsbAdapterNotFoundAndroid,
        TimeoutConnectingToAdapter,
        ErrorOccurredOpeningCommunications,
        ErrorOccurredWhileConnecting,
        FailedToOpenCommunicationsWithAdapter,
        MSCANRequiredToConnectToEnhancedNetwork,
        AdapterFeatureNotSupportedToConnectToEnhancedNetwork,
        NotLicensedForThisFeature,
        NoOBD2CompliantECUsFound,
        UnableToConnectToVehicle,
        UnableToConnectToVehicleLowVoltageDetected
    }

    /// <summary>
    /// Immediate has no explicit value and is 0. Every other member's value is its delay in
    /// milliseconds, so a value of 300 can be used directly as a 300 ms wait.
    /// </summary>
    public enum RefreshInterval
    {
        [GeneralResourcefulDescription((StringsKeys)1343)]
        Immediate,
        [Description("100 msec")]
        Delay100Ms = 100,
        [Description("200 msec")]
        Delay200Ms = 200,
        [Description("300 msec")]
        Delay300Ms = 300,
        [Description("400 msec")]
        Delay400Ms = 400,
        [Description("600 msec")]
        Delay600Ms = 600,
        [Description("800 msec")]
        Delay800Ms = 800,
        [Description("1000 msec")]
        Delay1000Ms = 1000
    }

    /// <summary>
    /// The declared order is not the numeric order. Neutral is 0 and is therefore the default for
    /// an unset field, while Invalid is -1.
    /// </summary>
    public enum Polarity
    {
        Invalid = -1,
        Forward = 1,
        Neutral = 0
    }

    /// <summary>
    /// These are bit flags, so Primary | Secondary = 3 means both. A zero value, meaning neither,
    /// has no named member.
    /// </summary>
    [Flags]
    public enum AccessFlags
    {
        Primary = 1,
        Secondary = 2
    }

    /// <summary>
    /// Values are explicit and leave a gap between 0 and 14, so numbers in that range have no named
    /// member.
    /// </summary>
    public enum HeavyDutyEmissionStandard
    {
        [Description("ISO/SAE Reserved")]
        ISOSAEReserved = 0,

        [Description("Heavy Duty Vehicles (EURO IV) B1")]
        EUROIVB1 = 14,

        [Description("Heavy Duty Vehicles (EURO V) B2")]
        EUROVB2 = 15,

        [Description("Heavy Duty Vehicles (EURO EEV) C")]
        EUROEEVC = 16,

        [Description("Heavy Duty Vehicles (Euro VI)")]
        EUROVI = 17
    }

    /// <summary>
    /// Values 0 to 12 run in sequence, but the two MS-CAN entries jump to 83 and 84. Code that
    /// takes the highest value as a count, or loops over a numeric range, will skip or misread
    /// them. Several members share a ShortDescription, such as the two 500 Kbaud HS-CAN entries, so
    /// the short text does not identify one protocol.
    /// </summary>
    public enum ProtocolType
    {
        [GeneralResourcefulDescription((StringsKeys)240)]
        Automatic = 0,

        [Description("SAE J1850 PWM (41.6 Kbaud)")]
        [ShortDescription("SAE J1850 PWM")]
        SAEJ1850PWM = 1,

        [Description("SAE J1850 VPW (10.4 Kbaud)")]
        [ShortDescription("SAE J1850 VPW")]
        SAEJ1850VPW = 2,

        [Description("ISO 9141-2 (5 baud init, 10.4 Kbaud)")]
        [ShortDescription("ISO 9141-2")]
        ISO9141_2 = 3,

        [Description("ISO 14230-4 KWP (5 baud init, 10.4 Kbaud)")]
        [ShortDescription("ISO 14230-4 KWP")]
        ISO14230_4KWP = 4,

        [Description("ISO 14230-4 KWP (fast init, 10.4 Kbaud)")]
        [ShortDescription("ISO 14230-4 KWP")]
        ISO14230_4KWP_FAST = 5,

        [Description("ISO 15765-4 CAN (11 bit ID, 500 Kbaud)")]
        [ShortDescription("HS-CAN")]
        ISO15765_4CAN_11_500 = 6,

        [Description("ISO 15765-4 CAN (29 bit ID, 500 Kbaud)")]
        [ShortDescription("HS-CAN")]
        ISO15765_4CAN_29_500 = 7,

        [Description("ISO 15765-4 CAN (11 bit ID, 250 Kbaud)")]
        [ShortDescription("HS-CAN (Accessory)")]
        ISO15765_4CAN_11_250 = 8,

        [Description("ISO 15765-4 CAN (29 bit ID, 250 Kbaud)")]
        [ShortDescription("HS-CAN (Accessory)")]
        ISO15765_4CAN_29_250 = 9,

        [Description("SAE J1939 CAN (29 bit ID, 250 Kbaud)")]
        [ShortDescription("SAE J1939 CAN")]
        SAEJ1939_CAN_29_250 = 10,

        [Description("USER1 CAN (11 bit ID, 125 Kbaud)")]
        [ShortDescription("USER1 CAN")]
        USER1_CAN = 11,

        [Description("USER2 CAN (11 bit ID, 50 Kbaud)")]
        [ShortDescription("USER2 CAN")]
        USER2_CAN = 12,

        [Description("MS-CAN")]
        [ShortDescription("MS-CAN")]
        MS_CAN_11 = 83,

        [Description("MS-CAN 29")]
        [ShortDescription("MS-CAN 29")]
        MS_CAN_29 = 84
    }
}

namespace Common.Base
{
    /// <summary>
    /// Turns a device address string into a ScanRequest.
    /// </summary>
    public interface IDeviceLocator
    {
        ScanRequest Resolve(string address);
    }

    /// <summary>
    /// Exposes a device's name and address, and reports through Supports whether it can be used
    /// with the given Core.WifiManager.
    /// </summary>
    public interface IDeviceProbe
    {
        bool Supports(Core.WifiManager manager);

        string Name
        {
            get;
        }

        string Address
        {
            get;
        }

    }
}
