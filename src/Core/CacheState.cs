using System.Collections.Generic;

namespace Core
{
    internal static class CacheState

    {
        private static ProtocolType protocol;
        /// <summary>
        /// Starts at 3 rather than 0.
        /// </summary>
        private static int libraryIndex = 3;

        private static Dictionary<ushort, ushort> _mapping = new Dictionary<ushort, ushort>();

        /// <summary>
        /// The bytes as upper-case hex digits, two a byte with nothing between them: the text a
        /// request is sent to the adapter as (01 0C becomes "010C").
        /// </summary>
        internal static string ToHexString(byte[] bytes)
        {
            return System.Convert.ToHexString(bytes);
        }
    }
}
