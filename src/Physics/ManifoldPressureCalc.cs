namespace Physics
{
    /// <summary>
    /// Adds a fuel model and constants for gas computations.
    /// </summary>
    internal class ManifoldPressureCalc : MassAirFlowCalc
    {
        private readonly FuelModel fuelModel = new FuelModel();

        /// <summary>
        /// Universal gas constant, J/(mol·K).
        /// </summary>
        private static readonly double gasConstant = 8.314;
        /// <summary>
        /// Molar mass of air, g/mol.
        /// </summary>
        private static readonly double airMolarMass = 28.97;
        public ManifoldPressureCalc()
        {
        }

        /// <summary>PIDs 0x0B, 0x0C and 0x0F: the manifold pressure (kPa), engine speed (rpm) and intake air temperature (°C).</summary>
        internal override int[] Pids => new[] { 0x0B, 0x0C, 0x0F };

        /// <summary>
        /// The air the engine draws, from the ideal gas law: each second it fills its displacement
        /// (rpm / 120 times, one intake each two turns) to the model's efficiency, at the manifold's
        /// pressure and the intake air's temperature.
        /// </summary>
        internal override double? Compute(System.Collections.Generic.IReadOnlyDictionary<int, double> values)
        {
            if (!values.TryGetValue(0x0B, out double pressure) || !values.TryGetValue(0x0C, out double rpm) || !values.TryGetValue(0x0F, out double intakeTemperature))
                return null;
            double moles = pressure * fuelModel.Displacement * fuelModel.Efficiency * rpm / 120 / (gasConstant * (intakeTemperature + 273.15));
            return FromAirFlow(moles * airMolarMass);
        }
    }
}
