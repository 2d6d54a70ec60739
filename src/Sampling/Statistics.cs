/*
 * Tracks the minimum, maximum, total and count of values, seeded with one value through AddValue
 * in the constructor.
 */
using Runtime;
namespace Sampling
{
    public partial class Statistics
    {
        private readonly static double epsilon = 0.001;
        private double minimum;
        private double maximum;
        private double total;
        private double count;

        public Statistics(double initialValue)
        {
            this.AddValue(initialValue);
        }
    }
}
