// Part of the Android stand-in: hands a chosen menu item to the activity, its menu providers and fragments, as Android does.
using Android.App;
using Android.Views;

namespace Android.Host
{
	static class Menus
	{
		public static void Select(Activity activity, IMenuItem item)
		{
			if (item.IsCheckable) item.SetChecked(!item.IsChecked);
			activity.SelectMenuItem(item);
		}

		public static void Open(Activity activity)
		{
			HostState.RebuildMenu(activity);
			activity.PrepareMenu(activity.OptionsMenu);
			activity.MenuOpen = true;
		}

		public static void ContextToFragments(Activity activity, IMenuItem item)
		{
			if (activity is AndroidX.Fragment.App.FragmentActivity fa)
				foreach (var f in fa.SupportFragmentManager.AllFragments())
					if (f.IsResumed && f.OnContextItemSelected(item)) return;
		}
	}
}
