/*
 * Defines the counter scan pieces. A scan module holds counter specifications and a result value.
 * A scan command adds a device id and a detect mode to the base command. An observer built on a
 * sized packet tracks start and end times and a timeout flag around a reader.
 */
namespace Storage.Counters
{
    public class CounterRecord : Common.Base.ScanModule
    {
        private CounterSpecs.CounterKind DriveWheel1Test;
        private Core.MacAddress VehicleAddress;
        private CounterSpecs.CounterSpec ManeuverSteepnessSpecification;
        private CounterSpecs.CounterLimit CurrentTransmissionSpecification;
        /// <summary>
        /// Starts as a new instance, so it is never null before a result is stored.
        /// </summary>
        private CounterData.CounterValue CurrentTransmissionResult = new CounterData.CounterValue();
    }
    public class CounterEntity : Common.Base.ScanCommand
    {
        private readonly byte DeviceId;
        private readonly CounterSpecs.CounterMode CurrentGearDetectMode;
        /// <summary>
        /// The two constructors differ only in taking a MeasureUnit or a ValueGroup, each forwarded
        /// to the matching base overload; deviceId and detectMode are kept here and are not passed
        /// to the base.
        /// </summary>
        internal CounterEntity(string name, string shortName, string description, int index, bool isEnabled, Core.PacketBase packet, Core.SignalLevel level, Core.MeasureUnit unit, Core.PercentScale scale, Core.DisplayFormat format, byte deviceId, ushort code, CounterRecord record, CounterSpecs.CounterMode detectMode) : base(name, shortName, description, index, isEnabled, packet, level, unit, scale, format, code, record)
        {
            DeviceId = deviceId;
            CurrentGearDetectMode = detectMode;
        }
        internal CounterEntity(string name, string shortName, string description, int index, bool isEnabled, Core.PacketBase packet, Core.SignalLevel level, Core.ValueGroup group, Core.PercentScale scale, Core.DisplayFormat format, byte deviceId, ushort code, CounterRecord record, CounterSpecs.CounterMode detectMode) : base(name, shortName, description, index, isEnabled, packet, level, group, scale, format, code, record)
        {
            DeviceId = deviceId;
            CurrentGearDetectMode = detectMode;
        }
    }
    internal class CounterObserver : Core.SizedPacketBase
    {
        private readonly CounterData.CounterReader CurrentTransmissionCommandResponse;
        private CounterEntity CurrentGearResult;
        private double EcuStartTime;
        private double EcuEndTime;
        private bool EcuTimeoutFired;
        /// <summary>
        /// reader.Priority is read in the base call, so a null reader throws before the field is
        /// set.
        /// </summary>
        internal CounterObserver(CounterData.CounterReader reader) : base(reader.Priority)
        {
            CurrentTransmissionCommandResponse = reader;
        }
    }
}
