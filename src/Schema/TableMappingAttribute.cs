using SQLite;

namespace Schema
{
    /// <summary>
    /// The table name comes from ColumnNames for the given key, as with TableNameAttribute.
    /// </summary>
    internal class TableMappingAttribute : TableAttribute
    {
        internal TableMappingAttribute(ColumnNames.ColumnName key) : base(ColumnNames.GetKeyName(key))
        {
        }
    }

    /// <summary>
    /// The column name comes from ColumnNames for the given key, as with ColumnNameAttribute.
    /// </summary>
    internal class ColumnMappingAttribute : ColumnAttribute
    {
        internal ColumnMappingAttribute(ColumnNames.ColumnName key) : base(ColumnNames.GetKeyName(key))
        {
        }
    }
}
