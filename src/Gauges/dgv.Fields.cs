using Android.Graphics;

namespace Gauges
{
    internal partial class dgv
    {
        private DigitalGaugeModel model;

        /// <summary>The value fed, and the value shown on the way to it.</summary>
        protected double currentValue;

        private double displayValue;

        private GaugeAnimation.ValueSmoother valueSmoother;

        /// <summary>The rule the shown value meets, whose colour fills the panel.</summary>
        private ThresholdRule activeRule;

        private bool ruleChanged;

        private Path valueTextPath;

        private float labelOffset;

        private Typeface valueTypeface;
    }
}
