using System;
using System.Collections.Generic;
using System.Linq;

namespace AddOnStore
{
	/// <summary>
	/// An add-on as the store sells it: a feature with the store products that deliver it.
	/// </summary>
	internal class FeatureDefinition
	{
		internal string Identifier { get; set; }
		internal string Name { get; set; }
		internal string Description { get; set; }
		internal List<string> ProductIds { get; set; } = new List<string>();
		internal bool UsesSharedDatabase { get; set; }
		internal bool IsForSale { get; set; }
	}

	/// <summary>
	/// The group a product is sold in; products of the three make groups need an adapter licence.
	/// </summary>
	internal class CommerceStatus
	{
		internal string Status { get; set; }
	}

	/// <summary>
	/// The vehicles a product covers: its makes and its model years.
	/// </summary>
	internal class ProductMetadata
	{
		internal List<string> Manufacturers { get; set; } = new List<string>();
		internal int FirstYear { get; set; }
		internal int LastYear { get; set; }

		internal bool Supports(int year)
		{
			return year >= FirstYear && year <= LastYear;
		}
	}

	/// <summary>
	/// One entry of a pick list: a name and the range of values (model years, revisions or
	/// versions) it covers, with the features it brings. A catalog entry also names its product.
	/// </summary>
	internal class IChoice
	{
		internal IChoice(string name, int value, string[] features) : this(name, value, value, features)
		{
		}

		internal IChoice(string name, int minimum, int maximum, string[] features)
		{
			Name = name;
			Minimum = minimum;
			Maximum = maximum;
			Features = features;
		}

		internal string Name { get; }
		internal int Minimum { get; }
		internal int Maximum { get; }
		internal string[] Features { get; }
		internal string Identifier { get; set; }
	}

	/// <summary>
	/// The texts and metadata of the add-on catalog, by product id. The catalog is published by
	/// the content server, whose address is hidden; until it is loaded, every lookup answers
	/// unknown (null or empty) and the list of features is empty.
	/// </summary>
	internal static class ProductTextCache
	{
		/// <summary>The make groups whose add-ons are bound to an adapter licence.</summary>
		internal static readonly string GroupOne = nameof(GroupOne);
		internal static readonly string GroupTwo = nameof(GroupTwo);
		internal static readonly string GroupThree = nameof(GroupThree);

		/// <summary>Model years the add-ons of each group cover: One BZj-BZJ, Two BZk-BZK, Three BZl-BZL.</summary>
		internal static readonly int BZj = FirstObdYear;
		internal static readonly int BZJ = LastModelYear;
		internal static readonly int BZk = FirstObdYear;
		internal static readonly int BZK = LastModelYear;
		internal static readonly int BZl = FirstObdYear;
		internal static readonly int BZL = LastModelYear;

		/// <summary>The range a default revision (BZE-BZf) or version (BZF-BZg) entry covers: all of them.</summary>
		internal static readonly int BZE = 0;
		internal static readonly int BZf = int.MaxValue;
		internal static readonly int BZF = 0;
		internal static readonly int BZg = int.MaxValue;
		internal static readonly string BZI = nameof(BZI);

		const int FirstObdYear = 1996;
		static int LastModelYear => DateTime.Now.Year + 1;

		static readonly object sync = new object();
		static List<FeatureDefinition> features = new List<FeatureDefinition>();
		static Dictionary<string, CatalogEntry> entries = new Dictionary<string, CatalogEntry>();

		internal static List<FeatureDefinition> AllFeatures
		{
			get { lock (sync) return features; }
		}

		internal static string GetDescription(string productId) => Find(productId)?.Description;

		internal static string GetDisplayName(string productId) => Find(productId)?.DisplayName;

		internal static CommerceStatus GetCommerceStatus(string productId) => Find(productId)?.Commerce;

		internal static ProductMetadata GetMetadata(string productId) => Find(productId)?.Metadata ?? new ProductMetadata();

		/// <summary>The catalog entries of a make group's add-on that cover the model year.</summary>
		internal static List<IChoice> GetFeatures(int year, string featureIdentifier)
		{
			lock (sync)
			{
				return entries.Where(x => x.Value.Feature == featureIdentifier && x.Value.Metadata.Supports(year))
					.Select(x => new IChoice(x.Value.DisplayName, x.Value.Metadata.FirstYear, x.Value.Metadata.LastYear, new string[0]) { Identifier = x.Key })
					.ToList();
			}
		}

		internal static IChoice GetFeature(int year, string featureIdentifier) => GetFeatures(year, featureIdentifier).FirstOrDefault();

		internal static void ClearCache()
		{
			lock (sync)
			{
				features = new List<FeatureDefinition>();
				entries = new Dictionary<string, CatalogEntry>();
			}
		}

		/// <summary>Loads the catalog again from the content server: no catalog reaches this build.</summary>
		internal static void Reload()
		{
		}

		/// <summary>The feature identifier of a make group's add-on for one model year.</summary>
		internal static string FeatureFor(string group, int year) => group.ToLowerInvariant() + year;

		static CatalogEntry Find(string productId)
		{
			lock (sync)
			{
				return productId != null && entries.TryGetValue(productId, out CatalogEntry entry) ? entry : null;
			}
		}

		class CatalogEntry
		{
			internal string Feature;
			internal string DisplayName;
			internal string Description;
			internal CommerceStatus Commerce;
			internal ProductMetadata Metadata;
		}
	}

	/// <summary>The feature identifier of group One's add-on for a model year.</summary>
	internal static class h
	{
		internal static string bv(int year) => ProductTextCache.FeatureFor(ProductTextCache.GroupOne, year);
	}

	/// <summary>The feature identifier of group Two's add-on for a model year.</summary>
	internal static class H
	{
		internal static string bv(int year) => ProductTextCache.FeatureFor(ProductTextCache.GroupTwo, year);
	}

	/// <summary>The feature identifier of group Three's add-on for a model year.</summary>
	internal static class i
	{
		internal static string bv(int year) => ProductTextCache.FeatureFor(ProductTextCache.GroupThree, year);
	}

	/// <summary>Codes that mark kinds of add-on in a product id, between separators.</summary>
	internal static class FeatureCodeOne
	{
		internal static readonly string Code = nameof(FeatureCodeOne);
	}

	internal static class FeatureCodeTwo
	{
		internal static readonly string Code = nameof(FeatureCodeTwo);
	}

	internal static class FeatureCodeThree
	{
		internal static readonly string Code = nameof(FeatureCodeThree);
	}

	internal static class GatewayFeatureCode
	{
		internal static readonly string Code = nameof(GatewayFeatureCode);
	}
}
