namespace App.Calculations {
    
    public partial class JobList {
        
        private static readonly string payload;
        
        /// <summary>
        /// Created with each instance and never replaced. Only the items in the list can change.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ScheduledJob> jobs = new global::System.Collections.Generic.List<ScheduledJob>();
    }
}
