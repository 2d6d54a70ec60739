/*
 * Calibrator averages rotation samples over a collection window and stores the negated mean in its
 * inherited X, Y and Z. Adding that offset to a later sample gives the sample relative to the
 * averaged baseline. Reset opens a window, Accumulate adds samples only while it is open, and
 * ComputeAverage closes it; the sums and the count are shared under one lock.
 */
namespace Dialogs
{
    using System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Text;

    class Calibrator : Vector3
    {
        private readonly Object sync = new Object();

        double sumX;
        double sumY;
        double sumZ;

        private bool collecting;
        internal new bool IsCollecting {
            get { return collecting; }
            private set { collecting = value; }
        }
        

        private int count;
        internal new int SampleCount {
            get { return count; }
            private set { count = value; }
        }

        internal void Reset()
        {
            base.X = 0d;
            base.Y = 0d;
            Z = 0d;

            sumX = 0d;
            sumY = 0d;
            sumZ = 0d;

            SampleCount = 0;

            IsCollecting = true;
        }

        /// <summary>
        /// The flag is cleared before the lock is taken, so new Accumulate calls stop adding, and
        /// the lock then reads the sums and the count consistently. Example: samples with X of 2
        /// and 4 give sumX 6 and n 2, so the offset X is -3. With no samples, the zeros set by
        /// Reset remain.
        /// </summary>
        internal void ComputeAverage()
        {
            IsCollecting = false;

            lock (sync)
            {
                int n = SampleCount;

                if (n > 0)
                {
                    base.X = -sumX / n;
                    base.Y = -sumY / n;
                    Z = -sumZ / n;
                }
            }
        }

        internal void Accumulate(Vector3 vector)
        {
            if (IsCollecting)
            {
                lock (sync)
                {
                    sumX += vector.X;
                    sumY += vector.Y;
                    sumZ += vector.Z;
                    SampleCount++;
                }
            }
        }

    }
}
