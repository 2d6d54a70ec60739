using System;

namespace Core
{
    /// <summary>
    /// Base class for readings that carry a timestamp and a numeric value.
    /// </summary>
    public abstract partial class TimedReading
    {
        /// <summary>
        /// Constructor used by derived classes.
        /// </summary>
        /// <param name="pid">The identifier associated with the reading.</param>
        /// <param name="occurred">The time the reading was taken.</param>
        /// <param name="value">The numeric value associated with <paramref name="pid"/>.</param>
        internal TimedReading(PID pid, DateTime occurred, double value)
        {
            // All three values are assigned before any derived constructor body runs.
            Occurred = occurred;
            reading = pid;
            NumericValue = value;
        }

        /// <summary>
        /// The identifier associated with the reading.
        /// </summary>
        protected readonly PID reading;

        /// <summary>
        /// The time the reading was taken.
        /// </summary>
        private DateTime occurred;

        /// <summary>
        /// The result.
        /// </summary>
        private Result result;
        
        /// <summary>
        /// The numeric value.
        /// </summary>
        private double numericValue;
        
        /// <summary>
        /// The name.
        /// </summary>
        private string name;
    }
}
