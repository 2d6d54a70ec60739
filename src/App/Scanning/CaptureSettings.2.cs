namespace App.Scanning
{
    public partial class CaptureSettings
    {
        public TriggerMode cj
        {
            get { return o; }
            set { o = value; }
        }

        /// <summary>The start value.</summary>
        public double ck
        {
            get { return p; }
            set { p = value; }
        }

        /// <summary>The end value.</summary>
        public double cl
        {
            get { return q; }
            set { q = value; }
        }
    }
}
