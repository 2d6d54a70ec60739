namespace Dialogs
{
    /// <summary>
    /// The callers know some services under other names.
    /// </summary>
    internal static partial class AppBootstrap
    {
        internal static App.Location.ErrorReporter ErrorReporter => Profile;

        internal static Descriptors.ObdContext Platform2 => Database;

        internal static App.Location.PreferenceStore2 Preferences2 => Config;

        internal static ConnectionManager ConnectionService => Preferences;
    }
}
