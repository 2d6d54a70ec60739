namespace App.Scanning
{
    public partial class CaptureSettings
    {
        /// <summary>
        /// Accepts any value without checking.
        /// </summary>
        public TriggerMode Trigger
        {
            get { return triggerMode; }
            set { triggerMode = value; }
        }

        /// <summary>The start value.</summary>
        public double StartValue
        {
            // Neither setter checks StartValue against EndValue, so they can be set in any order.
            get { return startValue; }
            set { startValue = value; }
        }

        /// <summary>The end value.</summary>
        public double EndValue
        {
            get { return endValue; }
            set { endValue = value; }
        }
    }
}
