namespace App.Scanning
{
    public partial class AxisLabel
    {
        /// <summary>The unit shown beside the name.</summary>
        public string ed
        {
            get { return bz; }
            set { bz = value; }
        }
    }
}
