namespace WelmeBex.Mobile.Applications
{
    public partial class Resource
    {
        public partial class Xml
        {
            /// <summary>The adapter's configuration screen (obdlinkconfiguration_preferences).</summary>
            public const int SettingsIxtaVelConfigurationPreferencesFragmentLayout = obdlinkconfiguration_preferences;
        }
    }
}
