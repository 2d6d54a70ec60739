/*
 * Pairs an ItemDetails key, fixed at construction, with an optional measure and reading range.
 * ItemSummaryAdapter keys rows by Key and clears statistics when Range is null.
 */
using UiComponents;

namespace App.Dialogs.Adapters
{
	[ComponentName( "" )]
	internal class SummaryItem
	{
		#region Fields

		private readonly ConnectionTypes.ItemDetails key;

		#endregion

		#region Properties
		internal ConnectionTypes.ItemDetails Key
		{
			get => key;
		}

		internal ConnectionTypes.GroupItem Measure { get; set; }

		internal __n4d7b3ef7300acf70c892d832.ReadingRange Range { get; set; }
		#endregion

		#region Constructors

		internal SummaryItem( ConnectionTypes.ItemDetails itemDetails )
		{
			key = itemDetails;
		}
		#endregion
	}
}
