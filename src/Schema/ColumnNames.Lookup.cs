namespace Schema
{
    internal partial class ColumnNames
    {
        /// <summary>
        /// Keys of the adapter, device and session databases' tables and columns. Their texts are
        /// not among the hidden names above, so each key's name stands for its text: a distinct word.
        /// </summary>
        internal enum ColumnName
        {
            Column00, Column01, Column02, Column03, Column04, Column05, Column06, Column07,
            Column08, Column09, Column10, Column11, Column12, Column13, Column14, Column15,
            Column16, Column17, Column18, Column19, Column20, Column21, Column22, Column23,
            Column24, Column25, Column26, Column27, Column28, Column29,
        }

        internal static string GetName(ColumnKind kind)
        {
            return new[] { name0, name1, name2, name3, name4, name5, name6, name7, name8, name9, name10 }[(int)kind];
        }

        internal static string GetKeyName(ColumnName key)
        {
            return key.ToString();
        }
    }
}
