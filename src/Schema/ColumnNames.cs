/*
 * Holds eleven name strings, one per ColumnKind value from 0 to 10. Each is loaded once from the
 * embedded payload holder when the type is first used. The column and table attributes pass a kind
 * to GetName to resolve their names.
 */
using System.Collections.Concurrent;
using SQLite;

namespace Schema
{
    internal partial class ColumnNames
    {
        /// <summary>
        /// Values run from 0 to 10 with no gaps, one for each name field below.
        /// </summary>
        internal enum ColumnKind
        {
            Value0 = 0,
            Value1 = 1,
            Value2 = 2,
            Value3 = 3,
            Value4 = 4,
            Value5 = 5,
            Value6 = 6,
            Value7 = 7,
            Value8 = 8,
            Value9 = 9,
            Value10 = 10,
        }

        private static readonly string name0;
        private static readonly string name1;
        private static readonly string name2;
        private static readonly string name3;
        private static readonly string name4;
        private static readonly string name5;
        private static readonly string name6;
        private static readonly string name7;
        private static readonly string name8;
        private static readonly string name9;
        private static readonly string name10;

        /// <summary>
        /// Runs once, before the first access to any static member, such as a GetName call from an
        /// attribute constructor. Each field gets its string from its own holder method, so all
        /// eleven are set before any lookup.
        /// </summary>
        static ColumnNames()
        {
            name0 = Resources.Embedded.EncodedPayloadHolder.fgs();
            name1 = Resources.Embedded.EncodedPayloadHolder.fgt();
            name2 = Resources.Embedded.EncodedPayloadHolder.fgu();
            name3 = Resources.Embedded.EncodedPayloadHolder.fgv();
            name4 = Resources.Embedded.EncodedPayloadHolder.fgw();
            name5 = Resources.Embedded.EncodedPayloadHolder.fgx();
            name6 = Resources.Embedded.EncodedPayloadHolder.fgy();
            name7 = Resources.Embedded.EncodedPayloadHolder.fgz();
            name8 = Resources.Embedded.EncodedPayloadHolder.fha();
            name9 = Resources.Embedded.EncodedPayloadHolder.fhb();
            name10 = Resources.Embedded.EncodedPayloadHolder.fhc();
        }
    }
}
