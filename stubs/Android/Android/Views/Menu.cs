// Stand-in for Android.Views.IMenu, IMenuItem and context menus (Mono.Android): menus as lists of items the host shows as text.
using System;
using System.Collections.Generic;
using Android.Graphics.Drawables;

namespace Android.Views
{
	public interface IMenu : Android.Runtime.IJavaObject
	{
		int Size();
		IMenuItem GetItem(int index);
		IMenuItem FindItem(int id);
		IMenuItem Add(string title);
		IMenuItem Add(int groupId, int itemId, int order, string title);
		ISubMenu AddSubMenu(string title);
		void RemoveItem(int id);
		void Clear();
		bool HasVisibleItems { get; }
		void SetGroupVisible(int group, bool visible);
	}

	public interface ISubMenu : IMenu
	{
		IMenuItem Item { get; }
	}

	public interface IContextMenu : IMenu
	{
		IContextMenu SetHeaderTitle(string title);
	}

	public interface IContextMenuContextMenuInfo : Android.Runtime.IJavaObject { }

	public interface IMenuItem : Android.Runtime.IJavaObject
	{
		int ItemId { get; }
		int GroupId { get; }
		int Order { get; }
		string TitleFormatted { get; }
		bool IsVisible { get; }
		bool IsEnabled { get; }
		bool IsChecked { get; }
		bool IsCheckable { get; }
		bool HasSubMenu { get; }
		ISubMenu SubMenu { get; }
		IContextMenuContextMenuInfo MenuInfo { get; }
		IMenuItem SetTitle(string title);
		IMenuItem SetTitle(int title);
		IMenuItem SetVisible(bool visible);
		IMenuItem SetEnabled(bool enabled);
		IMenuItem SetChecked(bool @checked);
		IMenuItem SetCheckable(bool checkable);
		IMenuItem SetIcon(int iconRes);
		IMenuItem SetIcon(Drawable icon);
		IMenuItem SetShowAsActionFlags(ShowAsAction actionEnum);
		void SetShowAsAction(ShowAsAction actionEnum);
	}

	[Flags]
	public enum ShowAsAction { Never = 0, IfRoom = 1, Always = 2, WithText = 4, CollapseActionView = 8 }

	public class Menu : Java.Lang.Object, IContextMenu
	{
		internal readonly List<MenuItem> Items = new List<MenuItem>();
		internal readonly Android.Content.Context Context;
		internal Menu(Android.Content.Context context) { Context = context; }
		internal string HeaderTitle;

		public int Size() => Items.Count;
		public IMenuItem GetItem(int index) => Items[index];
		public IMenuItem FindItem(int id)
		{
			foreach (var i in Items)
			{
				if (i.ItemId == id) return i;
				if (i.SubMenu?.FindItem(id) is IMenuItem found) return found;
			}
			return null;
		}
		public IMenuItem Add(string title) => Add(0, 0, 0, title);
		public IMenuItem Add(int groupId, int itemId, int order, string title)
		{
			var item = new MenuItem(this, groupId, itemId, order, title);
			int at = Items.FindIndex(i => i.Order > order);
			if (at < 0) Items.Add(item); else Items.Insert(at, item);
			return item;
		}
		public ISubMenu AddSubMenu(string title)
		{
			var item = (MenuItem)Add(title);
			item.Sub = new SubMenu(Context, item);
			return item.Sub;
		}
		/// <summary>
		/// Removes every item with that id; Android removes only the first.
		/// </summary>
		public void RemoveItem(int id) => Items.RemoveAll(i => i.ItemId == id);
		public void Clear() => Items.Clear();
		public bool HasVisibleItems => Items.Exists(i => i.IsVisible);
		public void SetGroupVisible(int group, bool visible) { foreach (var i in Items) if (i.GroupId == group) i.SetVisible(visible); }
		public IContextMenu SetHeaderTitle(string title) { HeaderTitle = title; return this; }
	}

	sealed class SubMenu : Menu, ISubMenu
	{
		public SubMenu(Android.Content.Context context, MenuItem item) : base(context) { Item = item; }
		public IMenuItem Item { get; }
	}

	public class MenuItem : Java.Lang.Object, IMenuItem
	{
		internal SubMenu Sub;
		internal ShowAsAction ShowAs;
		internal MenuItem(Menu menu, int groupId, int itemId, int order, string title) { GroupId = groupId; ItemId = itemId; Order = order; TitleFormatted = title; }

		public int ItemId { get; }
		public int GroupId { get; }
		public int Order { get; }
		public string TitleFormatted { get; private set; }
		public bool IsVisible { get; private set; } = true;
		public bool IsEnabled { get; private set; } = true;
		public bool IsChecked { get; private set; }
		public bool IsCheckable { get; private set; }
		public bool HasSubMenu => Sub != null;
		public ISubMenu SubMenu => Sub;
		public IContextMenuContextMenuInfo MenuInfo { get; internal set; }
		public IMenuItem SetTitle(string title) { TitleFormatted = title; return this; }
		public IMenuItem SetTitle(int title) { TitleFormatted = Android.App.Application.Context.GetString(title); return this; }
		public IMenuItem SetVisible(bool visible) { IsVisible = visible; return this; }
		public IMenuItem SetEnabled(bool enabled) { IsEnabled = enabled; return this; }
		public IMenuItem SetChecked(bool @checked) { IsChecked = @checked; return this; }
		public IMenuItem SetCheckable(bool checkable) { IsCheckable = checkable; return this; }
		/// <summary>
		/// The icon is dropped here, unlike Android, which stores it on the item.
		/// </summary>
		public IMenuItem SetIcon(int iconRes) => this;
		public IMenuItem SetIcon(Drawable icon) => this;
		public IMenuItem SetShowAsActionFlags(ShowAsAction actionEnum) { ShowAs = actionEnum; return this; }
		public void SetShowAsAction(ShowAsAction actionEnum) => ShowAs = actionEnum;
		public override string ToString() => TitleFormatted;
	}
}
