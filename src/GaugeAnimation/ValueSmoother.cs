using System;

namespace GaugeAnimation
{
    /// <summary>
    /// Exponential smoothing of a gauge's shown value: each step moves the value the given share
    /// (0 to 1; 1 follows at once) of the way to the target. The first step starts at the target.
    /// </summary>
    internal class ValueSmoother
    {
        private readonly double share;
        private double value = double.NaN;
        private double target = double.NaN;

        internal ValueSmoother(double share)
        {
            this.share = Math.Max(0.01, Math.Min(1d, share));
        }

        /// <summary>The next shown value on the way to the given target.</summary>
        internal double StepTowards(double current)
        {
            SetTarget(current);
            if (double.IsNaN(value) || double.IsNaN(target) || double.IsInfinity(value))
            {
                value = target;
            }
            else
            {
                value += share * (target - value);
            }
            return value;
        }

        /// <summary>Sets the value the steps head for.</summary>
        internal void SetTarget(double newTarget)
        {
            target = newTarget;
        }

        /// <summary>Sets the shown value the next steps start from.</summary>
        internal void SetValue(double newValue)
        {
            value = newValue;
        }
    }
}
