/*
 * Holds a ConnectionTypes.ConfigData in memory plus a configuration path stored under
 * ConfigSourceKey. LoadConfig reads the data from the given file, and when the file is absent or
 * reading throws it uses DefaultConfig instead. DefaultConfig chooses between two ConfigData
 * factory results by comparing jT's result for ConfigTypeKey with a StringTable string, ignoring
 * case. BuildItems exposes only the path, as one SettingEntry.
 */
using App;
using System;
using System.Collections.Generic;
using System.IO;

namespace App.Location
{
  internal partial class ConfigFileStore : PreferenceSectionBase
  {
    private static readonly string ConfigTypeKey;

    internal static readonly string ConfigSourceKey;

    private ConnectionTypes.ConfigData config;

    internal ConnectionTypes.ConfigData Config
    {
      get
      {
        return this.config;
      }
      set
      {
        this.config = value;
      }
    }

    private ConnectionTypes.ConfigData DefaultConfig
    {
      get
      {
        ConnectionTypes.ConfigData configData;
        // Any exception while choosing, including one from jT or the first factory, selects the
        // second factory result instead.
        try
        {
          string text = this.jT(ConfigFileStore.ConfigTypeKey, StringTable.fbx());
          configData = (string.Equals(StringTable.fby(), text, StringComparison.CurrentCultureIgnoreCase) ? ConnectionTypes.ConfigData.__n6cf5f9027676ce1c6f72e0f1() : ConnectionTypes.ConfigData.__nb7cce6ff55fa5103f66201f9());
        }
        catch
        {
          configData = ConnectionTypes.ConfigData.__nb7cce6ff55fa5103f66201f9();
        }
        return configData.CreateCopy();
      }
    }

    internal string ConfigPath
    {
      get
      {
        return this.jT(ConfigSourceKey, StringTable.fbw());
      }
      set
      {
        this.ju(ConfigSourceKey, value);
      }
    }

    internal void LoadConfig(string path)
    {
      if (File.Exists(path))
      {
        // An exception from ReadFromFile, such as on unreadable content or a file removed after
        // the existence check, is swallowed and the default is used.
        try
        {
          this.Config = ConnectionTypes.ConfigData.ReadFromFile(path);
        }
        catch
        {
          this.Config = this.DefaultConfig;
        }
      }
      else
      {
        this.Config = this.DefaultConfig;
      }
    }

    internal IList<SettingEntry> BuildItems()
    {
      return new List<SettingEntry>
      {
        new SettingEntry
        {
          BZa = ConfigSourceKey,
          cZa = (() => this.ConfigPath),
          cZA = delegate(string value)
          {
            this.ConfigPath = value;
          }
        }
      };
    }

    internal ConfigFileStore(Android.Content.ISharedPreferences preferences) : base(preferences)
    {
    }

    static ConfigFileStore()
    {
      ConfigFileStore.ConfigTypeKey = StringTable.fbu();
      ConfigFileStore.ConfigSourceKey = StringTable.fbv();
    }
  }
}
