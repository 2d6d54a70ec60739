namespace Physics
{
    /// <summary>
    /// A calculator kind selected by CalcMethod.DirectFuelRate.
    /// </summary>
    internal class DirectFuelRateCalc : CalcBase
    {
        public DirectFuelRateCalc()
        {
        }

        /// <summary>PID 0x5E: the engine's fuel rate, in litres an hour.</summary>
        internal override int[] Pids => new[] { 0x5E };

        internal override double? Compute(System.Collections.Generic.IReadOnlyDictionary<int, double> values)
        {
            return values.TryGetValue(0x5E, out double rate) ? rate : (double?)null;
        }
    }
}
