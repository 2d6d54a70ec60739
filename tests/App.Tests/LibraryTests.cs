using App.Data;
using App.Persistence;
using Resources.Embedded;
using Xunit;

namespace App.Tests
{
	public class LibraryTests
	{
		[Fact]
		public void Catalogs_name_a_key_by_its_slot_and_share_the_key_column()
		{
			Assert.Equal(EncodedPayloadHolder.GetRecordText00(), RecordCatalog.GetName(RecordCatalog.RecordKey.Record00));
			Assert.Equal(EncodedPayloadHolder.GetRecordText14(), RecordCatalog.GetName(RecordCatalog.RecordKey.Record14));
			Assert.Equal(EncodedPayloadHolder.GetKeyColumnText(), RecordCatalog.GetName(RecordCatalog.RecordKey.Record01));
			Assert.Equal(RecordCatalog.GetName(RecordCatalog.RecordKey.Record01), FieldCatalog.GetName(FieldCatalog.FieldKey.Field01));
			Assert.NotEqual(RecordCatalog.GetName(RecordCatalog.RecordKey.Record00), RecordCatalog.GetName(RecordCatalog.RecordKey.Record14));
		}
	}
}
