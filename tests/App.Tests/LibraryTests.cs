using System;
using App.Data;
using App.Metrics;
using Core;
using App.Persistence;
using Resources.Embedded;
using Runtime;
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
			// Record slot 01 is named by the key column rather than by its own record text. The
			// field catalog's slot 01 must give that same name.
			Assert.Equal(EncodedPayloadHolder.GetKeyColumnText(), RecordCatalog.GetName(RecordCatalog.RecordKey.Record01));
			Assert.Equal(RecordCatalog.GetName(RecordCatalog.RecordKey.Record01), FieldCatalog.GetName(FieldCatalog.FieldKey.Field01));
			Assert.NotEqual(RecordCatalog.GetName(RecordCatalog.RecordKey.Record00), RecordCatalog.GetName(RecordCatalog.RecordKey.Record14));
		}

		[Fact]
		public void Session_takes_the_profile_names_of_its_vehicle()
		{
			var make  = new ProfileNode("Make", null);
			var model = new SessionTracker(new ProbeSource { Profile = new ProfileNode("Model", make) });
			var top   = new SessionTracker(new ProbeSource { Profile = make });

			Assert.Equal("Model", model.ProfileName);
			Assert.Equal("Make", model.ParentProfileName);
			// A profile with no parent gives a null parent name, not an empty one.
			Assert.Null(top.ParentProfileName);
			// Each tracker has its own identifier, even over the same profile tree.
			Assert.NotEqual(model.Identifier, top.Identifier);
			Assert.Throws<ArgumentNullException>(() => new SessionTracker(null));
		}
	}
}
