namespace Physics
{
    /// <summary>
    /// Each instance starts with its ratio and density set to the shared base values.
    /// </summary>
    public class FuelModel
    {
        public static readonly double BaseRatio = 2;
        public static readonly double DensityFactor = 0.65;
        private double ratio = BaseRatio;
        private double density = DensityFactor;
        public FuelModel()
        {
        }

        /// <summary>The engine's displacement in litres: the model's base ratio.</summary>
        internal double Displacement => ratio;

        /// <summary>The share of the displacement filled each intake: the model's density factor.</summary>
        internal double Efficiency => density;
    }
}
