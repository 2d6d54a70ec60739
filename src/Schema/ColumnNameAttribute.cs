/*
 * An SQLite column attribute whose name is looked up by ColumnKind through ColumnNames.GetName.
 */
using SQLite;
using System.Collections.Concurrent;
namespace Schema 
{
    internal class ColumnNameAttribute : ColumnAttribute
    {
        internal ColumnNameAttribute(ColumnNames.ColumnKind kind) : base(ColumnNames.GetName(kind))
        {

        }
    }
}
