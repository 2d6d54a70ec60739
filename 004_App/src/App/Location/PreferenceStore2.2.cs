namespace App.Location
{
    /// <summary>
    /// The callers know the sections also under other names.
    /// </summary>
    partial class PreferenceStore2
    {
        internal PreferenceStore cZa => general;

        internal ConnectionPreferences cZA => connection;

        internal ConnectionPreferences Account => connection;

        internal DevicePreferences Logging => device;
    }
}
