using System;
using System.IO;
using System.Linq;
using AddOnStore;
using Xunit;

namespace App.Tests
{
	public class StoreTests : IDisposable
	{
		readonly string folder = Path.Combine(Path.GetTempPath(), "store-tests-" + Guid.NewGuid().ToString("N"));

		public void Dispose()
		{
			if (Directory.Exists(folder))
				Directory.Delete(folder, true);
		}

		PurchaseStore OpenPurchases()
		{
			var store = new PurchaseStore(Path.Combine(folder, "purchases.db"));
			store.Initialize();
			return store;
		}

		static VerifiedPurchase Verdict(string product, string token, bool valid) =>
			new VerifiedPurchase { ProductIdentifier = product, PurchaseToken = token, PackageName = "app", IsValid = valid };

		[Fact]
		public void AValidVerdictIsKeptAsAnOwnedPurchase()
		{
			OpenPurchases().SaveAll(new[] { Verdict("addon.one", "t1", true) }.ToList());

			VerifiedPurchase owned = Assert.Single(OpenPurchases().LoadAll());
			Assert.Equal("addon.one", owned.ProductIdentifier);
			Assert.True(owned.IsVerificationCurrent);
		}

		[Fact]
		public void AnInvalidVerdictReplacesTheOwnedPurchaseAndCountsAFailure()
		{
			PurchaseStore store = OpenPurchases();
			store.SaveAll(new[] { Verdict("addon.one", "t1", true) }.ToList());
			DateTime first = store.GetPersisted().Single().FirstVerifiedDate;

			store.SaveAll(new[] { Verdict("addon.one", "t1", false) }.ToList());

			Assert.Empty(store.LoadAll());
			VerifiedPurchase kept = Assert.Single(store.GetPersisted());
			Assert.Equal(1, kept.VerifyFailedCounter);
			Assert.Equal(first, kept.FirstVerifiedDate);
		}

		[Fact]
		public void VerificationsExpire()
		{
			DateTime old = DateTime.UtcNow.AddDays(-40);
			Assert.False(new VerifiedPurchase { IsValid = true, FirstVerifiedDate = old, LastVerifiedDate = old }.IsVerificationCurrent);
			Assert.False(new VerifiedPurchase { IsValid = false, FirstVerifiedDate = DateTime.UtcNow, VerifyFailedCounter = 3 }.IsVerificationCurrent);
			Assert.True(new VerifiedPurchase { IsValid = false, FirstVerifiedDate = DateTime.UtcNow, VerifyFailedCounter = 1 }.IsVerificationCurrent);
		}
	}
}
