/*
 * Pairs one value with the time it was taken; both are fixed at construction.
 */
using System;

namespace Physics
{
    public class Reading
    {
        private readonly double value;
        private readonly DateTime timestamp;

        public Reading(double value, DateTime timestamp)
        {
            this.value = value;
            this.timestamp = timestamp;
        }
    }
}
