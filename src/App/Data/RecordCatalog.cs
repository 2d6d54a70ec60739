/*
 * Maps record keys to table and column names for SQLite-net mapping. Fifteen name strings are
 * loaded once from the embedded resource holder, and an enum of fifteen keys selects among them
 * through RecordCatalog.GetName. Two attribute types pass the selected name on to the SQLite table
 * and column attributes. GetName is a static member, so calling it from an attribute constructor
 * runs the static constructor first, and the names are filled by then.
 */
using Resources.Embedded;
using SQLite;

namespace App.Data
{
	internal partial class RecordCatalog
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
		static readonly string name14;

		static RecordCatalog()
		{
			name00 = EncodedPayloadHolder.GetRecordText00();
			// name01 comes from the same key-column getter that FieldCatalog uses for its own
			// name01, so both catalogs share that text.
			name01 = EncodedPayloadHolder.GetKeyColumnText();
			name02 = EncodedPayloadHolder.GetRecordText02();
			name03 = EncodedPayloadHolder.GetRecordText03();
			name04 = EncodedPayloadHolder.GetRecordText04();
			name05 = EncodedPayloadHolder.GetRecordText05();
			name06 = EncodedPayloadHolder.GetRecordText06();
			name07 = EncodedPayloadHolder.GetRecordText07();
			name08 = EncodedPayloadHolder.GetRecordText08();
			name09 = EncodedPayloadHolder.GetRecordText09();
			name10 = EncodedPayloadHolder.GetRecordText10();
			name11 = EncodedPayloadHolder.GetRecordText11();
			name12 = EncodedPayloadHolder.GetRecordText12();
			name13 = EncodedPayloadHolder.GetRecordText13();
			name14 = EncodedPayloadHolder.GetRecordText14();
		}

		/// <summary>
		/// The fifteen keys, Record00 to Record14, match the fifteen name fields in number; entity
		/// classes pass one of these keys to an attribute to pick a name.
		/// </summary>
		internal enum RecordKey
		{
			Record00,
			Record01,
			Record02,
			Record03,
			Record04,
			Record05,
			Record06,
			Record07,
			Record08,
			Record09,
			Record10,
			Record11,
			Record12,
			Record13,
			Record14
		}
	}

	/// <summary>
	/// Lets an entity class take its table name from the catalog by key instead of from a literal
	/// string.
	/// </summary>
	internal class EntityTableAttribute : TableAttribute
	{
		internal EntityTableAttribute(RecordCatalog.RecordKey key) : base(RecordCatalog.GetName(key))
		{
		}
	}

	/// <summary>
	/// Same lookup as the table attribute, but the catalog name becomes a column name.
	/// </summary>
	internal class EntityColumnAttribute : ColumnAttribute
	{
		internal EntityColumnAttribute(RecordCatalog.RecordKey key) : base(RecordCatalog.GetName(key))
		{
		}
	}
}
