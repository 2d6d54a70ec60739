namespace Physics
{
    /// <summary>
    /// Scale and Offset both start at 1.
    /// </summary>
    internal class MassAirFlowCalc : CalcBase
    {
        protected double Scale = 1;
        protected double Offset = 1;

        public MassAirFlowCalc()
        {
        }

        /// <summary>PID 0x10: the mass air flow, in grams a second.</summary>
        internal override int[] Pids => new[] { 0x10 };

        internal override double? Compute(System.Collections.Generic.IReadOnlyDictionary<int, double> values)
        {
            return values.TryGetValue(0x10, out double airFlow) ? FromAirFlow(airFlow) : (double?)null;
        }

        /// <summary>Litres an hour of fuel burnt with the air flowing in grams a second.</summary>
        protected double FromAirFlow(double airFlow)
        {
            return airFlow * Scale * 3600 / (AirFuelRatio * FuelDensity);
        }
    }
}
