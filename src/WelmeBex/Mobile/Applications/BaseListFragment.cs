/*
 * Gives list fragments the same view-lifecycle-bound menu provider registration as BaseFragment.
 */
using AndroidX.Core.View;
using App.Location;

namespace WelmeBex.Mobile.Applications
{
   public class BaseListFragment : AndroidX.Fragment.App.ListFragment
   {
        internal void RegisterMenuProvider(MenuProviderAdapter o) => RequireActivity().AddMenuProvider(o, ViewLifecycleOwner, AndroidX.Lifecycle.Lifecycle.State.Resumed);
    }
}
