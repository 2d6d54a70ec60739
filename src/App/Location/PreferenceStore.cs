/*
 * Exposes typed connection preferences on top of the base section: getters call jT, jU or jV with
 * a key from StringTable and a second argument, and setters pass the key and new value to ju, jv
 * or jw. Getters turn stored text into enums, an IP endpoint, profile settings or USB settings,
 * falling back to defaults where text fails to parse, though Protocol and ModeValue throw on
 * unknown names. The Mode and ModeValue setters raise ModeChanged and TypeChanged on a change.
 * BuildItems and BuildProfileItems wrap the same keys as SettingEntry objects holding getter and
 * setter delegates.
 */
using App;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;

namespace App.Location
{
  internal partial class PreferenceStore : PreferenceSectionBase
  {
    internal static readonly string ModeKey;

    internal static readonly string ProtocolKey;

    private static readonly string ProxyTypeKey;

    internal static readonly string AutoConnectKey;

    internal static readonly string AddressKey;

    internal static readonly string PortKey;

    internal static readonly string LocationKey;

    internal static readonly string AutoUpdateKey;

    internal static readonly string LegacyKey;

    internal static readonly string NotifyKey;

    internal static readonly string RetryCountKey;

    internal static readonly string SecureKey;

    internal static readonly string HiddenKey;

    internal static readonly string ModeTypeKey;

    internal static readonly string MeteredKey;

    internal static readonly string LastSsidKey;

    private static readonly string FlagKey;

    /// <summary>
    /// Backing delegates for the two events; the accessors below replace them whole rather than
    /// changing them in place.
    /// </summary>
    private EventHandler<ConnectionModeChangedEventArgs> modeChanged;

    private EventHandler<AdapterConnectModeChangedEventArgs> typeChanged;

    internal static readonly string ThemeKey;

    internal static readonly string SyncKey;

    internal static readonly string TimeoutKey;

    internal static readonly string BackupKey;

    internal static readonly string DebugKey;

    internal static readonly string OffsetKey;

    internal static readonly string CacheKey;

    internal static readonly string ProfileKey;

    internal static readonly string RememberKey;

    internal static readonly string AuthUserKey;

    internal static readonly string AuthModeKey;

    internal static readonly string ReconnectKey;

    internal static readonly string LastUsbProductKey;

    private static readonly string ExperimentalKey;

    internal event EventHandler<ConnectionModeChangedEventArgs> ModeChanged
    {
      add
      {
        // Lock-free subscribe: Delegate.Combine builds a new delegate from a snapshot,
        // Interlocked.CompareExchange installs it only if the field still holds that snapshot, and
        // otherwise the loop retries with the value CompareExchange returned, so two threads
        // subscribing at once cannot overwrite each other.
        EventHandler<ConnectionModeChangedEventArgs> eventHandler = this.modeChanged;
        EventHandler<ConnectionModeChangedEventArgs> eventHandler2;
        do
        {
          eventHandler2 = eventHandler;
          EventHandler<ConnectionModeChangedEventArgs> eventHandler3 = (EventHandler<ConnectionModeChangedEventArgs>)Delegate.Combine(eventHandler2, value);
          eventHandler = Interlocked.CompareExchange<EventHandler<ConnectionModeChangedEventArgs>>(ref this.modeChanged, eventHandler3, eventHandler2);
        }
        while (eventHandler != eventHandler2);
      }

      remove
      {
        // Same compare-and-swap loop as add, using Delegate.Remove; removing a handler that was
        // never added leaves the delegate unchanged.
        EventHandler<ConnectionModeChangedEventArgs> eventHandler = this.modeChanged;
        EventHandler<ConnectionModeChangedEventArgs> eventHandler2;
        do
        {
          eventHandler2 = eventHandler;
          EventHandler<ConnectionModeChangedEventArgs> eventHandler3 = (EventHandler<ConnectionModeChangedEventArgs>)Delegate.Remove(eventHandler2, value);
          eventHandler = Interlocked.CompareExchange<EventHandler<ConnectionModeChangedEventArgs>>(ref this.modeChanged, eventHandler3, eventHandler2);
        }
        while (eventHandler != eventHandler2);
      }
    }

    protected void OnModeChanged(ConnectionModeChangedEventArgs args)
    {
      // Copying the field to a local first means the null check and the call use the same
      // delegate, even if another thread removes the last handler in between.
      EventHandler<ConnectionModeChangedEventArgs> eventHandler = this.modeChanged;
      if (eventHandler != null)
      {
        eventHandler(this, args);
      }
    }

    internal event EventHandler<AdapterConnectModeChangedEventArgs> TypeChanged
    {
      add
      {
        // Same retry loop as ModeChanged's accessors, over typeChanged.
        EventHandler<AdapterConnectModeChangedEventArgs> eventHandler = this.typeChanged;
        EventHandler<AdapterConnectModeChangedEventArgs> eventHandler2;
        do
        {
          eventHandler2 = eventHandler;
          EventHandler<AdapterConnectModeChangedEventArgs> eventHandler3 = (EventHandler<AdapterConnectModeChangedEventArgs>)Delegate.Combine(eventHandler2, value);
          eventHandler = Interlocked.CompareExchange<EventHandler<AdapterConnectModeChangedEventArgs>>(ref this.typeChanged, eventHandler3, eventHandler2);
        }
        while (eventHandler != eventHandler2);
      }

      remove
      {
        EventHandler<AdapterConnectModeChangedEventArgs> eventHandler = this.typeChanged;
        EventHandler<AdapterConnectModeChangedEventArgs> eventHandler2;
        do
        {
          eventHandler2 = eventHandler;
          EventHandler<AdapterConnectModeChangedEventArgs> eventHandler3 = (EventHandler<AdapterConnectModeChangedEventArgs>)Delegate.Remove(eventHandler2, value);
          eventHandler = Interlocked.CompareExchange<EventHandler<AdapterConnectModeChangedEventArgs>>(ref this.typeChanged, eventHandler3, eventHandler2);
        }
        while (eventHandler != eventHandler2);
      }
    }

    protected void OnTypeChanged(AdapterConnectModeChangedEventArgs s)
    {
      // Same local-copy pattern as OnModeChanged.
      EventHandler<AdapterConnectModeChangedEventArgs> eventHandler = this.typeChanged;
      if (eventHandler != null)
      {
        eventHandler(this, s);
      }
    }

    internal bool IsModeValid
    {
      get
      {
        // Enum.IsDefined with a string matches member names exactly, so a name stored in other
        // letter case counts as invalid here even though the Mode getter, which parses ignoring
        // case, accepts it.
        string text = this.jT(ModeKey, ConnectionTypes.ConnectionMode.Bluetooth.ToString());
        return Enum.IsDefined(typeof(ConnectionTypes.ConnectionMode), text);
      }
    }

    internal ConnectionTypes.ConnectionMode Mode
    {
      get
      {
        ConnectionTypes.ConnectionMode connectionMode;
        // Parsing ignores case; text that fails to parse gives Bluetooth, the same member whose
        // name is jT's second argument.
        if (!Enum.TryParse<ConnectionTypes.ConnectionMode>(this.jT(ModeKey, ConnectionTypes.ConnectionMode.Bluetooth.ToString()), true, out connectionMode))
        {
          connectionMode = ConnectionTypes.ConnectionMode.Bluetooth;
        }
        return connectionMode;
      }
      set
      {
        ConnectionTypes.ConnectionMode connectionMode;
        // A value that is not a defined member is dropped without storing or raising anything.
        if (Enum.IsDefined(typeof(ConnectionTypes.ConnectionMode), value))
        {
          // The previous value is read before the write so it can be compared; the write happens
          // even when the value is the same, but ModeChanged fires only when it differs.
          connectionMode = this.Mode;
          this.ju(ModeKey, value.ToString());
          if (connectionMode != value)
          {
            // The arguments carry only the new value, and handlers run synchronously inside this
            // setter on the calling thread.
            this.OnModeChanged(new ConnectionModeChangedEventArgs(value));
          }
        }
      }
    }

    internal ConnectionTypes.IpEndpoint Endpoint
    {
      get
      {
        // Address and port fall back separately: an unparsable stored address gives the default
        // address while a valid stored port is still kept, and the reverse.
        ConnectionTypes.IpEndpoint defaultEndpoint = ConnectionTypes.IpEndpoint.CreateDefault();
        string text = this.jT(AddressKey, defaultEndpoint.GetAddress().ToString());
        IPAddress ipaddress;
        if (!IPAddress.TryParse(text, out ipaddress))
        {
          ipaddress = defaultEndpoint.GetAddress();
        }
        string text2 = this.jT(PortKey, defaultEndpoint.GetPort().ToString());
        int num;
        if (!int.TryParse(text2, out num))
        {
          num = defaultEndpoint.GetPort();
        }
        else
        {
          // Ports must lie in 1..65535; stored text "0" or "70000" parses as an int but is
          // replaced by the default port.
          if (num <= 0 || num > 65535)
          {
            num = defaultEndpoint.GetPort();
          }
        }
        return new ConnectionTypes.IpEndpoint(ipaddress, num);
      }
      set
      {
        // Address and port go to two keys by two separate calls, matching the two reads in the
        // getter.
        this.ju(AddressKey, value.GetAddress().ToString());
        this.ju(PortKey, value.GetPort().ToString());
      }
    }

    internal global::Dialogs.LocationKind Location
    {
      get
      {
        global::Dialogs.LocationKind kind = global::Dialogs.LocationCatalog.DefaultKind;
        Enum.TryParse<global::Dialogs.LocationKind>(this.jT(LocationKey, kind.ToString()), out kind);
        return kind;
      }
      set
      {
        // Only kinds returned by LocationCatalog.GetKinds are stored; any other value is ignored.
        if (global::Dialogs.LocationCatalog.GetKinds().Contains(value))
        {
          this.ju(LocationKey, value.ToString());
        }
      }
    }

    public string LastSSID
    {
      get
      {
        return this.jT(LastSsidKey, string.Empty);
      }
      set
      {
        this.ju(LastSsidKey, value);
      }
    }

    internal ConnectionTypes.ObdProtocol Protocol
    {
      get
      {
        string text = this.jT(ProtocolKey, ConnectionTypes.ObdProtocol.Auto.ToString());
        // Enum.Parse with this overload is case-sensitive and throws ArgumentException for a
        // stored name it does not recognize, so this getter, unlike Mode, has no fallback.
        return (ConnectionTypes.ObdProtocol)Enum.Parse(typeof(ConnectionTypes.ObdProtocol), text);
      }
      set
      {
        this.ju(ProtocolKey, value.ToString());
      }
    }

    internal ConnectionTypes.ObdProtocol ProxyType
    {
      get
      {
        // 0 is jU's second argument; the int is cast to ObdProtocol as is, so it may not name a
        // member. ProxyType shares Protocol's enum but keeps an integer under its own key.
        return (ConnectionTypes.ObdProtocol)this.jU(PreferenceStore.ProxyTypeKey, 0);
      }
      set
      {
        this.jv(PreferenceStore.ProxyTypeKey, (int)value);
      }
    }

    internal bool AutoConnect
    {
      get
      {
        // true is the second argument for AutoConnect and AutoUpdate, false for the other flags.
        return this.jV(AutoConnectKey, true);
      }
      set
      {
        this.jw(AutoConnectKey, value);
      }
    }

    internal bool AutoUpdate
    {
      get
      {
        return this.jV(AutoUpdateKey, true);
      }
      set
      {
        this.jw(AutoUpdateKey, value);
      }
    }

    internal int RetryCount
    {
      get
      {
        string text = this.jT(RetryCountKey, StringTable.ReadText128Len2());
        int num = 0;
        // int.TryParse sets num to 0 when parsing fails, so unparsable text reads as 0.
        int.TryParse(text, out num);
        return num;
      }
      set
      {
        this.ju(RetryCountKey, value.ToString());
      }
    }

    internal AdapterConnectMode ModeValue
    {
      get
      {
        string text = this.jT(ModeTypeKey, AdapterConnectMode.Manual.ToString());
        // Throws like Protocol when the stored name is unknown; the setter reads this getter
        // first, so it can throw as well.
        return (AdapterConnectMode)Enum.Parse(typeof(AdapterConnectMode), text);
      }
      set
      {
        // Unlike Mode, writes only on a change and then raises TypeChanged, and it makes no
        // IsDefined check.
        if (this.ModeValue != value)
        {
          this.ju(ModeTypeKey, value.ToString());
          this.OnTypeChanged(new AdapterConnectModeChangedEventArgs(value));
        }
      }
    }

    internal bool Notify
    {
      get
      {
        return this.jV(NotifyKey, false);
      }
      set
      {
        this.jw(NotifyKey, value);
      }
    }

    internal bool Secure
    {
      get
      {
        return this.jV(SecureKey, false);
      }
      set
      {
        this.jw(SecureKey, value);
      }
    }

    internal bool Hidden
    {
      get
      {
        return this.jV(HiddenKey, false);
      }
      set
      {
        this.jw(HiddenKey, value);
      }
    }

    internal bool Metered
    {
      get
      {
        return this.jV(MeteredKey, false);
      }
      set
      {
        this.jw(MeteredKey, value);
      }
    }

    internal bool Flag
    {
      get
      {
        // Flag, like Experimental, has no entry in BuildItems or BuildProfileItems.
        return this.jV(FlagKey, false);
      }
      set
      {
        this.jw(FlagKey, value);
      }
    }

    /// <summary>
    /// Entries for the enum, bool and int properties go through those properties, so edits made
    /// through the Mode and ModeValue entries still raise their change events, and Location's
    /// GetKinds check still applies.
    /// </summary>
    internal IList<SettingEntry> BuildItems()
    {
      // The profile entries from BuildProfileItems are appended after these, and ToList builds a
      // fresh list on each call.
      return new List<SettingEntry>
      {
        new SettingEntry
        {
          BZa = LastSsidKey,
          cZa = (() => this.LastSSID),
          cZA = delegate(string value)
          {
            this.LastSSID = value;
          }
        },
        new EnumSetting<ConnectionTypes.ConnectionMode>(ModeKey, () => this.Mode, delegate(ConnectionTypes.ConnectionMode value)
        {
          this.Mode = value;
        }),
        new SettingEntry
        {
          BZa = AddressKey,
          cZa = (() => this.jT(AddressKey, ConnectionTypes.IpEndpoint.CreateDefault().GetAddress().ToString())),
          cZA = delegate(string value)
          {
            // The Address and Port entries pass raw text to ju, bypassing Endpoint's parsing and
            // port range check; bad text is replaced by defaults only when Endpoint is read.
            this.ju(AddressKey, value);
          }
        },
        new SettingEntry
        {
          BZa = PortKey,
          cZa = (() => this.jT(PortKey, ConnectionTypes.IpEndpoint.CreateDefault().GetPort().ToString())),
          cZA = delegate(string value)
          {
            this.ju(PortKey, value);
          }
        },
        new EnumSetting<global::Dialogs.LocationKind>(LocationKey, () => this.Location, delegate(global::Dialogs.LocationKind value)
        {
          this.Location = value;
        }),
        new EnumSetting<ConnectionTypes.ObdProtocol>(ProtocolKey, () => this.Protocol, delegate(ConnectionTypes.ObdProtocol value)
        {
          this.Protocol = value;
        }),
        new EnumSetting<ConnectionTypes.ObdProtocol>(PreferenceStore.ProxyTypeKey, () => this.ProxyType, delegate(ConnectionTypes.ObdProtocol value)
        {
          this.ProxyType = value;
        }),
        new BoolSetting(AutoConnectKey, () => this.AutoConnect, delegate(bool value)
        {
          this.AutoConnect = value;
        }),
        new BoolSetting(AutoUpdateKey, () => this.AutoUpdate, delegate(bool value)
        {
          this.AutoUpdate = value;
        }),
        new IntSetting(RetryCountKey, () => this.RetryCount, delegate(int value)
        {
          this.RetryCount = value;
        }),
        new EnumSetting<AdapterConnectMode>(ModeTypeKey, () => this.ModeValue, delegate(AdapterConnectMode value)
        {
          this.ModeValue = value;
        }),
        new BoolSetting(NotifyKey, () => this.Notify, delegate(bool value)
        {
          this.Notify = value;
        }),
        new BoolSetting(SecureKey, () => this.Secure, delegate(bool value)
        {
          this.Secure = value;
        }),
        new BoolSetting(HiddenKey, () => this.Hidden, delegate(bool value)
        {
          this.Hidden = value;
        }),
        new BoolSetting(MeteredKey, () => this.Metered, delegate(bool value)
        {
          this.Metered = value;
        })
      }.Concat(this.BuildProfileItems()).ToList<SettingEntry>();
    }

    internal PreferenceStore(Android.Content.ISharedPreferences preferences) : base(preferences)
    {
    }

    internal ConnectionTypes.ProfileSettings Profile
    {
      get
      {
        // Remember and Reconnect come from their own keys and are applied to the profile on each
        // read; there is no setter here, and ApplyProfile writes the text instead.
        string text = this.jT(ProfileKey, ConnectionTypes.ProfileSettings.CreateDefault().GetAddress());
        ConnectionTypes.ProfileSettings profileSettings = new ConnectionTypes.ProfileSettings(text);
        profileSettings.SetRemember(this.Remember);
        profileSettings.SetReconnect(this.Reconnect);
        return profileSettings;
      }
    }

    internal bool Remember
    {
      get
      {
        return this.jV(RememberKey, false);
      }
      set
      {
        this.jw(RememberKey, value);
      }
    }

    internal bool Reconnect
    {
      get
      {
        return this.jV(ReconnectKey, false);
      }
      set
      {
        this.jw(ReconnectKey, value);
      }
    }

    internal ConnectionTypes.UsbConnectionSettings Auth
    {
      get
      {
        // Starts from the AuthMode factory value, whose ToString is also jT's second argument;
        // TryParse replaces it only on success, so unparsable text keeps the factory value.
        ConnectionTypes.AuthMode authMode = ConnectionTypes.AuthMode.__n9e52cd92026db42f1deabe7f();
        string text = this.jT(AuthModeKey, authMode.ToString());
        ConnectionTypes.AuthMode parsedMode = null;
        if (ConnectionTypes.AuthMode.TryParse(text, ref parsedMode))
        {
          authMode = parsedMode;
        }
        // The user text comes from AuthUserKey, with the AuthDefaults field as jT's second
        // argument.
        return new ConnectionTypes.UsbConnectionSettings(authMode, this.jT(AuthUserKey, ConnectionTypes.AuthDefaults.__n9011d0a95f31372a374d2349));
      }
    }

    public int LastUsbProductId
    {
      get
      {
        // -1 is jU's second argument here; the IntSetting entry in BuildProfileItems passes values
        // straight to this setter.
        return this.jU(LastUsbProductKey, -1);
      }
      set
      {
        this.jv(LastUsbProductKey, value);
      }
    }

    internal bool Experimental
    {
      get
      {
        return this.jV(PreferenceStore.ExperimentalKey, false);
      }
      set
      {
        this.jw(PreferenceStore.ExperimentalKey, value);
      }
    }

    internal void ApplyProfile(string profile)
    {
      // Writes the profile text without parsing it; Profile builds ProfileSettings from it on the
      // next read, and Remember and Reconnect keep their separate keys.
      this.ju(ProfileKey, profile);
    }

    /// <summary>
    /// Appended to BuildItems' list; like the Address entry, the AuthMode and AuthUser entries
    /// expose raw text, so Auth's parsing applies only when Auth is read.
    /// </summary>
    private IList<SettingEntry> BuildProfileItems()
    {
      return new List<SettingEntry>
      {
        new SettingEntry
        {
          BZa = ProfileKey,
          cZa = (() => this.jT(ProfileKey, ConnectionTypes.ProfileSettings.CreateDefault().GetAddress())),
          cZA = delegate(string value)
          {
            this.ju(ProfileKey, value);
          }
        },
        new BoolSetting(RememberKey, () => this.Remember, delegate(bool value)
        {
          this.Remember = value;
        }),
        new BoolSetting(ReconnectKey, () => this.Reconnect, delegate(bool value)
        {
          this.Reconnect = value;
        }),
        new SettingEntry
        {
          BZa = PreferenceStore.AuthModeKey,
          cZa = (() => this.jT(PreferenceStore.AuthModeKey, ConnectionTypes.AuthMode.__n9e52cd92026db42f1deabe7f().ToString())),
          cZA = delegate(string value)
          {
            this.ju(PreferenceStore.AuthModeKey, value);
          }
        },
        new SettingEntry
        {
          BZa = PreferenceStore.AuthUserKey,
          cZa = (() => this.jT(PreferenceStore.AuthUserKey, ConnectionTypes.AuthDefaults.__n9011d0a95f31372a374d2349)),
          cZA = delegate(string value)
          {
            this.ju(PreferenceStore.AuthUserKey, value);
          }
        },
        new IntSetting(PreferenceStore.LastUsbProductKey, () => this.LastUsbProductId, delegate(int value)
        {
          this.LastUsbProductId = value;
        })
      };
    }

    /// <summary>
    /// Runs once, before the class is first used, so every key field is set before any instance or
    /// static member reads it.
    /// </summary>
    static PreferenceStore()
    {
      PreferenceStore.ModeKey = StringTable.fbz();
      PreferenceStore.ProtocolKey = StringTable.fca();
      PreferenceStore.ProxyTypeKey = StringTable.fcb();
      PreferenceStore.AutoConnectKey = StringTable.fcc();
      PreferenceStore.AddressKey = StringTable.fcd();
      PreferenceStore.PortKey = StringTable.fce();
      PreferenceStore.LocationKey = StringTable.fcf();
      PreferenceStore.AutoUpdateKey = StringTable.fcg();
      PreferenceStore.LegacyKey = StringTable.fch();
      PreferenceStore.NotifyKey = StringTable.fci();
      PreferenceStore.RetryCountKey = StringTable.fcj();
      PreferenceStore.SecureKey = StringTable.fck();
      PreferenceStore.HiddenKey = StringTable.fcl();
      PreferenceStore.ModeTypeKey = StringTable.ReadText22558Len58();
      PreferenceStore.MeteredKey = StringTable.fcm();
      PreferenceStore.LastSsidKey = StringTable.fcn();
      PreferenceStore.FlagKey = StringTable.fco();
      PreferenceStore.ThemeKey = StringTable.fcp();
      PreferenceStore.SyncKey = StringTable.fcq();
      PreferenceStore.TimeoutKey = StringTable.fcr();
      PreferenceStore.BackupKey = StringTable.fcs();
      PreferenceStore.DebugKey = StringTable.fct();
      PreferenceStore.OffsetKey = StringTable.fcu();
      PreferenceStore.CacheKey = StringTable.fcv();
      PreferenceStore.ProfileKey = StringTable.fcw();
      PreferenceStore.RememberKey = StringTable.fcx();
      PreferenceStore.AuthUserKey = StringTable.fcy();
      PreferenceStore.AuthModeKey = StringTable.fcz();
      PreferenceStore.ReconnectKey = StringTable.fda();
      PreferenceStore.LastUsbProductKey = StringTable.fdb();
      PreferenceStore.ExperimentalKey = StringTable.ReadText39724Len118();
    }
  }
}
