namespace App.Scanning
{
    public partial class AxisLabel
    {
        private readonly string bx;
        private string bz;
        private string ca;

        public AxisLabel(string name, string unit)
        {
            bx = name;
            // The name is fixed after construction; only the unit field can be reassigned later.
            ed = unit;
        }
    }
}
