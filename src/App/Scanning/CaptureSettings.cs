namespace App.Scanning
{
    public partial class CaptureSettings
    {
        private TriggerMode o;
        private double p;
        /// <summary>
        /// Defaults to 100 when the parameterless constructor is used, while the start field
        /// defaults to zero.
        /// </summary>
        private double q = 100.0;
        
        public CaptureSettings()
        {
            
        }

        /// <summary>
        /// Stores the trigger mode and the start and end values as given; the start is not checked
        /// against the end.
        /// </summary>
        public CaptureSettings(TriggerMode mode, double start, double end)
        {
            cj = mode;
            ck = start;
            cl = end;
        }
    }
}
