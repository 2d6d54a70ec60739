/*
 * Holds a trigger mode and start and end values. The parameterless constructor leaves them at
 * Auto, zero and 100, while the other constructor sets them through the properties.
 */
namespace App.Scanning
{
    public partial class CaptureSettings
    {
        private TriggerMode triggerMode;
        private double startValue;
        private double endValue = 100.0;
        
        public CaptureSettings()
        {
            
        }

        public CaptureSettings(TriggerMode mode, double start, double end)
        {
            Trigger = mode;
            StartValue = start;
            EndValue = end;
        }
    }
}
