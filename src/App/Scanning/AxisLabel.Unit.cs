namespace App.Scanning
{
    public partial class AxisLabel
    {
        /// <summary>The unit shown beside the name.</summary>
        public string Unit
        {
            get { return unitText; }
            set { unitText = value; }
        }
    }
}
