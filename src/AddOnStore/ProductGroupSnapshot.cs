/*
 * Holds a purchase record and the product items it lists. ProductItem works out its ownership,
 * purchase and signature flags on every read by querying BillingContext.Current and
 * AppBootstrap.Index, so the flags follow the current billing state instead of a stored copy.
 * Display name and description use ProductTextCache text first and fall back to the store
 * product's own data.
 */
using System;
using System.Collections.Generic;
using AddOnStore;
using Dialogs;
using Plugin.InAppBilling;

namespace AddOnStore
{
	internal class ProductGroupSnapshot
	{
		string _bundleId;
		string _bundleTitle;
		List<ProductItem> _products;
		string _selectedDurationSKU;
		bool _isUIBlockedForWorkInProgress;
		internal string Token {
			get { return _bundleId; }
			set { _bundleId = value; }
		}
		internal string OrderId {
			get { return _bundleTitle; }
			set { _bundleTitle = value; }
		}
		internal List<ProductItem> Products {
			get { return _products; }
			set { _products = value; }
		}
		internal string Receipt {
			get { return _selectedDurationSKU; }
			set { _selectedDurationSKU = value; }
		}
		internal bool IsConsumed {
			get { return _isUIBlockedForWorkInProgress; }
			set { _isUIBlockedForWorkInProgress = value; }
		}
		internal ProductGroupSnapshot() {
		}
		/// <summary>
		/// The parameters map in order to Token, OrderId, Products, Receipt and IsConsumed.
		/// </summary>
		internal ProductGroupSnapshot(string bundleId, string bundleTitle, List<ProductItem> products, string selectedDurationSKU, bool isUIBlockedForWorkInProgress) {
			Token = bundleId;
			OrderId = bundleTitle;
			Products = products;
			Receipt = selectedDurationSKU;
			IsConsumed = isUIBlockedForWorkInProgress;
		}
	}

	internal class ProductItem
	{
		string _detailedDescription;
		bool _isDescriptionChanged;
		string _optionDescription;
		readonly bool _isSubscription;
		readonly InAppBillingProduct _productData;
		/// <summary>
		/// Returns the isSubscription flag given to the constructor, which cannot change afterward.
		/// </summary>
		internal bool IsOwned {
			get { return _isSubscription; }
		}
		internal bool IsPurchased {
			get { return BillingContext.Current.IsProductPurchased(ProductId); }
		}
		internal bool IsRestorable {
			// True for a product that the index lists and that the constructor flag marks as
			// owned, but that the billing context does not yet record as purchased.
			get { return IsBillingAvailable && IsOwned && !IsPurchased; }
		}
		internal bool IsActive {
			get { return IsBillingAvailable && IsOwned && IsSignatureValid; }
		}
		internal bool NeedsAttention {
			// && binds tighter than ||, so this is true when billing is available and the item is
			// either not owned or fails the signature check.
			get { return IsBillingAvailable && !IsOwned || IsBillingAvailable && !IsSignatureValid; }
		}
		internal string Signature {
			get { return _optionDescription; }
			private set { _optionDescription = value; }
		}
		internal bool IsCached {
			get { return _isDescriptionChanged; }
			private set { _isDescriptionChanged = value; }
		}
		internal bool IsSignatureValid {
			// Because of short-circuit order, VerifySignature runs only for owned, purchased items
			// that have a non-empty signature.
			get { return IsOwned && IsPurchased && !string.IsNullOrEmpty(Signature) && BillingContext.Current.VerifySignature(ProductId, Signature); }
		}
		internal bool IsBillingAvailable {
			get { return AppBootstrap.Index.ContainsProduct(ProductId); }
		}
		internal bool IsConsumable {
			get { return AppBootstrap.Index.IsPendingPurchase(ProductId); }
		}
		internal string Description {
			get { return ProductTextCache.GetDescription(ProductId) ?? Product.Description; }
		}
		internal ProductItem(InAppBillingProduct productData, bool isDescriptionChanged, bool isSubscription, string optionDescription) {
			_productData = productData;
			// Must come after _productData is assigned, because it reads Product.Name.
			FormatDetailedDescription();
			IsCached = isDescriptionChanged;
			_isSubscription = isSubscription;
			Signature = optionDescription;
		}

		/// <summary>
		/// Product Identifier as provided in AppStore.Play.
		/// </summary>
		internal string ProductId {
			get { return Product.ProductId; }
		}
		internal string DisplayName {
			get {
				if (Product == null) {
					return String.Empty;
				}
				return ProductTextCache.GetDisplayName(ProductId) ?? _detailedDescription;
			}
		}
		internal string LocalizedPrice {
			get { return Product.LocalizedPrice; }
		}
		internal InAppBillingProduct Product {
			get { return _productData; }
		}
		void FormatDetailedDescription() {
			// Example: "Gold (monthly)" splits into "Gold " and "monthly)", and the first part
			// trims to "Gold". A name with no '(' is kept whole.
			string[] details = Product.Name.Split('(');
			_detailedDescription = details != null && details.Length > 0 ? details[0].TrimEnd(' ') : Product.Name;
		}
	}
}
