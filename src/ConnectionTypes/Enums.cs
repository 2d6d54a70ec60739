namespace ConnectionTypes
{
    /// <summary>
    /// How the app reaches the adapter. Stored by name in the settings (PreferenceStore.Mode).
    /// The setup wizard's two kinds of adapter are the resolver's Default and Alternate: an
    /// ELM327 is paired and reached over Bluetooth; the kind the wizard does not pair, over Wi-Fi.
    /// </summary>
    public enum ConnectionMode
    {
        Bluetooth,
        Wifi,
        Usb,
        BluetoothLowEnergy,
        Demo,
        Mock,
        Serial,
        Automatic,
        Alternate = Wifi,
        Default = Bluetooth,
        ELM327 = Default,
        OBDLinkDevice = Alternate
    }

    /// <summary>
    /// Where the link to the vehicle stands.
    /// </summary>
    public enum ConnectionState
    {
        Disconnected,
        Connecting,
        Connected
    }

    /// <summary>
    /// The OBD-II bus protocols, numbered as the adapter's protocol commands number them
    /// (0 lets the adapter search).
    /// </summary>
    public enum ObdProtocol
    {
        Auto = 0,
        SaeJ1850Pwm = 1,
        SaeJ1850Vpw = 2,
        Iso9141 = 3,
        Iso14230SlowInit = 4,
        Iso14230FastInit = 5,
        Iso15765Can11Bit500 = 6,
        Iso15765Can29Bit500 = 7,
        Iso15765Can11Bit250 = 8,
        Iso15765Can29Bit250 = 9
    }

    /// <summary>
    /// Whether the connected vehicle moves, from its last speed reading.
    /// </summary>
    public enum MotionState
    {
        Unknown,
        Stopped,
        Moving
    }
}
