using System;
namespace Sampling
{
    public partial class Statistics
    {
        /// <summary>Takes one value into the minimum, maximum, total and count.</summary>
        internal void AddValue(double value)
        {
            this.minimum = this.count == 0 ? value : Math.Min(this.minimum, value);
            this.maximum = this.count == 0 ? value : Math.Max(this.maximum, value);
            this.total += value;
            this.count++;
        }
    }
}
