namespace App.Data
{
	internal partial class RecordCatalog
	{
		/// <summary>
		/// The name in the key's slot: the enum order is the slot order.
		/// </summary>
		internal static string GetName(RecordKey key)
		{
			return new[] { name00, name01, name02, name03, name04, name05, name06, name07, name08, name09, name10, name11, name12, name13, name14 }[(int)key];
		}
	}
}
