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
    internal static class __n44224029cde5cc30babca408
    {
        /// <summary>Whether the number is even.</summary>
        internal static bool __ne9281e048d589bbb6043b12d(int value)
        {
            return value % 2 == 0;
        }
    }

    internal static class __n167fa3bd837a7c1db48f1fdd
    {
        /// <summary>Exchanges the two values.</summary>
        internal static void __n45cc3846aede66c53629ff4b<T>(ref T first, ref T second)
        {
            T kept = first;
            first = second;
            second = kept;
        }
    }
}
