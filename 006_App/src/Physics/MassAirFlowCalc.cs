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
    }
}
