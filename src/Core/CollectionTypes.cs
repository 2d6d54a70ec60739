using System;
using System.Collections;
using System.Collections.Generic;

namespace Core
{
    /// <summary>
    /// A set of <see cref="PID"/> values.
    /// </summary>
    public class ReadingSet :
        IEnumerable<PID>
    {
        private readonly HashSet<PID> ids = new HashSet<PID>();
        public ReadingSet()
        {
        }

        /// <summary>
        /// Returns an enumerator over the values.
        /// </summary>
        public IEnumerator<PID> GetEnumerator()
        {
            return ids.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Groups <see cref="ReadingSet"/> instances by <see cref="MacAddress"/>.
    /// </summary>
    public class ReadingIndex :
        IEnumerable<KeyValuePair<MacAddress, ReadingSet>>
    {
        private Dictionary<MacAddress, ReadingSet> containers;

        private Dictionary<MacAddress, List<int>> countCache;

        internal ReadingIndex()
        {
            containers = new Dictionary<MacAddress, ReadingSet>();
            countCache = new Dictionary<MacAddress, List<int>>();
        }

        internal ReadingIndex(int capacity)
        {
            containers = new Dictionary<MacAddress, ReadingSet>(capacity);
            countCache = new Dictionary<MacAddress, List<int>>(capacity);
        }

        /// <summary>
        /// Returns an enumerator over the groups.
        /// </summary>
        public IEnumerator<KeyValuePair<MacAddress, ReadingSet>> GetEnumerator()
        {
            return containers.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Converts set bits into a typed list.
    /// </summary>
    public class BitFlagDecoder<T>
    {
        /// <summary>
        /// Convert 32 <see cref="uint" /> bits into a typed list.
        /// </summary>
        /// <param name="value">The value containing bits.</param>
        /// <param name="position">The offset into the bits.</param>
        /// <returns>
        /// A typed list.
        /// </returns>
        public static List<T> FromWord(uint value, int position)
        {
            return BitFlagDecoder<T>.DoCreate(value, position);
        }

        /// <summary>
        /// Convert the first four bytes into a list, starting at position 1.
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        /// <returns>
        /// A typed list.
        /// </returns>
        public static List<T> FromBytesAt0(byte[] bytes)
        {
            return BitFlagDecoder<T>.DoCreate(bytes, 0);
        }

        /// <summary>
        /// Convert the first four bytes into a list, starting at position 0x21.
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        /// <returns>
        /// A typed list.
        /// </returns>
        public static List<T> FromBytesAt32(byte[] bytes)
        {
            return BitFlagDecoder<T>.DoCreate(bytes, 32);
        }

        /// <summary>
        /// Convert the first four bytes into a list, starting at position 0x41.
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        /// <returns>
        /// A typed list.
        /// </returns>
        public static List<T> FromBytesAt64(byte[] bytes)
        {
            return BitFlagDecoder<T>.DoCreate(bytes, 64);
        }

        /// <summary>
        /// Convert the first four bytes into a list, starting at position 0x61.
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        /// <returns>
        /// A typed list.
        /// </returns>
        public static List<T> FromBytesAt96(byte[] bytes)
        {
            return BitFlagDecoder<T>.DoCreate(bytes, 96);
        }

        /// <summary>
        /// Convert the first four bytes into a list, starting at position 0x81.
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        /// <returns>
        /// A typed list.
        /// </returns>
        public static List<T> FromBytesAt128(byte[] bytes)
        {
            return BitFlagDecoder<T>.DoCreate(bytes, 128);
        }

        /// <summary>
        /// Convert the first four bytes into a list, starting at position 0xA1.
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        /// <returns>
        /// A typed list.
        /// </returns>
        public static List<T> FromBytesAt160(byte[] bytes)
        {
            return BitFlagDecoder<T>.DoCreate(bytes, 160);
        }

        /// <summary>
        /// Convert the first four bytes into a list, starting at position 0xC1.
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        /// <returns>
        /// A typed list.
        /// </returns>
        public static List<T> FromBytesAt192(byte[] bytes)
        {
            return BitFlagDecoder<T>.DoCreate(bytes, 192);
        }

        /// <summary>
        /// Convert the first four bytes into a list, starting at position 0xE1.
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        /// <returns>
        /// A typed list.
        /// </returns>
        public static List<T> FromBytesAt224(byte[] bytes)
        {
            return BitFlagDecoder<T>.DoCreate(bytes, 224);
        }

        /// <summary>
        /// Convert the first four bytes into a list, starting at position 0x101.
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        /// <returns>
        /// A typed list.
        /// </returns>
        public static List<T> FromBytesAt256(byte[] bytes)
        {
            return BitFlagDecoder<T>.DoCreate(bytes, 256);
        }

        private static List<T> DoCreate(byte[] bytes, int offset)
        {
            // A null array or one shorter than four bytes yields an empty list rather than an
            // exception, and any bytes past the fourth are ignored.
            if (bytes != null && bytes.Length >= 4)
            {
                // The four bytes form one big-endian word, so byte 0 holds the lowest positions.
                // For example, bytes 0x80 0x00 0x00 0x01 with offset 32 give positions 33 and 64.
                return DoCreate(bytes[0] * 16777216u + bytes[1] * 65536u + bytes[2] * 256u + bytes[3], offset);
            }
            return new List<T>(0);
        }

        /// <summary>
        /// Scans the 32 bits from the most significant down, so the result is in ascending position
        /// order. The top bit maps to offset + 1 and the bottom bit to offset + 32.
        /// </summary>
        private static List<T> DoCreate(uint value, int offset)
        {
            List<T> representations = new List<T>();
            uint pivot = 2147483648u;
            for (int currentBitPosition = 0; currentBitPosition < 32; currentBitPosition++)
            {
                if ((value & pivot) != 0)
                {
                    // Positions are 1-based within each block. For example, with offset 64, bit
                    // index 0 gives 65 and bit index 31 gives 96.
                    int position = currentBitPosition + 1 + offset;
                    Add(representations, position);
                }
                pivot >>= 1;
            }
            return representations;
        }

        /// <summary>
        /// Turns one set position into zero or more entries, depending on the element type.
        /// </summary>
        private static void Add(List<T> list, int position)
        {
            if (typeof(T) == typeof(PID))
            {
                object value;
                int arrayIndex = 0;
                // One position can match several parameters. The lookup asks for increasing array
                // indices and stops at the first null, so a gap in the indices ends the scan
                // early.
                do
                {
                    value = ParameterTable.Find(PID.Standard, position, arrayIndex);
                    if (value != null)
                    {
                        list.Add((T)value);
                    }
                    arrayIndex++;
                }
                while (value != null);
            }
            else if (typeof(T) == typeof(ChannelDefinition))
            {
                // Only a non-null lookup is added, so positions with no channel are dropped
                // silently.
                object value = Monitors.StaticInstance.GetIndex(position);
                if (value != null)
                {
                    list.Add((T)value);
                }
            }
            else
            {
                // Any other T is assumed to be an enum. Enum.ToObject does not check that the
                // position is a defined member, so undefined numbers pass through as raw values.
                list.Add((T)System.Enum.ToObject(typeof(T), position));
            }
        }
    }

    /// <summary>
    /// Decodes bits into <see cref="PID"/> values.
    /// </summary>
    public class ReadingBitDecoder : BitFlagDecoder<PID>
    {
    }

    /// <summary>
    /// Decodes bits into <see cref="ServiceProcedure"/> values.
    /// </summary>
    internal class MessageBitDecoder : BitFlagDecoder<ServiceProcedure>
    {
    }

    /// <summary>
    /// Decodes bits into <see cref="SensorTestParameter"/> values.
    /// </summary>
    internal class StatusBitDecoder : BitFlagDecoder<SensorTestParameter>
    {
    }
}
