using System;

namespace Core
{
    /// <summary>
    /// The time the app stamps its entries and samples with: the local time now.
    /// </summary>
    public static class Clock
    {
        public static DateTime Now()
        {
            return DateTime.Now;
        }
    }
}
