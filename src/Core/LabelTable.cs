/*
 * Looks up XML element names by key for the serialization attributes. The static constructor reads
 * each name once from StringTable and stores it in a field. It then builds labelsByKey, which
 * RootNameAttribute and ElementNameAttribute index with a LabelKey. The names written to XML
 * therefore come from StringTable, not from the enum member names. On DeviceInfo, for example, the
 * root element uses the Code entry and Manufacturer uses the Title entry.
 */
using System;
using System.Collections.Generic;
using App;

namespace Core
{
    /// <summary>
    /// Holds the XML element names, by key.
    /// </summary>
    public static class LabelTable
    {
        internal static readonly string codeLabel;

        internal static readonly string titleLabel;

        internal static readonly string dateLabel;

        internal static readonly string authorLabel;

        internal static readonly string versionLabel;

        internal static readonly string summaryLabel;

        internal static readonly string notesLabel;

        internal static readonly string statusLabel;

        internal static readonly string flagLabel;

        internal static readonly string extraLabel;

        internal static readonly Dictionary<LabelTable.LabelKey, string> labelsByKey;

        static LabelTable()
        {
            // The ten fields must be set before the dictionary below is built, because its
            // initializer copies their current values; built first, every entry would be null.
            codeLabel = StringTable.CodeLabel();
            titleLabel = StringTable.TitleLabel();
            dateLabel = StringTable.DateLabel();
            authorLabel = StringTable.AuthorLabel();
            versionLabel = StringTable.VersionLabel();
            summaryLabel = StringTable.SummaryLabel();
            notesLabel = StringTable.NotesLabel();
            statusLabel = StringTable.StatusLabel();
            flagLabel = StringTable.FlagLabel();
            extraLabel = StringTable.ExtraLabel();
            // Each LabelKey member has one entry here; an enum member added without an entry makes
            // the attribute constructors throw KeyNotFoundException when they index this
            // dictionary.
            labelsByKey = new Dictionary<LabelTable.LabelKey, string>
            {
                { LabelKey.Code, codeLabel },
                { LabelKey.Title, titleLabel },
                { LabelKey.Date, dateLabel },
                { LabelKey.Author, authorLabel },
                { LabelKey.Version, versionLabel },
                { LabelKey.Summary, summaryLabel },
                { LabelKey.Notes, notesLabel },
                { LabelKey.Status, statusLabel },
                { LabelKey.Flag, flagLabel },
                { LabelKey.Extra, extraLabel }
            };
        }

        /// <summary>
        /// The keys of the element names.
        /// </summary>
        public enum LabelKey
        {
            Code = 0,
            Title = 1,
            Date = 2,
            Author = 3,
            Version = 4,
            Summary = 5,
            Notes = 6,
            Status = 7,
            Flag = 8,
            Extra = 9
        }
    }
}
