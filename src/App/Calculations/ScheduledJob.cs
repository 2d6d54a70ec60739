namespace App.Calculations {
    
    
    public partial class ScheduledJob : global::JobBase {
        
        /// <summary>
        /// Every job built here is periodic and passes true to the base. A failing job gets two
        /// attempts unless the caller sets maxAttempts.
        /// </summary>
        internal ScheduledJob(string name, int interval, global::JobSchedule schedule, global::JobHandler handler, global::JobCallback callback, int maxAttempts=2) : 
                base(name, interval, true, global::JobMode.Periodic, schedule, handler, callback) {
            this.maxAttempts = maxAttempts;
        }
    }
}
