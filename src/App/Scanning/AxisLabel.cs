/*
 * Pairs an axis name, fixed once constructed, with a unit that is set through the Unit property
 * rather than directly.
 */
namespace App.Scanning
{
    public partial class AxisLabel
    {
        private readonly string axisName;
        private string unitText;
        private string ca;

        public AxisLabel(string name, string unit)
        {
            axisName = name;
            Unit = unit;
        }
    }
}
