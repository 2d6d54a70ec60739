namespace App.Calculations {
    
    public partial class ScheduledJob {
        
        /// <summary>
        /// Readonly: fixed once construction finishes, and only a constructor or initializer can
        /// set it.
        /// </summary>
        private readonly int maxAttempts;
    }
}
