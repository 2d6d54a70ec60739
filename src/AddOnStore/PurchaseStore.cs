using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SQLite;

namespace AddOnStore
{
	/// <summary>
	/// The purchases the server verified, kept in a SQLite file: one row a product, with when it
	/// was first and last verified and how many verifications failed since.
	/// </summary>
	internal class PurchaseStore
	{
		readonly string path;
		readonly object sync = new object();

		internal PurchaseStore(string storeName)
		{
			path = storeName;
		}

		internal void Initialize()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			lock (sync)
				using (var db = new SQLiteConnection(path))
					db.CreateTable<VerifiedPurchase>();
		}

		/// <summary>The purchases the server found valid.</summary>
		internal List<VerifiedPurchase> LoadAll()
		{
			return GetPersisted().Where(x => x.IsValid).ToList();
		}

		/// <summary>Every stored purchase, valid or not.</summary>
		internal List<VerifiedPurchase> GetPersisted()
		{
			lock (sync)
				using (var db = new SQLiteConnection(path))
					return db.Table<VerifiedPurchase>().ToList();
		}

		internal void Remove(VerifiedPurchase purchase)
		{
			lock (sync)
				using (var db = new SQLiteConnection(path))
					db.Delete(purchase);
		}

		/// <summary>
		/// Stores the server's verdicts: a product's row is replaced, keeping when it was first
		/// verified; a valid verdict sets the last verification, an invalid one counts a failure.
		/// </summary>
		internal void SaveAll(List<VerifiedPurchase> purchases)
		{
			DateTime now = DateTime.UtcNow;
			lock (sync)
				using (var db = new SQLiteConnection(path))
					db.RunInTransaction(() =>
					{
						foreach (VerifiedPurchase purchase in purchases)
						{
							VerifiedPurchase stored = db.Table<VerifiedPurchase>().Where(x => x.ProductIdentifier == purchase.ProductIdentifier).FirstOrDefault();
							purchase.FirstVerifiedDate = stored?.FirstVerifiedDate ?? now;
							purchase.LastVerifiedDate = purchase.IsValid ? now : stored?.LastVerifiedDate ?? default(DateTime);
							purchase.VerifyFailedCounter = purchase.IsValid ? 0 : (stored?.VerifyFailedCounter ?? 0) + 1;
							if (stored != null)
								db.Delete(stored);
							db.Insert(purchase);
						}
					});
		}
	}
}
