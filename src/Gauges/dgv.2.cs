using Android.Graphics;

namespace Gauges
{
    internal partial class dgv
    {
        private B bgk;

        /// <summary>The value fed, and the value shown on the way to it.</summary>
        protected double BZa;

        private double a;

        private GaugeAnimation.ValueSmoother bgi;

        /// <summary>The rule the shown value meets, whose colour fills the panel.</summary>
        private ThresholdRule bgj;

        private bool bln;

        private Path bgl;

        private float bgm;

        private Typeface bgn;
    }
}
