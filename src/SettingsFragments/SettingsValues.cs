global using BusyDialog = Dialogs.padad;
global using PreferenceChoice = Core.ProtocolType;
using System;
using System.ComponentModel;
using System.Globalization;
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.Preference;
using Dialogs;

// The values the settings screens show and change, with the names their callers give them.

namespace App.Location
{
  /// <summary>Which units values are shown in.</summary>
  internal enum UnitSystemMode
  {
    [Description("Automatic (from the region)")]
    Automatic,
    [Description("Metric")]
    Metric,
    [Description("Imperial")]
    Imperial
  }

  /// <summary>How much a gauge's needle is smoothed.</summary>
  internal enum GaugeSmoothing
  {
    [Description("None")]
    None,
    [Description("Low")]
    Low,
    [Description("Medium")]
    Medium,
    [Description("High")]
    High
  }

  /// <summary>The grid a dashboard's gauges snap to, in points; 0 places them freely.</summary>
  internal enum SnapToGrid
  {
    [Description("Off")]
    None = 0,
    [Description("Fine")]
    Fine = 8,
    [Description("Coarse")]
    Coarse = 16
  }

  /// <summary>The unit system a unit selection stands for.</summary>
  internal class SelectionState
  {
    internal SelectionState(UnitSystemMode mode)
    {
      bool imperial = mode == UnitSystemMode.Imperial || (mode == UnitSystemMode.Automatic && !RegionInfo.CurrentRegion.IsMetric);
      UnitSystem = imperial ? Core.UnitSystem.Alternate : Core.UnitSystem.Primary;
    }

    internal Core.UnitSystem UnitSystem { get; }
  }

  internal partial class ConnectionPreferences
  {
    internal static readonly string UnitModeKey = nameof(UnitMode);
    /// <summary>The unit selection is the unit mode under the name the general settings give it.</summary>
    internal static readonly string SelectionKey = UnitModeKey;
    internal static readonly string GaugeSmoothingKey = nameof(DashboardGaugeSmoothing);
    internal static readonly string SnapToGridKey = nameof(DashboardSnapToGrid);
    internal static readonly string SimpleDashboardManagementKey = nameof(UseSimpleDashboardManagement);
    internal static readonly string EnableJ1850SafeModeKey = nameof(J1850SafeModeEnabled);

    internal UnitSystemMode UnitMode
    {
      get { return Enum.TryParse(this.jT(UnitModeKey, null), out UnitSystemMode mode) ? mode : UnitSystemMode.Automatic; }
      set { this.ju(UnitModeKey, value.ToString()); }
    }

    internal UnitSystemMode Selection => UnitMode;

    /// <summary>Values are shown in the units of the selection from now on.</summary>
    internal void ApplySelection(SelectionState selection) => AppBootstrap.Database.GetUnitSettings().SetUnitSystem(selection.UnitSystem);

    internal GaugeSmoothing DashboardGaugeSmoothing
    {
      get { return Enum.TryParse(this.jT(GaugeSmoothingKey, null), out GaugeSmoothing value) ? value : GaugeSmoothing.Low; }
      set { this.ju(GaugeSmoothingKey, value.ToString()); }
    }

    internal SnapToGrid DashboardSnapToGrid
    {
      get { return (SnapToGrid)this.jU(SnapToGridKey, 0); }
      set { this.jv(SnapToGridKey, (int)value); }
    }

    internal bool UseSimpleDashboardManagement
    {
      get { return this.jV(SimpleDashboardManagementKey, false); }
      set { this.jw(SimpleDashboardManagementKey, value); }
    }

    internal bool J1850SafeModeEnabled
    {
      get { return this.jV(EnableJ1850SafeModeKey, false); }
      set { this.jw(EnableJ1850SafeModeKey, value); }
    }
  }
}

namespace Helpers
{
  internal static class EnumHelper
  {
    internal static T[] GetValues<T>() where T : Enum => (T[])Enum.GetValues(typeof(T));

    internal static int IndexOfValue<T>(T value) where T : Enum => Array.IndexOf(GetValues<T>(), value);
  }
}

namespace WelmeBex.Mobile.Applications.Settings
{
  /// <summary>A list preference whose value is kept as an integer, as the settings read it.</summary>
  [Register("welmebex.mobile.applications.settings.IntegerListPreference")]
  internal class IntegerListPreference : ListPreference
  {
    public IntegerListPreference(Context context, IAttributeSet attrs) : base(context, attrs)
    {
    }

    protected override bool PersistString(string value) => int.TryParse(value, out int number) && PersistInt(number);

    protected override string GetPersistedString(string defaultReturnValue) =>
      Key != null && SharedPreferences.Contains(Key) ? GetPersistedInt(0).ToString() : defaultReturnValue;
  }
}

namespace Protocol
{
  /// <summary>
  /// The adapter's command settings, kept as a file in the data folder; the preferred protocol is
  /// the protocol the connection is made with (PreferenceStore.Protocol).
  /// </summary>
  internal class AdapterCommandSettings
  {
    private readonly string path;
    private Values values;

    private class Values
    {
      public bool UseCustomStartupSequence;
      public System.Collections.Generic.List<string> CustomStartupSequence = new System.Collections.Generic.List<string>();
      public bool AllowLoggingAdapterTraffic;
      public int ELMCommandTimeout = 200;
      public bool AutoPairNewAdapters = true;
      public System.Collections.Generic.List<string> UnsupportedCommands = new System.Collections.Generic.List<string>();
      public bool RememberUnsupportedCommands = true;
      public bool EnableUnsupportedCommands;
    }

    internal AdapterCommandSettings(string path)
    {
      this.path = path;
      values = System.IO.File.Exists(path) ? Newtonsoft.Json.JsonConvert.DeserializeObject<Values>(System.IO.File.ReadAllText(path)) : new Values();
    }

    private void Save() => System.IO.File.WriteAllText(path, Newtonsoft.Json.JsonConvert.SerializeObject(values));

    internal bool GetUseCustomStartupSequence() => values.UseCustomStartupSequence;
    internal void SetUseCustomStartupSequence(bool value) { values.UseCustomStartupSequence = value; Save(); }
    internal System.Collections.Generic.List<string> GetCustomStartupSequence() => values.CustomStartupSequence;
    internal bool GetAllowLoggingAdapterTraffic() => values.AllowLoggingAdapterTraffic;
    internal void SetAllowLoggingAdapterTraffic(bool value) { values.AllowLoggingAdapterTraffic = value; Save(); }
    internal int GetELMCommandTimeout() => values.ELMCommandTimeout;
    internal void SetELMCommandTimeout(int value) { values.ELMCommandTimeout = value; Save(); }
    internal bool GetAutoPairNewAdapters() => values.AutoPairNewAdapters;
    internal void SetAutoPairNewAdapters(bool value) { values.AutoPairNewAdapters = value; Save(); }
    internal System.Collections.Generic.List<string> GetUnsupportedCommands() => values.UnsupportedCommands;
    internal bool GetRememberUnsupportedCommands() => values.RememberUnsupportedCommands;
    internal void SetRememberUnsupportedCommands(bool value) { values.RememberUnsupportedCommands = value; Save(); }
    internal bool GetEnableUnsupportedCommands() => values.EnableUnsupportedCommands;
    internal void SetEnableUnsupportedCommands(bool value) { values.EnableUnsupportedCommands = value; Save(); }

    /// <summary>Whether a start-up command is sent: not while it is listed as unsupported, unless unsupported commands are enabled.</summary>
    internal bool IsSent(string command) => values.EnableUnsupportedCommands || !IsListed(command);

    /// <summary>A command the adapter refused is listed as unsupported while such commands are remembered.</summary>
    internal void Refused(string command)
    {
      if (values.RememberUnsupportedCommands && !IsListed(command))
      {
        values.UnsupportedCommands.Add(command);
        Save();
      }
    }

    /// <summary>A listed command matches whatever its spaces and case.</summary>
    private bool IsListed(string command) =>
      values.UnsupportedCommands.Exists(listed => AdapterProtocol.CommandChannel.Compact(listed) == AdapterProtocol.CommandChannel.Compact(command));

    internal Core.ProtocolType GetPreferredProtocol() => (Core.ProtocolType)(int)AppBootstrap.Config.GeneralSection.Protocol;

    /// <summary>A protocol the adapter cannot be told by number leaves the setting as it was.</summary>
    internal void SetPreferredProtocol(Core.ProtocolType value)
    {
      if (Enum.IsDefined(typeof(ConnectionTypes.ObdProtocol), (int)value))
        AppBootstrap.Config.GeneralSection.Protocol = (ConnectionTypes.ObdProtocol)(int)value;
    }
  }
}

namespace ConnectionTypes
{
  /// <summary>What the connection keeps of the adapters it has used.</summary>
  internal class AdapterSettings
  {
    /// <summary>
    /// Forgets the protocol the adapters last found, so that the next connection searches again
    /// (with J1850 safe mode just switched on or off).
    /// </summary>
    internal void ResetNewPreferredProtocolAdapters(bool safeMode) =>
      AppBootstrap.Config.GeneralSection.ProxyType = ObdProtocol.Auto;
  }
}
