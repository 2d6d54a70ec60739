/*
 * Keeps a bounded queue of float samples with a running sum, guarded by a lock object. The
 * one-argument constructor passes mode false.
 */
using System.Collections.Generic;
using Runtime;
namespace Sampling
{
    public partial class Averager
    {
        private readonly object syncRoot = new object();
        private readonly Queue<float> samples;
        private float sum;
        private readonly int capacity;
        private readonly bool mode;

        public Averager(int capacity) : this(capacity, false)
        {
        }

        public Averager(int capacity, bool mode)
        {
            this.mode = mode;
            this.capacity = capacity;
            // A non-positive capacity, for example 0 or -5, becomes 1, so the queue is sized for
            // at least one sample.
            if (this.Capacity <= 0)
            {
                this.capacity = 1;
            }
            this.samples = new Queue<float>(this.Capacity);
        }
    }
}
