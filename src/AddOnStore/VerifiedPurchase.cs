/*
 * SQLite table model for a verified store purchase, with each stored property mapped to a column
 * named through ColumnNames. Id is an auto-incremented primary key. PurchaseToken is unique, so
 * each token can appear in at most one row.
 */
using System;
using WelmeBex;
using SQLite;
using Schema;

namespace AddOnStore
{
	/// <summary>
	/// A database model that represents a purchase model.
	/// </summary>
	[TableName(ColumnNames.ColumnKind.Value0)]
	class VerifiedPurchase
	{
		int _id;
		string _productIdentifier;
		string _purchaseToken;
		string _packageName;
		bool _isValid;
		DateTime _firstVerifiedDate;
		DateTime _lastVerifiedDate;
		/// <summary>
		/// Used only by the grace-period check, which applies when IsValid is false.
		/// </summary>
		int _verifyFailedCounter;

		[Preserve(Conditional = true)]
		[PrimaryKey, AutoIncrement, ColumnName(ColumnNames.ColumnKind.Value1)]
		public int Id {
			get { return _id; }
			set { _id = value; }
		}

		[ColumnName(ColumnNames.ColumnKind.Value2), Preserve(Conditional = true)]
		public string ProductIdentifier {
			get { return _productIdentifier; }
			set { _productIdentifier = value; }
		}

		[ColumnName(ColumnNames.ColumnKind.Value3), Preserve(Conditional = true), Unique]
		public string PurchaseToken {
			get { return _purchaseToken; }
			set { _purchaseToken = value; }
		}

		[ColumnName(ColumnNames.ColumnKind.Value4), Preserve(Conditional = true)]
		public string PackageName {
			get { return _packageName; }
			set { _packageName = value; }
		}

		[Preserve(Conditional = true), ColumnName(ColumnNames.ColumnKind.Value5)]
		public bool IsValid {
			get { return _isValid; }
			set { _isValid = value; }
		}

		[Preserve(Conditional = true), ColumnName(ColumnNames.ColumnKind.Value6)]
		public DateTime FirstVerifiedDate {
			get { return _firstVerifiedDate; }
			set { _firstVerifiedDate = value; }
		}

		[ColumnName(ColumnNames.ColumnKind.Value7), Preserve(Conditional = true)]
		public DateTime LastVerifiedDate {
			get { return _lastVerifiedDate; }
			set { _lastVerifiedDate = value; }
		}

		[ColumnName(ColumnNames.ColumnKind.Value8), Preserve(Conditional = true)]
		public int VerifyFailedCounter {
			get { return _verifyFailedCounter; }
			set { _verifyFailedCounter = value; }
		}

		/// <summary>
		/// [Ignore] keeps this computed value out of the table.
		/// </summary>
		[Ignore]
		internal bool IsVerificationCurrent {
			get {
				// A valid record counts while its first and last verification dates fall within
				// the valid period. An invalid record can still count during a grace period, which
				// also takes the failure counter into account.
				return IsValid ? global::b.VerificationRules.IsWithinValidPeriod(FirstVerifiedDate, LastVerifiedDate) : global::b.VerificationRules.IsWithinGracePeriod(FirstVerifiedDate, LastVerifiedDate, VerifyFailedCounter);
			}
		}
	}
}
