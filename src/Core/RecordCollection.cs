/*
 * Holds a list of CodeEntry records and fixed sizes for a header and four record kinds. The
 * constructor is private, so instances can only be created from inside this class.
 */
using System.Collections.Generic;

namespace Core
{
    /// <summary>
    /// A list of <see cref="CodeEntry"/> instances, with record sizes.
    /// </summary>
    public class RecordCollection
    {
        private readonly List<CodeEntry> entries;

        private RecordCollection()
        {
            entries = new List<CodeEntry>();
        }

        internal static readonly int HeaderSize = 14;

        internal static readonly int RecordSizeA = 26;

        internal static readonly int RecordSizeB = 27;

        internal static readonly int RecordSizeC = 44;

        internal static readonly int RecordSizeD = 45;
    }
}
