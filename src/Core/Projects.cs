using System;

namespace Core
{
    /// <summary>
    /// Pairs reading flags with a profile configuration.
    /// </summary>
    public class ConfigPair
    {
        private readonly ReadingFlags flags;
        private readonly ProfileConfig profile;

        /// <summary>
        /// Instantiates an object.
        /// </summary>
        /// <param name="flags">The reading flags.</param>
        /// <param name="profile">The profile configuration.</param>
        public ConfigPair(ReadingFlags flags, ProfileConfig profile)
        {
            this.flags = flags;
            this.profile = profile;
        }
    }

    /// <summary>
    /// Flags that control how readings are taken.
    /// </summary>
    public partial class ReadingFlags
    {
        private byte headerValue;
        private bool headerEnabled;
        private bool firstOption;
        private bool secondOption;
        private TimeInterval interval;

        /// <summary>
        /// Instantiates an object.
        /// </summary>
        public ReadingFlags()
        {
            // A default object starts with header value 154 and the header disabled.
            SetHeader(154, false);
        }

        /// <summary>
        /// Instantiates an object, based on an existing one.
        /// </summary>
        /// <param name="firstOption">The first option.</param>
        /// <param name="secondOption">The second option.</param>
        /// <param name="interval">The interval.</param>
        /// <param name="existingInstance">The object whose header is copied.</param>
        public ReadingFlags(bool firstOption, bool secondOption, TimeInterval interval, ReadingFlags existingInstance)
        {
            // With no existing instance the header stays at its type defaults, 0 and disabled, not
            // at the 154 the other constructor sets.
            if (existingInstance != null)
            {
                SetHeader(existingInstance.headerValue, existingInstance.headerEnabled);
            }
            FirstOption = firstOption;
            SecondOption = secondOption;
            Interval = interval;
        }
    }

    /// <summary>
    /// Configuration of a measurement profile.
    /// </summary>
    public partial class ProfileConfig
    {
        private SwitchState switchState;
        private bool enabled;
        private ushort period;
        private bool autoStart;
        private uint startDelay;
        private uint duration;
        private bool useWarmup;
        private uint warmupTime;
        private bool useCooldown;
        private uint cooldownTime;
        private SampleTiming primaryTiming;
        private SampleTiming secondaryTiming;
        private VoltageSettings voltage;
        private ProfileConfig.ProfileOptions options;

        /// <summary>
        /// Instantiates an object.
        /// </summary>
        public ProfileConfig(bool enabled, ushort period, bool autoStart, uint startDelay, uint duration, bool useWarmup, uint warmupTime, bool useCooldown, uint cooldownTime)
        {
            Enabled = enabled;
            Period = period;
            AutoStart = autoStart;
            StartDelay = startDelay;
            Duration = duration;
            UseWarmup = useWarmup;
            WarmupTime = warmupTime;
            UseCooldown = useCooldown;
            CooldownTime = cooldownTime;
            PrimaryTiming = new SampleTiming();
            SecondaryTiming = new SampleTiming();
            Voltage = new VoltageSettings();
            // All is 15, the union of the four single-bit flags. A new flag must be added to it by
            // hand.
            Options = ProfileOptions.All;
        }

        /// <summary>
        /// Instantiates an object with default values.
        /// </summary>
        public ProfileConfig()
            : this(false, 1200, true, 0u, 30000u, false, 3000u, true, 2000u)
        {
        }

        /// <summary>
        /// Options of a profile.
        /// </summary>
        [Flags]
        public enum ProfileOptions
        {
            None = 0,
            Flag1 = 1,
            Flag2 = 2,
            Flag4 = 4,
            Flag8 = 8,
            All = 15
        }
    }

    /// <summary>
    /// Timing of samples.
    /// </summary>
    public partial class SampleTiming
    {
        private bool isEnabled;
        private bool isActive;
        private bool isRepeated;
        private bool isLatched;
        private float threshold;
        private uint duration;

        internal SampleTiming()
        {
            IsEnabled = false;
            IsActive = false;
        }
    }

    /// <summary>
    /// Settings of a voltage check.
    /// </summary>
    public partial class VoltageSettings
    {
        private bool isEnabled;
        private bool isActive;
        private bool isInverted;
        private VoltageSettings.EdgeMode edgeMode;
        private float threshold;
        private uint duration;

        internal VoltageSettings()
        {
            IsEnabled = false;
            IsActive = false;
        }

        /// <summary>
        /// The edge that is checked.
        /// </summary>
        public enum EdgeMode
        {
            /// <summary>
            /// Rising state
            /// </summary>
            [System.ComponentModel.Description("Rising voltage")]
            Rising = 0,

            /// <summary>
            /// Falling state
            /// </summary>
            [System.ComponentModel.Description("Falling voltage")]
            Falling = 1,

            /// <summary>
            /// Rising and falling state
            /// </summary>
            [System.ComponentModel.Description("Rising and falling voltage")]
            RisingAndFalling = 2
        }
    }
}
