/*
 * An SQLite table attribute that takes its name from ColumnNames by ColumnKind.
 */
using SQLite;
namespace Schema 
{
    internal class TableNameAttribute : TableAttribute
    {
        internal TableNameAttribute(ColumnNames.ColumnKind kind) : base(ColumnNames.GetName(kind))
        {

        }
    }
}
