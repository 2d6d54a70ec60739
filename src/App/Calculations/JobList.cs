namespace App.Calculations {
    
    public partial class JobList : global::System.Collections.IEnumerable {
        
        /// <summary>
        /// Runs once for the type, before first use, so every JobList shares the same payload
        /// string.
        /// </summary>
        static JobList() {
            payload = global::Resources.Embedded.EncodedPayloadHolder.Read();
        }
        
        internal JobList() {
        }
        
        public global::System.Collections.Generic.IEnumerator<ScheduledJob> GetEnumerator() {
            // Enumerates the jobs field as it stands at call time.
            return global::System.Linq.Enumerable.AsEnumerable(this.jobs).GetEnumerator();
        }
        
        global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() {
            // The non-generic path reuses the typed enumerator, so both yield the same sequence.
            return this.GetEnumerator();
        }
        
        private sealed class Placeholder {
            
            public Placeholder() {
            }
        }
    }
}
