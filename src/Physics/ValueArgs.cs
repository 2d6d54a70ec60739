/*
 * Event arguments holding a single double, fixed at construction.
 */
using System;

namespace Physics
{
    public class ValueArgs : EventArgs
    {
        private readonly double value;
        public ValueArgs(double value)
        {
            this.value = value;
        }
    }
}
