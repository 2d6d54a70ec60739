/*
 * Event arguments that carry one StatisticsSnapshot, stored at construction and never reassigned.
 */
using System;

namespace App.Calculations
{
    public class ValueEventArgs : EventArgs
    {
        private readonly StatisticsSnapshot snapshot;

        public ValueEventArgs(StatisticsSnapshot snapshot)
        {
            this.snapshot = snapshot;
        }
    }
}
