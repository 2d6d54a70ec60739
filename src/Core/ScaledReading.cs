using System;

namespace Core
{
    /// <summary>
    /// A formatted reading tied to a unit system.
    /// </summary>
    public class ScaledReading : FormattedReading
    {
        /// <summary>
        /// Instantiates an object, stamped with the current time.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="value">The numeric value.</param>
        /// <param name="units">The unit system.</param>
        public ScaledReading(PID id, double value, UnitSystem units)
            : this(id, ThrottleTimer.Now, value, units)
        {
        }

        /// <summary>
        /// Instantiates an object.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="occurred">The time the reading was taken.</param>
        /// <param name="value">The numeric value.</param>
        /// <param name="units">The unit system.</param>
        public ScaledReading(PID id, DateTime occurred, double value, UnitSystem units)
            : base(id, occurred, value)
        {
            // Readings made through the shorter constructor are stamped with ThrottleTimer.Now at
            // construction.
            Units = units;
        }
    }
}
