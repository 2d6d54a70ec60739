/*
 * Defines a name and value detail row that also keeps the StoredSetting it describes, so code
 * handling the row can reach that record.
 */
using UiComponents;
using App.Dialogs.Adapters;
using StoredSetting = Core.TroubleCodeStatus;

namespace App.Fragments
{
	[ComponentName("drf")]
	internal partial class StoredItemFragment
		: WelmeBex.Mobile.Applications.BaseListFragment, IStoredItemView
	{
		private class StoredItemEntry
			: DetailItem
		{
			private StoredSetting storedItem;

			public StoredItemEntry(string name, string value, StoredSetting storedItem) : base(name, value)
			{
				StoredItem = storedItem;
			}

			public StoredSetting StoredItem
			{
				get { return storedItem; }
				private set { storedItem = value; }
			}
		}
	}
}
