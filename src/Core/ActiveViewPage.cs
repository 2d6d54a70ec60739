/*
 * A page over a WifiManager that subscribes to the manager's BondStateChanged event as soon as it
 * is built.
 */
using Android.App;
using Android.Content;
using WelmeBex.Resources.General;

namespace Core
{
	public partial class ActiveViewPage : PageBase
	{
		ConfigPair configPair;

		internal ActiveViewPage(WifiManager manager) : base(manager)
		{
			manager.BondStateChanged += OnBondStateChanged;
		}
	} // class
}
