/*
 * Event arguments carrying a value, a rate, a timestamp and an isFinal flag. The three-argument
 * constructor chains to the four-argument one with isFinal false, so a sample is non-final unless
 * stated.
 */
using System;

namespace Physics
{
    public class SampleArgs : EventArgs
    {
        private readonly double value;
        private readonly double rate;
        private readonly DateTime timestamp;
        private readonly bool isFinal;

        public SampleArgs(double value, double rate, DateTime timestamp) : this(value, rate, timestamp, false)
        {
        }

        public SampleArgs(double value, double rate, DateTime timestamp, bool isFinal)
        {
            this.value = value;
            this.rate = rate;
            this.timestamp = timestamp;
            this.isFinal = isFinal;
        }
    }
}
