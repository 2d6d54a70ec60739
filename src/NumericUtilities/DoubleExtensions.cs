using System;

namespace NumericUtilities
{
    /// <summary>Comparisons of measured values, which are never exact.</summary>
    internal static class DoubleExtensions
    {
        internal static bool NearlyEquals(double first, double second, double tolerance)
        {
            return Math.Abs(first - second) <= tolerance;
        }
    }
}

namespace __n4d7b3ef7300acf70c892d832
{
    internal static class ParityHelper
    {
        /// <summary>Whether the number is even.</summary>
        internal static bool IsEven(int value)
        {
            return value % 2 == 0;
        }
    }

    internal static class SwapHelper
    {
        /// <summary>Exchanges the two values.</summary>
        internal static void Swap<T>(ref T first, ref T second)
        {
            T kept = first;
            first = second;
            second = kept;
        }
    }
}
