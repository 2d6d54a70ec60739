namespace App.Location
{
    /// <summary>The settings the adapter setup wizard reads and sets.</summary>
    partial class PreferenceStore2
    {
        internal PreferenceStore Instance => general;

        internal PreferenceStore AppSettings => general;

        internal PreferenceStore CurrentConfiguration => general;

        internal PreferenceStore Adapter => general;
    }

    internal partial class PreferenceStore
    {
        /// <summary>Whether the app was set up: true until the setup wizard's connection test succeeds.</summary>
        internal bool IsFirstRun
        {
            get { return this.jV(nameof(IsFirstRun), true); }
            set { this.jw(nameof(IsFirstRun), value); }
        }

        /// <summary>Whether the user was told why the app uses the location.</summary>
        internal bool LocationDisclosureShown
        {
            get { return this.jV(nameof(LocationDisclosureShown), false); }
            set { this.jw(nameof(LocationDisclosureShown), value); }
        }

        internal bool HasDisclosedLocationUsage => LocationDisclosureShown;

        /// <summary>The link to the adapter chosen in the setup wizard.</summary>
        internal ConnectionTypes.ConnectionMode InterfaceType { get { return this.Mode; } set { this.Mode = value; } }

        internal ConnectionTypes.ConnectionMode Type => this.Mode;
    }
}
