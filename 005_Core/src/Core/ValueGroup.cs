using System.Collections.Generic;
using App.Strings;

namespace Core
{
    /// <summary>
    /// Groups channel settings of one measure unit by their keys.
    /// </summary>
    public class ValueGroup
    {
        internal static readonly string KeyPrefix;
        internal static readonly string KeySuffix;
        private readonly MeasureUnit unit;
        private readonly Dictionary<string, ChannelSettings> channels = new Dictionary<string, ChannelSettings>();

        internal ValueGroup(MeasureUnit unit, ChannelSettings first, ChannelSettings second, params ChannelSettings[] others)
        {
            this.unit = unit;
            // Duplicate keys throw from Dictionary.Add, and a null first or second argument throws
            // on .Key.
            channels.Add(first.Key, first);
            channels.Add(second.Key, second);
            if (others != null && others.Length != 0)
            {
                foreach (ChannelSettings other in others)
                {
                    channels.Add(other.Key, other);
                }
            }
        }

        internal ValueGroup(MeasureUnit unit, ChannelSettings channel)
        {
            this.unit = unit;
            channels.Add(channel.Key, channel);
        }

        static ValueGroup()
        {
            // Read once per process from the string table.
            KeyPrefix = StringTable.ValueGroupKeyPrefix();
            KeySuffix = StringTable.ValueGroupKeySuffix();
        }
    }
}
