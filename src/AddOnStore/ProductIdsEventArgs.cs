/*
 * Event argument classes for billing results: a restore flag with its ProductGroupSnapshot
 * records, a list of product ids, and a success flag.
 */
using System;
using System.Collections.Generic;

namespace AddOnStore
{
	internal class PurchasesRestoredEventArgs : EventArgs
	{
		readonly bool _allProductsRedeemed;
		readonly List<ProductGroupSnapshot> myP;
		internal bool Restored {
			get { return _allProductsRedeemed; }
		}
		internal List<ProductGroupSnapshot> Records {
			get { return this.myP; }
		}
		internal PurchasesRestoredEventArgs(bool allProductsRedeemed, List<ProductGroupSnapshot> bundles) {
			_allProductsRedeemed = allProductsRedeemed;
			this.myP = bundles;
		}
	}

	internal class ProductIdsEventArgs : EventArgs
	{
		readonly List<string> _redeemedbundles;
		internal List<string> ProductIds {
			get { return _redeemedbundles; }
		}
		internal ProductIdsEventArgs(List<string> redeemedBundle) {
			// The list reference is stored as given, so later changes the caller makes to it show
			// through ProductIds.
			_redeemedbundles = (redeemedBundle);
		}
	}

	internal class ResultEventArgs : EventArgs
	{
		readonly bool _allProductsExpired;
		internal bool Success {
			get { return _allProductsExpired; }
		}
		/// <summary>
		/// The parameterless form reports failure.
		/// </summary>
		internal ResultEventArgs() {
			_allProductsExpired = false;
		}
		internal ResultEventArgs(bool expired) {
			_allProductsExpired = expired;
		}
	}
}
