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
    }
}
