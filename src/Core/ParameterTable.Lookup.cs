using System;
using System.Collections.Generic;
using System.Linq;

namespace Core
{
    public partial class ParameterTable
    {
        private Dictionary<int, List<ParameterDefinition>> byNumber;

        /// <summary>
        /// Every slot of the table, in slot order.
        /// </summary>
        internal IEnumerable<ParameterDefinition> Items
        {
            get { return new ItemEnumerator(-2) { Owner = this }; }
        }

        /// <summary>
        /// Returns the index-th parameter (from 0) that carries the given number under the parent,
        /// or null when there is none. Parameters of one number come in the order of their
        /// positions within the reply.
        /// </summary>
        public static ParameterDefinition Find(PID parent, int pid, int index)
        {
            if (parent != PID.Standard || index < 0)
            {
                return null;
            }
            List<ParameterDefinition> found;
            if (!ModelComponent.ModelPresets.Index().TryGetValue(pid, out found) || index >= found.Count)
            {
                return null;
            }
            return found[index];
        }

        private Dictionary<int, List<ParameterDefinition>> Index()
        {
            lock (this)
            {
                if (byNumber == null)
                {
                    byNumber = Items.OrderBy(p => p.Position).GroupBy(p => p.SensorNumber).ToDictionary(g => g.Key, g => g.ToList());
                }
                return byNumber;
            }
        }

        private sealed partial class ItemEnumerator
        {
            private int initialState;
            private readonly int initialThreadId;
            private ParameterDefinition current;

            internal ParameterTable Owner;

            /// <summary>
            /// State -2 is a fresh sequence that GetEnumerator may hand out itself; 0 is a cursor
            /// at the first slot.
            /// </summary>
            internal ItemEnumerator(int initialState)
            {
                this.initialState = initialState;
                this.initialThreadId = Environment.CurrentManagedThreadId;
            }

            void IDisposable.Dispose()
            {
            }
        }
    }
}
