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
        
    }
}
