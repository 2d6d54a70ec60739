/*
 * Gathers trouble-code results. ResultContext bundles identifiers, a code list and a status.
 * StatusCounts tallies an array of TroubleCodeStatus by storage status, once, in its constructor.
 * CodeEntry keeps a position, a raw storage-status byte and a permanent flag, and shares two
 * labels read from StringTable across all instances.
 */
using App;

namespace Core
{
    /// <summary>
    /// Holds identifiers, a list of trouble codes and a status.
    /// </summary>
    public class ResultContext
    {
        private readonly TroubleCodeList codes;
        private readonly UniqueIdentifiers data;
        private readonly TroubleCodeStatus status;

        internal ResultContext(UniqueIdentifiers data, TroubleCodeList codes, TroubleCodeStatus status)
        {
            // A null identifier collection is replaced with new UniqueIdentifiers(0), so data is
            // never null; codes and status are stored as passed, null included.
            this.data = data ?? new UniqueIdentifiers(0);
            this.codes = codes;
            this.status = status;
        }
    }

    /// <summary>
    /// Counts trouble codes by their storage status.
    /// </summary>
    public class StatusCounts
    {
        /// <summary>
        /// These counters start at zero and are readonly, yet the constructor below can still
        /// increment them because readonly fields may be assigned inside a constructor.
        /// </summary>
        private readonly int pendingCount = default(int);
        private readonly int storedCount = default(int);
        private readonly int permanentCount = default(int);
        private readonly int historicalCount = default(int);
        private readonly int currentCount = default(int);
        private readonly ResultContext dataCollection;
        private readonly TroubleCodeStatus[] troubleCodes;

        internal StatusCounts(TroubleCodeStatus[] troubleCodes, ResultContext dataCollection)
        {
            this.troubleCodes = troubleCodes;
            this.dataCollection = dataCollection;
            // A null array leaves all five counts at zero, while the null reference is still
            // stored in troubleCodes.
            if (troubleCodes != null)
            {
                // Each code adds one to at most one counter, and a StorageStatus other than the
                // five checked is counted nowhere, so the counts can sum to less than the array
                // length; for example, statuses Pending, Stored, Pending give pendingCount 2 and
                // storedCount 1.
                foreach (TroubleCodeStatus troubleCode in troubleCodes)
                {
                    int countCache;
                    if (troubleCode.StorageStatus == TroubleCodeStatus3.Pending)
                    {
                        countCache = this.pendingCount;
                        this.pendingCount = countCache + 1;
                    }
                    else if (troubleCode.StorageStatus == TroubleCodeStatus3.Stored)
                    {
                        countCache = this.storedCount;
                        this.storedCount = countCache + 1;
                    }
                    else if (troubleCode.StorageStatus == TroubleCodeStatus3.Permanent)
                    {
                        countCache = this.permanentCount;
                        this.permanentCount = countCache + 1;
                    }
                    else if (troubleCode.StorageStatus == TroubleCodeStatus3.Historical)
                    {
                        countCache = this.historicalCount;
                        this.historicalCount = countCache + 1;
                    }
                    else if (troubleCode.StorageStatus == TroubleCodeStatus3.Current)
                    {
                        countCache = this.currentCount;
                        this.currentCount = countCache + 1;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Represents an entry of a trouble code.
    /// </summary>
    public class CodeEntry
    {
        private static readonly string[] labels;
        private readonly int position;
        private readonly bool permanent;
        private readonly byte storageStatus;

        public CodeEntry(int position, byte storageStatus, bool permanent)
        {
            this.position = position;
            this.permanent = permanent;
            this.storageStatus = storageStatus;
        }

        static CodeEntry()
        {
            // Runs once, the first time the type is used, so every CodeEntry shares the same two
            // texts.
            labels = new string[] { StringTable.CodeEntryLabel1(), StringTable.CodeEntryLabel2() };
        }
    }
}
