/*
 * Extends ValueArgs with the value's timestamp; the base class keeps the value itself.
 */
using System;

namespace Physics
{
    public class TimedValueArgs : ValueArgs
    {
        private readonly DateTime timestamp;

        public TimedValueArgs(double value, DateTime timestamp) : base(value)
        {
            this.timestamp = timestamp;
        }
    }
}
