// Stand-in for AndroidX.AppCompat.App (Xamarin.AndroidX.AppCompat): AppCompatActivity and the AppCompat AlertDialog.
using System;
using Android.Content;

namespace AndroidX.AppCompat.App
{
	public class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
	{
		public AppCompatActivity() { ActionBar = new ActionBar(); }
		protected AppCompatActivity(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { ActionBar = new ActionBar(); }
		public ActionBar SupportActionBar => (ActionBar)ActionBar;
		/// <summary>
		/// Does nothing in this stub, while AppCompat makes the toolbar the activity's action bar.
		/// </summary>
		public void SetSupportActionBar(AndroidX.AppCompat.Widget.Toolbar toolbar) { }
		public virtual bool OnSupportNavigateUp() { OnBackPressed(); return true; }
	}

	public class ActionBar : Android.App.ActionBar { }

	public class AppCompatDialog : Android.App.Dialog
	{
		public AppCompatDialog(Context context) : base(context) { }
	}

	public class AlertDialog : Android.App.AlertDialog
	{
		protected AlertDialog(Context context) : base(context) { }
		protected AlertDialog(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public new class Builder : Android.App.AlertDialogBuilder<Builder, AlertDialog>
		{
			public Builder(Context context) : base(context) { }
			public Builder(Context context, int themeResId) : base(context) { }
			protected override AlertDialog NewDialog(Context context) => new AlertDialog(context);
		}
	}
}

namespace AndroidX.AppCompat.Widget
{
	public class Toolbar : Android.Widget.FrameLayout
	{
		public Toolbar(Context context) : base(context) { }
		public Toolbar(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) { }
		public string Title { get; set; }
	}
}
