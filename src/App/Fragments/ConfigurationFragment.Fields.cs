namespace App.Fragments
{
    /// <summary>The state of the item statistics.</summary>
    internal partial class ConfigurationFragment
    {
        private App.Location.PersistentItemList configuration;
        private App.Location.PersistentItemList pendingConfiguration;
        private bool loading;
        private bool selected;
        private bool permissionRequested;
        private global::Dialogs.PermissionRequester permissionRequester;
        /// <summary>
        /// Readonly, so one throttle serves the fragment for its whole lifetime.
        /// </summary>
        private readonly Logging.RateLimiter statisticsThrottle;
    }
}
