/*
 * Gives fragments a helper that attaches a menu provider to the host activity.
 */
using Android.OS;
using Android.Views;
using AndroidX.Core.View;
using App.Location;

namespace WelmeBex.Mobile.Applications
{
    public class BaseFragment : AndroidX.Fragment.App.Fragment
	{
		/// <summary>
		/// ViewLifecycleOwner needs an existing view, and the menu is shown only while the view is
		/// resumed.
		/// </summary>
		internal void RegisterMenuProvider(MenuProviderAdapter o) => RequireActivity().AddMenuProvider(o, ViewLifecycleOwner, AndroidX.Lifecycle.Lifecycle.State.Resumed);
	}
}
