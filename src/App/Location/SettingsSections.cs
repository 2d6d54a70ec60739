using System.Collections.Generic;
using Android.Content;

namespace App.Location
{
  /// <summary>
  /// The app's own settings: the licence the user accepted, the screen and the trip settings.
  /// </summary>
  internal partial class ConnectionPreferences : PreferenceSectionBase
  {
    internal static readonly string AcceptedLicenseVersionKey = nameof(AcceptedLicenseVersion);
    internal static readonly string KeepScreenOnKey = nameof(KeepScreenOn);
    internal static readonly string ShowTipsKey = nameof(ShowTips);
    internal static readonly string ShowMenuButtonKey = nameof(ShowMenuButton);
    internal static readonly string TripContinuationTimeKey = nameof(TripContinuationTime);
    internal static readonly string ConnectionOptionKey = nameof(ConnectionOption);

    internal ConnectionPreferences(ISharedPreferences preferences) : base(preferences)
    {
    }

    /// <summary>The version of the licence agreement the user accepted; 0 when none.</summary>
    internal int AcceptedLicenseVersion
    {
      get { return this.jU(AcceptedLicenseVersionKey, 0); }
      set { this.jv(AcceptedLicenseVersionKey, value); }
    }

    internal bool KeepScreenOn
    {
      get { return this.jV(KeepScreenOnKey, true); }
      set { this.jw(KeepScreenOnKey, value); }
    }

    internal bool ShowTips
    {
      get { return this.jV(ShowTipsKey, true); }
      set { this.jw(ShowTipsKey, value); }
    }

    /// <summary>Whether the screens show their menu button on a device with a menu key too.</summary>
    internal bool ShowMenuButton
    {
      get { return this.jV(ShowMenuButtonKey, false); }
      set { this.jw(ShowMenuButtonKey, value); }
    }

    internal TripTracking.ContinuationTime TripContinuationTime
    {
      get { return (TripTracking.ContinuationTime)this.jU(TripContinuationTimeKey, 0); }
      set { this.jv(TripContinuationTimeKey, (int)value); }
    }

    internal string Identity
    {
      get { return this.jT(nameof(Identity), string.Empty); }
      set
      {
        if (value != this.Identity)
        {
          this.ju(nameof(Identity), value);
          this.IdentityChanged?.Invoke(this, new IdentityChangedEventArgs(value));
        }
      }
    }

    /// <summary>Raised when the user's identity for the servers changes.</summary>
    internal event System.EventHandler<IdentityChangedEventArgs> IdentityChanged;

    /// <summary>Whether errors of the servers are kept from the user.</summary>
    internal bool IsSilent
    {
      get { return this.jV(nameof(IsSilent), false); }
      set { this.jw(nameof(IsSilent), value); }
    }

    /// <summary>Whether the notice about unsupported scan tools is shown.</summary>
    internal bool cZJ
    {
      get { return this.jV(nameof(cZJ), true); }
      set { this.jw(nameof(cZJ), value); }
    }

    /// <summary>Whether the adapter's firmware is checked for updates after connecting.</summary>
    internal bool cZk
    {
      get { return this.jV(nameof(cZk), true); }
      set { this.jw(nameof(cZk), value); }
    }

    /// <summary>Whether the user agreed to register the adapters they connect.</summary>
    internal bool cZl
    {
      get { return this.jV(nameof(cZl), false); }
      set { this.jw(nameof(cZl), value); }
    }

    /// <summary>How many times the app connected to a vehicle.</summary>
    internal int LaunchCount
    {
      get { return this.jU(nameof(LaunchCount), 0); }
      set { this.jv(nameof(LaunchCount), value); }
    }

    internal int cZd { get { return this.LaunchCount; } set { this.LaunchCount = value; } }

    internal bool ConnectionOption
    {
      get { return this.jV(ConnectionOptionKey, false); }
      set { this.jw(ConnectionOptionKey, value); }
    }

    internal IList<SettingEntry> BuildItems()
    {
      return new List<SettingEntry>
      {
        new BoolSetting(KeepScreenOnKey, () => this.KeepScreenOn, value => this.KeepScreenOn = value),
        new BoolSetting(ShowTipsKey, () => this.ShowTips, value => this.ShowTips = value),
        new EnumSetting<TripTracking.ContinuationTime>(TripContinuationTimeKey, () => this.TripContinuationTime, value => this.TripContinuationTime = value),
        new BoolSetting(ConnectionOptionKey, () => this.ConnectionOption, value => this.ConnectionOption = value),
      };
    }
  }

  /// <summary>
  /// The logging settings of the device.
  /// </summary>
  internal class DevicePreferences : PreferenceSectionBase
  {
    internal static readonly string LoggingModeKey = nameof(LoggingMode);
    internal static readonly string LoggingControlKey = nameof(LoggingControl);
    internal static readonly string LoggingIntervalKey = nameof(LoggingInterval);

    internal DevicePreferences(ISharedPreferences preferences) : base(preferences)
    {
    }

    /// <summary>Whether logging is on: unless Logging control is set to none.</summary>
    internal bool IsEnabled => LoggingControl != Protocol.LogKind.None;

    /// <summary>Which values are logged.</summary>
    internal Protocol.ItemCollection LoggingMode
    {
      // Kept as the member's name, as the logging settings' list stores it.
      get { return System.Enum.TryParse(this.jT(LoggingModeKey, null), out Protocol.ItemCollection mode) ? mode : Protocol.ItemCollection.Manual; }
      set { this.ju(LoggingModeKey, value.ToString()); }
    }

    /// <summary>Whether logging starts by itself or by hand.</summary>
    internal Protocol.LogKind LoggingControl
    {
      get { return (Protocol.LogKind)this.jU(LoggingControlKey, 0); }
      set { this.jv(LoggingControlKey, (int)value); }
    }

    internal Protocol.LoggingInterval LoggingInterval
    {
      // Kept as the number in text, as the logging settings' list stores it.
      get { return int.TryParse(this.jT(LoggingIntervalKey, null), out int interval) ? (Protocol.LoggingInterval)interval : Protocol.LoggingInterval.Second; }
      set { this.ju(LoggingIntervalKey, ((int)value).ToString()); }
    }

    internal Protocol.ItemCollection Items => LoggingMode;

    internal Protocol.LogKind Kind => LoggingControl;

    internal Protocol.LoggingInterval Level => LoggingInterval;

    internal IList<SettingEntry> BuildItems()
    {
      return new List<SettingEntry>
      {
        new EnumSetting<Protocol.ItemCollection>(LoggingModeKey, () => this.LoggingMode, value => this.LoggingMode = value),
        new EnumSetting<Protocol.LogKind>(LoggingControlKey, () => this.LoggingControl, value => this.LoggingControl = value),
        new EnumSetting<Protocol.LoggingInterval>(LoggingIntervalKey, () => this.LoggingInterval, value => this.LoggingInterval = value),
      };
    }
  }

  /// <summary>
  /// The advanced settings; they are neither saved, loaded nor exported.
  /// </summary>
  internal class AdvancedPreferences : PreferenceSectionBase
  {
    internal AdvancedPreferences(ISharedPreferences preferences) : base(preferences)
    {
    }
  }
}

namespace App.Location
{
  internal class IdentityChangedEventArgs : System.EventArgs
  {
    internal IdentityChangedEventArgs(string identity)
    {
      Identity = identity;
    }

    internal string Identity { get; }
  }
}
