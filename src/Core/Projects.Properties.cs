namespace Core
{
    public partial class ReadingFlags
    {
        public bool FirstOption { get { return firstOption; } set { firstOption = value; } }
        public bool SecondOption { get { return secondOption; } set { secondOption = value; } }
        public TimeInterval Interval { get { return interval; } set { interval = value; } }

        /// <summary>Sets the header value and whether it is sent.</summary>
        public void SetHeader(byte value, bool enabled)
        {
            // Any byte is stored with no range check, and the value is kept even when enabled is
            // false.
            headerValue = value;
            headerEnabled = enabled;
        }
    }

    public partial class ProfileConfig
    {
        public bool Enabled { get { return enabled; } set { enabled = value; } }
        /// <summary>
        /// Stored as given. Zero and the full ushort range up to 65535 pass with no check.
        /// </summary>
        public ushort Period { get { return period; } set { period = value; } }
        public bool AutoStart { get { return autoStart; } set { autoStart = value; } }
        public uint StartDelay { get { return startDelay; } set { startDelay = value; } }
        public uint Duration { get { return duration; } set { duration = value; } }
        public bool UseWarmup { get { return useWarmup; } set { useWarmup = value; } }
        public uint WarmupTime { get { return warmupTime; } set { warmupTime = value; } }
        public bool UseCooldown { get { return useCooldown; } set { useCooldown = value; } }
        public uint CooldownTime { get { return cooldownTime; } set { cooldownTime = value; } }
        /// <summary>
        /// SampleTiming and VoltageSettings are classes, so the getter hands out the stored
        /// instance itself, and changes made through it change this config. The setter keeps the
        /// given reference, null included.
        /// </summary>
        public SampleTiming PrimaryTiming { get { return primaryTiming; } set { primaryTiming = value; } }
        public SampleTiming SecondaryTiming { get { return secondaryTiming; } set { secondaryTiming = value; } }
        public VoltageSettings Voltage { get { return voltage; } set { voltage = value; } }
        public ProfileOptions Options { get { return options; } set { options = value; } }
    }

    public partial class SampleTiming
    {
        public bool IsEnabled { get { return isEnabled; } set { isEnabled = value; } }
        public bool IsActive { get { return isActive; } set { isActive = value; } }
    }

    public partial class VoltageSettings
    {
        public bool IsEnabled { get { return isEnabled; } set { isEnabled = value; } }
        public bool IsActive { get { return isActive; } set { isActive = value; } }
    }
}
