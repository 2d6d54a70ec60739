using Android.Graphics;

namespace Gauges
{
    internal partial class cgv
    {
        /// <summary>The heading last drawn, and the values before it.</summary>
        private double lastHeading;

        private double BZA;

        private double BZB;

        private double BZb;

        private double BZc;

        private Path starPointPath;
    }
}
