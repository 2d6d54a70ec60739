using System.Collections.Generic;
using Android.Content;

namespace App.Location
{
  /// <summary>
  /// The app's own settings: the licence the user accepted, the screen and the trip settings.
  /// </summary>
  internal class ConnectionPreferences : y
  {
    internal static readonly string AcceptedLicenseVersionKey = nameof(AcceptedLicenseVersion);
    internal static readonly string KeepScreenOnKey = nameof(KeepScreenOn);
    internal static readonly string ShowTipsKey = nameof(ShowTips);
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

    internal TripTracking.ContinuationTime TripContinuationTime
    {
      get { return (TripTracking.ContinuationTime)this.jU(TripContinuationTimeKey, 0); }
      set { this.jv(TripContinuationTimeKey, (int)value); }
    }

    internal bool ConnectionOption
    {
      get { return this.jV(ConnectionOptionKey, false); }
      set { this.jw(ConnectionOptionKey, value); }
    }

    internal IList<x> BuildItems()
    {
      return new List<x>
      {
        new V(KeepScreenOnKey, () => this.KeepScreenOn, value => this.KeepScreenOn = value),
        new V(ShowTipsKey, () => this.ShowTips, value => this.ShowTips = value),
        new w<TripTracking.ContinuationTime>(TripContinuationTimeKey, () => this.TripContinuationTime, value => this.TripContinuationTime = value),
        new V(ConnectionOptionKey, () => this.ConnectionOption, value => this.ConnectionOption = value),
      };
    }
  }

  /// <summary>
  /// The logging settings of the device.
  /// </summary>
  internal class DevicePreferences : y
  {
    internal DevicePreferences(ISharedPreferences preferences) : base(preferences)
    {
    }

    internal IList<x> BuildItems()
    {
      return new List<x>();
    }
  }

  /// <summary>
  /// The advanced settings; they are neither saved, loaded nor exported.
  /// </summary>
  internal class AdvancedPreferences : y
  {
    internal AdvancedPreferences(ISharedPreferences preferences) : base(preferences)
    {
    }
  }
}
