namespace ResourceLookup
{
    /// <summary>The kinds of adapter the setup wizard lists, each with its own pictures.</summary>
    internal enum WarningIndicatorStyle
    {
        Standard,
        Alternate,
        Contrast,
        Minimal
    }

    /// <summary>
    /// The steps of setting up the adapter, in wizard order (the wizard steps back by one). The
    /// resolver knows them by its own names.
    /// </summary>
    internal enum InterfaceSetupStep
    {
        Start,
        PlugInObdLink,
        CheckPower,
        PairObdLink,
        Pairing,
        PairComplete,
        NotStarted = Start,
        Detecting = PlugInObdLink,
        Configuring = CheckPower,
        Ready = PairObdLink,
        Failed = Pairing,
        Unsupported = PairComplete
    }

    /// <summary>The steps of the connection test, in wizard order; the resolver's names alike.</summary>
    internal enum VehicleConnectionStep
    {
        Start,
        ConnectDeviceAndPowerVehicle,
        KeyInIgnition,
        TestConnectionFailed,
        TestConnectionPassed,
        SetupComplete,
        Idle = Start,
        Searching = ConnectDeviceAndPowerVehicle,
        Negotiating = KeyInIgnition,
        Connected = TestConnectionFailed,
        Failed = TestConnectionPassed,
        Unavailable = SetupComplete
    }
}
