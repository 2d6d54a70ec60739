using System.Collections.Generic;
using ConnectionTypes;
namespace Physics
{
    internal abstract partial class CalcBase
    {
        /// <summary>The fuel the calculation is for.</summary>
        public __n8aabab9ba98811ca008e8883 Kind { get; set; }

        /// <summary>
        /// Mass of air burnt with one gram of gasoline, and grams of gasoline in a litre (the fuel
        /// density the unit conversions use).
        /// </summary>
        protected const double AirFuelRatio = 14.7;
        protected static readonly double FuelDensity = Core.UnitConversions.LitersPerHourToKilogramsPerHour(1d) * 1000d;

        /// <summary>The service 01 PIDs whose values the calculation reads.</summary>
        internal abstract int[] Pids { get; }

        /// <summary>
        /// The fuel rate in litres an hour from the values read, by PID, in metric units; null
        /// when a value it needs is missing.
        /// </summary>
        internal abstract double? Compute(IReadOnlyDictionary<int, double> values);
    }
}

namespace ConnectionTypes
{
    /// <summary>Fuel kinds a calculator can be set to.</summary>
    public enum __n8aabab9ba98811ca008e8883
    {
        Gasoline
    }
}
