using System;

namespace Core
{
    public abstract partial class TimedReading
    {
        /// <summary>
        /// The parameter the reading belongs to.
        /// </summary>
        public PID Id
        {
            get { return reading; }
        }

        /// <summary>
        /// The time the reading was taken.
        /// </summary>
        public DateTime Occurred
        {
            get { return occurred; }
            private set { occurred = value; }
        }

        /// <summary>
        /// The value as the decoder computed it, in the parameter's own unit.
        /// </summary>
        public double NumericValue
        {
            get { return numericValue; }
            private set { numericValue = value; }
        }

        /// <summary>
        /// The collection of the answer this reading came with.
        /// </summary>
        internal EventCollection alsi { get; set; }

        /// <summary>
        /// Ties this reading to the first reading of its answer.
        /// </summary>
        internal void LinkToFirst(TimedReading first)
        {
            result = new Result(first);
        }

        /// <summary>
        /// The number a trouble code reading carries: its code bytes read as one big-endian number.
        /// </summary>
        internal static double GetTroubleCodeNumber(TroubleCodeStatus status)
        {
            double number = 0;
            foreach (byte part in status.Code)
            {
                number = number * 256 + part;
            }
            return number;
        }

        /// <summary>
        /// A maximum value as it is kept: rounded to the thousandth.
        /// </summary>
        internal static double RoundToThousandth(double value)
        {
            return Math.Round(value, 3);
        }

        /// <summary>
        /// A maximum flow as it is kept: rounded to the hundredth.
        /// </summary>
        internal static double RoundToHundredth(double value)
        {
            return Math.Round(value, 2);
        }
    }

    /// <summary>
    /// The reading the readings of one answer are tied to: the first of them.
    /// </summary>
    internal sealed class Result
    {
        internal Result(TimedReading lead)
        {
            Lead = lead;
        }

        internal TimedReading Lead { get; }
    }
}
