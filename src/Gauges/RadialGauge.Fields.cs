using Android.Graphics;

namespace Gauges
{
    internal partial class RadialGauge
    {
        private DialGaugeModel model;

        private PanelLayoutLocation layout;

        private double currentValue;

        /// <summary>Whether the next value starts the min and max markers anew.</summary>
        private bool resetPending = true;

        private double DisplayValue;

        private double DisplayMin;

        private double DisplayMax;

        private double AnimatedMin;

        private double AnimatedMax;

        private GaugeAnimation.ValueSmoother needleAnimator;

        private GaugeAnimation.ValueSmoother minAnimator;

        private GaugeAnimation.ValueSmoother maxAnimator;

        /// <summary>The rule the shown value meets, whose colour fills the face.</summary>
        private ThresholdRule activeBand;

        private bool bandChanged;

        private Path markerPath;

        private Path needlePath;

        private Path textPath;

        private Path sectionPath;
    }
}
