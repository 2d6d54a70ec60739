// Stand-in for Google.Android.Material.Tabs (Xamarin.Google.Android.Material): TabLayout and TabLayoutMediator; choosing a tab turns the pager's page.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Google.Android.Material.Tabs
{
	public class TabLayout : global::Android.Widget.HorizontalScrollView
	{
		readonly List<Tab> tabs = new List<Tab>();
		Tab selected;

		public TabLayout(Context context) : base(context) { }
		public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public int TabCount => tabs.Count;
		public int SelectedTabPosition => selected == null ? -1 : tabs.IndexOf(selected);
		public Tab GetTabAt(int index) => index >= 0 && index < tabs.Count ? tabs[index] : null;
		public Tab NewTab() => new Tab(this);
		public void AddTab(Tab tab) { tabs.Add(tab); if (selected == null) SelectTab(tab); }
		public void RemoveAllTabs() { tabs.Clear(); selected = null; }
		public void SelectTab(Tab tab)
		{
			var old = selected;
			if (old == tab) { TabReselected?.Invoke(this, new TabReselectedEventArgs(tab)); return; }
			selected = tab;
			if (old != null) TabUnselected?.Invoke(this, new TabUnselectedEventArgs(old));
			if (tab != null) TabSelected?.Invoke(this, new TabSelectedEventArgs(tab));
		}

		public event EventHandler<TabSelectedEventArgs> TabSelected;
		public event EventHandler<TabUnselectedEventArgs> TabUnselected;
		public event EventHandler<TabReselectedEventArgs> TabReselected;

		public class Tab : Java.Lang.Object
		{
			readonly TabLayout parent;
			internal Tab(TabLayout parent) { this.parent = parent; }
			public string Text { get; private set; }
			public Java.Lang.Object Tag { get; set; }
			public int Position => parent.tabs.IndexOf(this);
			public bool IsSelected => parent.selected == this;
			public Tab SetText(string text) { Text = text; return this; }
			public Tab SetText(int resId) { Text = parent.Context.GetString(resId); return this; }
			/// <summary>
			/// The icon is dropped here; Material's Tab.SetIcon shows it on the tab.
			/// </summary>
			public Tab SetIcon(int resId) => this;
			public Tab SetTag(Java.Lang.Object tag) { Tag = tag; return this; }
			public void Select() => parent.SelectTab(this);
		}

		public class TabSelectedEventArgs : EventArgs
		{
			public TabSelectedEventArgs(Tab tab) { Tab = tab; }
			public Tab Tab { get; }
		}

		public class TabUnselectedEventArgs : EventArgs
		{
			public TabUnselectedEventArgs(Tab tab) { Tab = tab; }
			public Tab Tab { get; }
		}

		public class TabReselectedEventArgs : EventArgs
		{
			public TabReselectedEventArgs(Tab tab) { Tab = tab; }
			public Tab Tab { get; }
		}
	}

	public class TabLayoutMediator : Java.Lang.Object
	{
		readonly TabLayout tabs;
		readonly AndroidX.ViewPager2.Widget.ViewPager2 pager;
		readonly ITabConfigurationStrategy strategy;

		public TabLayoutMediator(TabLayout tabLayout, AndroidX.ViewPager2.Widget.ViewPager2 viewPager, ITabConfigurationStrategy tabConfigurationStrategy)
		{
			tabs = tabLayout; pager = viewPager; strategy = tabConfigurationStrategy;
		}

		public bool IsAttached { get; private set; }

		public void Attach()
		{
			// A second Attach is not refused here and adds another pair of handlers; Material
			// throws IllegalStateException.
			if (pager.Adapter == null) throw new Java.Lang.IllegalStateException("TabLayoutMediator attached before ViewPager2 has an adapter");
			IsAttached = true;
			tabs.RemoveAllTabs();
			for (int i = 0; i < pager.Adapter.ItemCount; i++)
			{
				var tab = tabs.NewTab();
				strategy.OnConfigureTab(tab, i);
				tabs.AddTab(tab);
			}
			tabs.TabSelected += (s, e) => { if (IsAttached) pager.SetCurrentItem(e.Tab.Position, true); };
			pager.PageChanged += p => { if (IsAttached && tabs.SelectedTabPosition != p) tabs.SelectTab(tabs.GetTabAt(p)); };
		}

		public void Detach() => IsAttached = false;

		public interface ITabConfigurationStrategy : global::Android.Runtime.IJavaObject
		{
			void OnConfigureTab(TabLayout.Tab tab, int position);
		}
	}
}
