using System;

namespace GaugeAnimation
{
    /// <summary>
    /// Exponential smoothing of a gauge's shown value: each step moves the value the given share
    /// (0 to 1; 1 follows at once) of the way to the target. The first step starts at the target.
    /// </summary>
    internal class __n67586e98fad27da0b9968bc0
    {
        private readonly double share;
        private double value = double.NaN;
        private double target = double.NaN;

        internal __n67586e98fad27da0b9968bc0(double share)
        {
            this.share = Math.Max(0.01, Math.Min(1d, share));
        }

        /// <summary>The next shown value on the way to the given target.</summary>
        internal double StepTowards(double current)
        {
            __nb554d3eb4466caf0f9e959ca(current);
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
        internal void __nb554d3eb4466caf0f9e959ca(double newTarget)
        {
            target = newTarget;
        }

        /// <summary>Sets the shown value the next steps start from.</summary>
        internal void __n759a782c8358ebf6b393dc6d(double newValue)
        {
            value = newValue;
        }
    }
}
