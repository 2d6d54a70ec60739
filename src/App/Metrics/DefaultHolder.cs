/*
 * Static constructor builds the shared default settings object once, before the holder is first
 * used.
 */
namespace App.Metrics
{
	public static partial class DefaultHolder
	{
		static DefaultHolder()
		{
			settings = new DefaultSettings();
		}
	}
}
