using System;
using System.Linq;

namespace Sensors
{
    /// <summary>The phone's motion sensors the app reads.</summary>
    internal enum SensorType2
    {
        /// <summary>
        /// The linear acceleration values in SensorItemSet are listed under ACCELEROMETER too, not
        /// under a sensor type of their own.
        /// </summary>
        ACCELEROMETER,
        GYROSCOPE,
        ROTATIONVECTOR,
        MAGNETICFIELD
    }

    /// <summary>A screen that asks SensorHub for the phone's sensors.</summary>
    internal interface SensorRequirements
    {
        /// <summary>The sensors wanted; null for none.</summary>
        SensorType2[] RequiredSensors { get; }

        /// <summary>
        /// Raised when RequiredSensors changes. Handlers are added and removed through
        /// SensorRequirementsExtensions.
        /// </summary>
        event EventHandler RequiredSensorsChanged;
    }

    /// <summary>What SensorHub asks of a reader.</summary>
    internal static class SensorRequirementsExtensions
    {
        /// <summary>
        /// Can return null, which the interface defines as no sensors wanted.
        /// </summary>
        internal static SensorType2[] GetRequiredSensors(this SensorRequirements reader) => reader.RequiredSensors;

        internal static void AddChangedHandler(this SensorRequirements reader, EventHandler handler) => reader.RequiredSensorsChanged += handler;

        /// <summary>
        /// The handler must be the same delegate that was added, or the subscription stays in
        /// place.
        /// </summary>
        internal static void RemoveChangedHandler(this SensorRequirements reader, EventHandler handler) => reader.RequiredSensorsChanged -= handler;
    }

    /// <summary>A value of one of the phone's sensors, by its name and the sensor giving it.</summary>
    internal class SensorDefinition : ConnectionTypes.ItemDetails
    {
        private readonly string name;
        private readonly SensorType2 type;

        /// <summary>
        /// The base gets null. The display name comes only from the name kept here.
        /// </summary>
        internal SensorDefinition(string name, SensorType2 type) : base(null)
        {
            this.name = name;
            this.type = type;
        }

        internal SensorType2 SensorType() => type;

        /// <summary>
        /// This name is also the key Get looks up by, so it must stay unique within SensorItemSet.
        /// </summary>
        internal override string GetDisplayName() => name;
    }

    /// <summary>A graph or log item that is one of the phone's sensor values.</summary>
    internal class SensorLoggable : Logging.SensorItem
    {
        internal SensorLoggable(SensorDefinition definition) : base(definition)
        {
        }

        /// <summary>The phone's sensors are not read from the vehicle.</summary>
        internal override ConnectionTypes.ItemDetails[] GetRequiredPids() => null;
    }

    /// <summary>The values of the phone's sensors.</summary>
    internal class SensorItemSet
    {
        /// <summary>
        /// One array is shared by every SensorItemSet, and GetItems returns this same array, so
        /// callers must not write into it.
        /// </summary>
        private static readonly SensorDefinition[] all =
        {
            new SensorDefinition("AccelerationX", SensorType2.ACCELEROMETER), new SensorDefinition("AccelerationY", SensorType2.ACCELEROMETER),
            new SensorDefinition("AccelerationZ", SensorType2.ACCELEROMETER), new SensorDefinition("LinearAccelerationX", SensorType2.ACCELEROMETER),
            new SensorDefinition("LinearAccelerationY", SensorType2.ACCELEROMETER), new SensorDefinition("LinearAccelerationZ", SensorType2.ACCELEROMETER),
            new SensorDefinition("GyroscopeX", SensorType2.GYROSCOPE), new SensorDefinition("GyroscopeY", SensorType2.GYROSCOPE),
            new SensorDefinition("GyroscopeZ", SensorType2.GYROSCOPE), new SensorDefinition("RotationX", SensorType2.ROTATIONVECTOR),
            new SensorDefinition("RotationY", SensorType2.ROTATIONVECTOR), new SensorDefinition("MagneticFieldX", SensorType2.MAGNETICFIELD),
            new SensorDefinition("MagneticFieldY", SensorType2.MAGNETICFIELD), new SensorDefinition("MagneticFieldZ", SensorType2.MAGNETICFIELD)
        };

        internal SensorDefinition[] GetItems() => all;

        /// <summary>
        /// First throws InvalidOperationException when nothing matches. Each getter's string must
        /// equal a name in all exactly, with the same case. Every call searches the array from the
        /// start.
        /// </summary>
        private static SensorDefinition Get(string name) => all.First(definition => definition.GetDisplayName() == name);

        internal SensorDefinition GetAccelerationX() => Get("AccelerationX");
        internal SensorDefinition GetAccelerationY() => Get("AccelerationY");
        internal SensorDefinition GetAccelerationZ() => Get("AccelerationZ");
        internal SensorDefinition GetLinearAccelerationX() => Get("LinearAccelerationX");
        internal SensorDefinition GetLinearAccelerationY() => Get("LinearAccelerationY");
        internal SensorDefinition GetLinearAccelerationZ() => Get("LinearAccelerationZ");
        internal SensorDefinition GetGyroscopeX() => Get("GyroscopeX");
        internal SensorDefinition GetGyroscopeY() => Get("GyroscopeY");
        internal SensorDefinition GetGyroscopeZ() => Get("GyroscopeZ");
        internal SensorDefinition GetRotationX() => Get("RotationX");
        internal SensorDefinition GetRotationY() => Get("RotationY");
        internal SensorDefinition GetMagneticFieldX() => Get("MagneticFieldX");
        internal SensorDefinition GetMagneticFieldY() => Get("MagneticFieldY");
        internal SensorDefinition GetMagneticFieldZ() => Get("MagneticFieldZ");

        /// <summary>The sensor values a graph offers first: the forward and sideways accelerations.</summary>
        internal SensorDefinition PrimarySensor() => GetLinearAccelerationX();

        /// <summary>
        /// Pairs with PrimarySensor: LinearAccelerationY is the value offered second.
        /// </summary>
        internal SensorDefinition SecondarySensor() => GetLinearAccelerationY();
    }

    internal static class SensorItemCatalog
    {
        /// <summary>
        /// The units are not used. Each call returns a new set over the same shared definitions.
        /// </summary>
        internal static SensorItemSet GetItems(Core.UnitSystem units) => new SensorItemSet();
    }

    internal static class TimeSource
    {
        /// <summary>
        /// Local time, not UTC, so timestamps taken across a daylight-saving change can step back.
        /// </summary>
        internal static DateTime GetTimestamp() => DateTime.Now;
    }
}
