using System.Collections.Generic;
using System.Linq;
using App;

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

        internal MeasureUnit Unit
        {
            get { return unit; }
        }

        /// <summary>
        /// The first entry: the unit a reading arrives in, shown by the primary system.
        /// </summary>
        internal ChannelSettings UIUnitsConverter
        {
            get { return channels.Values.First(); }
        }

        /// <summary>
        /// The second entry, shown by the alternate system; a group with one entry gives that one.
        /// </summary>
        internal ChannelSettings AlternateUnitsConverter
        {
            get { return channels.Values.Skip(1).DefaultIfEmpty(UIUnitsConverter).First(); }
        }

        static ValueGroup()
        {
            // Read once per process from the string table.
            KeyPrefix = StringTable.ValueGroupKeyPrefix();
            KeySuffix = StringTable.ValueGroupKeySuffix();
        }
    }
}
