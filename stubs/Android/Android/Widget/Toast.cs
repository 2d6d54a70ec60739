// Stand-in for Android.Widget.Toast and PopupMenu (Mono.Android): a toast is a line on the next screen; a popup menu is a menu the host shows.
using System;
using Android.Content;
using Android.Views;

namespace Android.Widget
{
	public enum ToastLength { Short = 0, Long = 1 }

	public class Toast : Java.Lang.Object
	{
		string text;
		public Toast(Context context) { }
		public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(context) { text = text, Duration = duration };
		public static Toast MakeText(Context context, int resId, ToastLength duration) => MakeText(context, context.GetString(resId), duration);
		public ToastLength Duration { get; set; }
		public View View { get; set; }
		public void SetText(string s) => text = s;
		public void SetGravity(GravityFlags gravity, int xOffset, int yOffset) { }
		public void Show() => Android.Host.HostState.Toast(text ?? Android.Host.Screen.TextOf(View));
		/// <summary>
		/// Cancel does nothing in this stub, while on Android it hides the toast or keeps it from
		/// showing.
		/// </summary>
		public void Cancel() { }
	}

	public class PopupMenu : Java.Lang.Object
	{
		readonly Context context;
		public PopupMenu(Context context, View anchor) { this.context = context; Menu = new Menu(context); }
		public IMenu Menu { get; }
		public MenuInflater MenuInflater => new MenuInflater(context);
		public void Inflate(int menuRes) => MenuInflater.Inflate(menuRes, Menu);
		public void Show() => Android.Host.HostState.ShowPopup(this);
		public void Dismiss() { Android.Host.HostState.ClosePopup(this); DismissEvent?.Invoke(this, new DismissEventArgs()); }

		public event EventHandler<MenuItemClickEventArgs> MenuItemClick;
		public event EventHandler<DismissEventArgs> DismissEvent;
		IOnMenuItemClickListener listener;
		public void SetOnMenuItemClickListener(IOnMenuItemClickListener l) => listener = l;

		internal void Choose(IMenuItem item)
		{
			Dismiss();
			MenuItemClick?.Invoke(this, new MenuItemClickEventArgs(true, item));
			listener?.OnMenuItemClick(item);
		}

		public interface IOnMenuItemClickListener : Android.Runtime.IJavaObject
		{
			bool OnMenuItemClick(IMenuItem item);
		}

		public class MenuItemClickEventArgs : EventArgs
		{
			public MenuItemClickEventArgs(bool handled, IMenuItem item) { Handled = handled; Item = item; }
			public bool Handled { get; set; }
			public IMenuItem Item { get; }
		}

		public class DismissEventArgs : EventArgs { }
	}
}
