/*
 * Measures how long repeated Start/Stop intervals take and keeps their running mean in
 * milliseconds. Each Stop call adds one interval to a shared total and count. ToString formats the
 * timer's name with that mean.
 */
using System;

namespace App.Fragments
{
    internal class AverageTimer
    {
        private double totalMilliseconds;
        private int count;
        private bool running;
        private DateTime startTime;
        private readonly string name;

        internal AverageTimer(string name = "Timer")
        {
            this.name = name;
        }
        internal void Start()
        {
            startTime = DateTime.Now;
            running = true;
        }
        /// <summary>
        /// A Stop call without a matching Start does nothing, so one interval is counted at most
        /// once.
        /// </summary>
        internal void Stop()
        {
            if (running)
            {
                totalMilliseconds += (DateTime.Now - startTime).TotalMilliseconds;
                count++;
                running = false;
            }
        }
        /// <summary>
        /// The running flag is left as it is, so an interval already in progress is then measured
        /// from the moment of the reset.
        /// </summary>
        internal void Reset()
        {
            totalMilliseconds = 0;
            count = 0;
            startTime = DateTime.Now;
        }
        public override string ToString()
        {
            return string.Format(StringTable.DecodeText144(), name, AverageMilliseconds);
        }
        /// <summary>
        /// Returns zero until an interval is counted; intervals of 10 ms and 30 ms give 20.
        /// </summary>
        internal double AverageMilliseconds { get { if (count == 0) return 0; return totalMilliseconds / (double)count; } }
        internal int Count { get { return count; } }
    }
}
