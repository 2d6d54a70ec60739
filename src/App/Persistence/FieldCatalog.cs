/*
 * Maps field keys to table and column names for SQLite-net mapping. Fourteen name strings are
 * loaded once from the embedded resource holder, and an enum of fourteen keys selects among them
 * through FieldCatalog.GetName. Two attribute types pass the selected name on to the SQLite table
 * and column attributes. GetName is a static member, so calling it from an attribute constructor
 * runs the static constructor first, and the names are filled by then.
 */
using Resources.Embedded;
using SQLite;

namespace App.Persistence
{
	internal partial class FieldCatalog
	{
		static readonly string name00;
		static readonly string name01;
		static readonly string name02;
		static readonly string name03;
		static readonly string name04;
		static readonly string name05;
		static readonly string name06;
		static readonly string name07;
		static readonly string name08;
		static readonly string name09;
		static readonly string name10;
		static readonly string name11;
		static readonly string name12;
		static readonly string name13;

		static FieldCatalog()
		{
			name00 = EncodedPayloadHolder.GetFieldText00();
			// name01 uses the same key-column getter as RecordCatalog's name01, so both catalogs
			// share that text.
			name01 = EncodedPayloadHolder.GetKeyColumnText();
			name02 = EncodedPayloadHolder.GetFieldText02();
			name03 = EncodedPayloadHolder.GetFieldText03();
			name04 = EncodedPayloadHolder.GetFieldText04();
			name05 = EncodedPayloadHolder.GetFieldText05();
			name06 = EncodedPayloadHolder.GetFieldText06();
			name07 = EncodedPayloadHolder.GetFieldText07();
			name08 = EncodedPayloadHolder.GetFieldText08();
			name09 = EncodedPayloadHolder.GetFieldText09();
			name10 = EncodedPayloadHolder.GetFieldText10();
			name11 = EncodedPayloadHolder.GetFieldText11();
			name12 = EncodedPayloadHolder.GetFieldText12();
			name13 = EncodedPayloadHolder.GetFieldText13();
		}

		/// <summary>
		/// The fourteen keys, Field00 to Field13, match the fourteen name fields in number; entity
		/// classes pass one of these keys to an attribute to pick a name.
		/// </summary>
		internal enum FieldKey
		{
			Field00,
			Field01,
			Field02,
			Field03,
			Field04,
			Field05,
			Field06,
			Field07,
			Field08,
			Field09,
			Field10,
			Field11,
			Field12,
			Field13
		}
	}

	/// <summary>
	/// Lets an entity class take its table name from this catalog by key instead of from a literal
	/// string.
	/// </summary>
	internal class EntityTableNameAttribute : TableAttribute
	{
		internal EntityTableNameAttribute(FieldCatalog.FieldKey key) : base(FieldCatalog.GetName(key))
		{
		}
	}

	/// <summary>
	/// Same lookup as the table attribute, but the catalog name becomes a column name.
	/// </summary>
	internal class EntityColumnNameAttribute : ColumnAttribute
	{
		internal EntityColumnNameAttribute(FieldCatalog.FieldKey key) : base(FieldCatalog.GetName(key))
		{
		}
	}
}
