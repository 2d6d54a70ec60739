/*
 * Static constructor builds the shared hub defaults once, before the hub is first used.
 */
namespace App.Services
{
	public static partial class ServiceHub
	{
		static ServiceHub()
		{
			defaults = new HubDefaults();
		}
	}
}
