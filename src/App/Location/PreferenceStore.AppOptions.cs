namespace App.Location
{
  internal partial class PreferenceStore
  {
    /// <summary>The readiness standard the monitors are judged by (kept for the run: its key is not known).</summary>
    internal ConnectionTypes.Vehicle2 ReadinessStandard { get; set; } = ConnectionTypes.MonitorStatuses.GetSupportedStatuses()[0];

    // The connection code knows these settings under short names.
    internal ConnectionTypes.ConnectionMode cZA { get { return this.Mode; } set { this.Mode = value; } }

    internal global::Dialogs.LocationKind cZB { get { return this.Location; } set { this.Location = value; } }

    internal ConnectionTypes.ProfileSettings cZH => this.Profile;

    internal ConnectionTypes.UsbConnectionSettings cZj => this.Auth;

    /// <summary>The protocol chosen in the settings.</summary>
    internal ConnectionTypes.ObdProtocol cZc { get { return this.Protocol; } set { this.Protocol = value; } }

    /// <summary>The protocol last found, the fallback of an automatic search.</summary>
    internal ConnectionTypes.ObdProtocol cZC { get { return this.ProxyType; } set { this.ProxyType = value; } }

    internal AdapterConnectMode cZE { get { return this.ModeValue; } set { this.ModeValue = value; } }

    /// <summary>Whether a vehicle's own protocol is used when the setting says automatic.</summary>
    internal bool cZd => this.Remember;

    /// <summary>Whether a lost connection is made again.</summary>
    internal bool cZD => this.Reconnect;

    /// <summary>Whether the app connects without showing its progress.</summary>
    internal bool cZf => this.Hidden;

    /// <summary>Whether every bonded device is offered, not only adapters.</summary>
    internal bool cZJ => this.Flag;

    /// <summary>The kind of Wi-Fi adapter chosen.</summary>
    internal global::Dialogs.LocationKind AdapterType => this.Location;

    internal bool HasBeenRated
    {
      get { return this.jV(nameof(HasBeenRated), false); }
      set { this.jw(nameof(HasBeenRated), value); }
    }

    internal bool HasAskedAboutSendingUsageInfo
    {
      get { return this.jV(nameof(HasAskedAboutSendingUsageInfo), false); }
      set { this.jw(nameof(HasAskedAboutSendingUsageInfo), value); }
    }

    internal bool SendUsageInformation
    {
      get { return this.jV(nameof(SendUsageInformation), false); }
      set { this.jw(nameof(SendUsageInformation), value); }
    }

    /// <summary>How many times the user was asked for the location.</summary>
    internal int LocationPermissionCount
    {
      get { return this.jU(nameof(LocationPermissionCount), 0); }
      set { this.jv(nameof(LocationPermissionCount), value); }
    }

    /// <summary>Remembers the Bluetooth device to connect to.</summary>
    internal void SetBluetoothDeviceAddress(string address) => this.ApplyProfile(address);

    /// <summary>Whether the session keeps logging while no screen shows values.</summary>
    internal bool SessionMode
    {
      get { return this.jV(nameof(SessionMode), false); }
      set { this.jw(nameof(SessionMode), value); }
    }

    /// <summary>Whether the screens share one set of requested values.</summary>
    internal bool SharedMode
    {
      get { return this.jV(nameof(SharedMode), true); }
      set { this.jw(nameof(SharedMode), value); }
    }

    internal bool GeneralOption
    {
      get { return this.jV(nameof(GeneralOption), false); }
      set { this.jw(nameof(GeneralOption), value); }
    }

    internal bool DisplayOption
    {
      get { return this.jV(nameof(DisplayOption), false); }
      set { this.jw(nameof(DisplayOption), value); }
    }

    /// <summary>Whether the user picks the control module to talk to when a vehicle has several.</summary>
    internal bool PromptForEcu
    {
      get { return this.jV(nameof(PromptForEcu), false); }
      set { this.jw(nameof(PromptForEcu), value); }
    }
  }
}
