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
    }
}
