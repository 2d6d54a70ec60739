// Stand-in for AndroidX.ViewPager2 (Xamarin.AndroidX.ViewPager2): a pager showing one fragment page at a time, made by a FragmentStateAdapter.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Util;
using Android.Views;
using AndroidX.Fragment.App;
using LState = AndroidX.Lifecycle.Lifecycle.State;

namespace AndroidX.ViewPager2.Widget
{
	public class ViewPager2 : ViewGroup
	{
		readonly List<OnPageChangeCallback> callbacks = new List<OnPageChangeCallback>();
		Adapter.FragmentStateAdapter adapter;
		int current;

		public ViewPager2(Context context) : base(context) { }
		public ViewPager2(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public int OffscreenPageLimit { get; set; } = -1;
		/// <summary>
		/// UserInputEnabled and Orientation are only stored; this stub's paging never reads them.
		/// </summary>
		public bool UserInputEnabled { get; set; } = true;
		public int Orientation { get; set; }

		public Adapter.FragmentStateAdapter Adapter
		{
			get => adapter;
			set
			{
				adapter = value;
				current = 0;
				adapter?.Attach(this);
				if (adapter != null && adapter.ItemCount > 0) Android.Host.HostState.Post(() => Show(current, true));
			}
		}

		public int CurrentItem { get => current; set => SetCurrentItem(value, true); }

		/// <summary>
		/// smoothScroll is ignored; the page changes at once, and no OnPageScrolled or
		/// OnPageScrollStateChanged calls are made.
		/// </summary>
		public void SetCurrentItem(int item, bool smoothScroll)
		{
			if (adapter == null || adapter.ItemCount == 0) return;
			item = Math.Max(0, Math.Min(adapter.ItemCount - 1, item));
			if (item == current && adapter.Has(item)) return;
			current = item;
			Show(item, false);
		}

		void Show(int item, bool initial)
		{
			if (adapter == null || item != current) return;
			adapter.ShowPage(item);
			foreach (var c in callbacks.ToArray()) c.OnPageSelected(item);
			PageChanged?.Invoke(item);
		}

		internal event Action<int> PageChanged;
		internal View CurrentPageView => adapter?.PageView(current);

		public void RegisterOnPageChangeCallback(OnPageChangeCallback callback) => callbacks.Add(callback);
		public void UnregisterOnPageChangeCallback(OnPageChangeCallback callback) => callbacks.Remove(callback);

		public abstract class OnPageChangeCallback : Java.Lang.Object
		{
			public virtual void OnPageSelected(int position) { }
			public virtual void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels) { }
			public virtual void OnPageScrollStateChanged(int state) { }
		}
	}
}

namespace AndroidX.ViewPager2.Adapter
{
	using Fragment = global::AndroidX.Fragment.App.Fragment;

	public abstract class FragmentStateAdapter : Java.Lang.Object
	{
		readonly FragmentManager manager;
		readonly Dictionary<int, Fragment> pages = new Dictionary<int, Fragment>();
		// As on Android, each page's fragment sits in a holder view of its own id inside the pager.
		readonly Dictionary<int, Android.Widget.FrameLayout> holders = new Dictionary<int, Android.Widget.FrameLayout>();
		Widget.ViewPager2 pager;

		protected FragmentStateAdapter(FragmentActivity fragmentActivity) { manager = fragmentActivity.SupportFragmentManager; }
		protected FragmentStateAdapter(Fragment fragment) { manager = fragment.ChildFragmentManager; }
		protected FragmentStateAdapter(FragmentManager fragmentManager, AndroidX.Lifecycle.Lifecycle lifecycle) { manager = fragmentManager; }

		public abstract int ItemCount { get; }
		public abstract Fragment CreateFragment(int position);
		public virtual long GetItemId(int position) => position;
		public virtual bool ContainsItem(long itemId) => itemId >= 0 && itemId < ItemCount;

		public void NotifyDataSetChanged()
		{
			foreach (var f in pages.Values) manager.Remove(f);
			pages.Clear();
			foreach (var h in holders.Values) pager?.RemoveView(h);
			holders.Clear();
			if (pager != null) Android.Host.HostState.Post(() => pager.SetCurrentItem(pager.CurrentItem, false));
		}
		public void NotifyItemChanged(int position) => NotifyDataSetChanged();

		internal void Attach(Widget.ViewPager2 pager)
		{
			this.pager = pager;
			if (pager.Id == -1) pager.Id = Widget.ViewPager2.GenerateViewId();
		}

		internal bool Has(int position) => pages.ContainsKey(position);
		internal View PageView(int position) => holders.TryGetValue(position, out var h) ? h : null;

		// Creates the page's fragment on first show; the shown page is resumed, the others wait started.
		internal void ShowPage(int position)
		{
			if (!pages.TryGetValue(position, out var fragment))
			{
				fragment = CreateFragment(position);
				if (fragment == null) return;
				pages[position] = fragment;
				var holder = holders[position] = new Android.Widget.FrameLayout(pager.Context) { Id = View.GenerateViewId() };
				pager.AddView(holder);
				manager.Add(fragment, holder.Id, "f" + GetItemId(position));
			}
			foreach (var kv in pages)
			{
				var cap = kv.Key == position ? LState.Resumed : LState.Started;
				var target = manager.Target < cap ? manager.Target : cap;
				kv.Value.MaxState = cap;
				if (kv.Value.State != target && kv.Value.State > LState.Initialized) kv.Value.MoveTo(target, holders[kv.Key]);
			}
			pager.Invalidate();
		}
	}
}
