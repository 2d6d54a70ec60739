// One exported setting stands under three names in the callers: x, PreferenceEntry and
// ExportedSetting.
global using PreferenceEntry = App.Location.SettingEntry;
global using ExportedSetting = App.Location.SettingEntry;
using System;
using Android.Content;

namespace App.Location
{
  /// <summary>
  /// The base of the preference sections: typed reads and writes of the shared preferences.
  /// </summary>
  internal abstract class PreferenceSectionBase
  {
    private readonly ISharedPreferences preferences;

    protected PreferenceSectionBase(ISharedPreferences preferences)
    {
      this.preferences = preferences;
    }

    protected string jT(string key, string defaultValue)
    {
      return this.preferences.GetString(key, defaultValue);
    }

    protected void ju(string key, string value)
    {
      this.preferences.Edit().PutString(key, value).Apply();
    }

    protected int jU(string key, int defaultValue)
    {
      return this.preferences.GetInt(key, defaultValue);
    }

    protected void jv(string key, int value)
    {
      this.preferences.Edit().PutInt(key, value).Apply();
    }

    protected bool jV(string key, bool defaultValue)
    {
      return this.preferences.GetBoolean(key, defaultValue);
    }

    protected void jw(string key, bool value)
    {
      this.preferences.Edit().PutBoolean(key, value).Apply();
    }
  }

  /// <summary>
  /// One setting as text: its name, and how to read and write it, for saving, loading and
  /// exporting the settings.
  /// </summary>
  internal class SettingEntry
  {
    internal string BZa { get; set; }

    internal Func<string> cZa { get; set; }

    internal Action<string> cZA { get; set; }

    internal string Name => BZa;

    internal Func<string> Getter => cZa;

    internal Action<string> Setter => cZA;
  }

  /// <summary>
  /// A setting of an enum type, kept as the member's name.
  /// </summary>
  internal class EnumSetting<TValue> : SettingEntry
  {
    internal EnumSetting(string name, Func<TValue> getter, Action<TValue> setter)
    {
      BZa = name;
      cZa = () => getter().ToString();
      cZA = value => setter((TValue)Enum.Parse(typeof(TValue), value));
    }
  }

  internal class ExportedSetting<TValue> : EnumSetting<TValue>
  {
    internal ExportedSetting(string name, Func<TValue> getter, Action<TValue> setter) : base(name, getter, setter)
    {
    }
  }

  /// <summary>A setting that is a flag.</summary>
  internal class BoolSetting : SettingEntry
  {
    internal BoolSetting(string name, Func<bool> getter, Action<bool> setter)
    {
      BZa = name;
      cZa = () => getter().ToString();
      cZA = value => setter(bool.Parse(value));
    }
  }

  /// <summary>A setting that is a number.</summary>
  internal class IntSetting : SettingEntry
  {
    internal IntSetting(string name, Func<int> getter, Action<int> setter)
    {
      BZa = name;
      cZa = () => getter().ToString();
      cZA = value => setter(int.Parse(value));
    }
  }

  /// <summary>How the adapter connects: chosen by the user, or found by itself.</summary>
  internal enum AdapterConnectMode
  {
    Manual,
    Automatic
  }

  /// <summary>The arguments of PreferenceStore.ModeChanged: the new connection mode.</summary>
  internal class ConnectionModeChangedEventArgs : EventArgs
  {
    internal ConnectionModeChangedEventArgs(ConnectionTypes.ConnectionMode mode)
    {
      Mode = mode;
    }

    internal ConnectionTypes.ConnectionMode Mode { get; }
  }

  /// <summary>The arguments of PreferenceStore.TypeChanged: the new mode type.</summary>
  internal class AdapterConnectModeChangedEventArgs : EventArgs
  {
    internal AdapterConnectModeChangedEventArgs(AdapterConnectMode value)
    {
      Value = value;
    }

    internal AdapterConnectMode Value { get; }
  }
}
