using System;
using App;

namespace Core
{
    /// <summary>
    /// A reading that can be shown as text, with or without a unit.
    /// </summary>
    public partial class FormattedReading : TimedReading
    {
        private UnitSystem unitSystem;

        /// <summary>
        /// Instantiates an object.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="occurred">The time the reading was taken.</param>
        /// <param name="value">The numeric value.</param>
        public FormattedReading(PID id, DateTime occurred, double value)
            : base(id, occurred, value)
        {
        }

        /// <summary>
        /// Returns the value, followed by its unit when there is one.
        /// </summary>
        /// <returns>
        /// The text representing the reading.
        /// </returns>
        public override string ToString()
        {
            // A null or whitespace unit gives just the value, without the format string.
            if (string.IsNullOrWhiteSpace(UnitText))
            {
                return DisplayValue.ToString();
            }
            return string.Format(StringTable.ValueWithUnitFormat(), DisplayValue, UnitText);
        }
    }
}
