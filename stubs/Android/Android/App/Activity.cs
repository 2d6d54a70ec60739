// Stand-in for Android.App.Activity (Mono.Android): a screen of the app, driven through its lifecycle by the host.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Host;
using Android.OS;
using Android.Views;
using Android.Widget;
using LState = AndroidX.Lifecycle.Lifecycle.State;

namespace Android.App
{
	public class Activity : ContextThemeWrapper
	{
		FrameLayout content;
		Window window;
		string title;
		internal Bundle SavedState;
		internal int RequestCode = -1;
		internal Activity Caller;
		internal Action<Result, Intent> ResultCallback;
		internal Menu OptionsMenu;
		internal bool MenuOpen;
		internal LState State;

		public Activity() { }
		protected Activity(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public Intent Intent { get; set; }
		public Application Application => Application.Instance;
		public bool IsFinishing { get; private set; }
		public bool IsDestroyed => State == LState.Destroyed;
		public Window Window => window ??= new Window(this);
		public IWindowManager WindowManager => (IWindowManager)GetSystemService(WindowService);
		public virtual LayoutInflater LayoutInflater => new LayoutInflater(this);
		public virtual MenuInflater MenuInflater => new MenuInflater(this);
		public ActionBar ActionBar { get; internal set; } = new ActionBar();
		public Android.Content.PM.ScreenOrientation RequestedOrientation { get; set; }
		public ViewGroup ContentView => content ??= new FrameLayout(this) { Id = Android.Resource.Id.Content };
		internal Result ResultCode { get; private set; } = Result.Canceled;
		internal Intent ResultData { get; private set; }

		public string Title
		{
			get => title ?? HostState.ActivityLabel(GetType());
			set => title = value;
		}
		public void SetTitle(int titleId) => Title = GetString(titleId);
		public void SetTitle(string text) => Title = text;

		public virtual void SetContentView(int layoutResId)
		{
			ContentView.RemoveAllViews();
			LayoutInflater.Inflate(layoutResId, ContentView, true);
		}
		public virtual void SetContentView(View view)
		{
			ContentView.RemoveAllViews();
			ContentView.AddView(view);
		}
		public T FindViewById<T>(int id) where T : View => ContentView.FindViewById<T>(id);
		public View FindViewById(int id) => ContentView.FindViewById(id);

		protected virtual void OnCreate(Bundle savedInstanceState) { }
		protected virtual void OnPostCreate(Bundle savedInstanceState) { }
		protected virtual void OnStart() { }
		protected virtual void OnRestart() { }
		protected virtual void OnResume() { }
		protected virtual void OnPostResume() { }
		protected virtual void OnPause() { }
		protected virtual void OnStop() { }
		protected virtual void OnDestroy() { }
		protected virtual void OnSaveInstanceState(Bundle outState) { }
		protected virtual void OnRestoreInstanceState(Bundle savedInstanceState) { }
		protected virtual void OnNewIntent(Intent intent) { }
		protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
		public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { }
		public virtual void OnBackPressed() => Finish();
		public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults) { }
		public virtual void OnLowMemory() { }
		public virtual void OnWindowFocusChanged(bool hasFocus) { }

		public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
		public virtual bool OnPrepareOptionsMenu(IMenu menu) => true;
		public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
		public virtual bool OnMenuItemSelected(int featureId, IMenuItem item) => OnOptionsItemSelected(item);
		public virtual void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo) { }
		public virtual bool OnContextItemSelected(IMenuItem item) => false;
		public void RegisterForContextMenu(View view) => view.ContextMenuOwner = this;
		public void UnregisterForContextMenu(View view) => view.ContextMenuOwner = null;
		public virtual void InvalidateOptionsMenu() => HostState.Post(() => { if (OptionsMenu != null) HostState.RebuildMenu(this); });
		public bool RequestWindowFeature(WindowFeatures featureId) => true;

		public void RunOnUiThread(Action action)
		{
			if (Looper.MainLooper.IsCurrentThread) action();
			else Looper.MainLooper.Enqueue(action, 0);
		}

		public override void StartActivity(Intent intent) => HostState.StartActivity(intent, this, -1);
		public virtual void StartActivityForResult(Intent intent, int requestCode) => HostState.StartActivity(intent, this, requestCode);
		public void StartActivityForResult(Type activityType, int requestCode) => StartActivityForResult(new Intent(this, activityType), requestCode);
		public void SetResult(Result resultCode) { ResultCode = resultCode; ResultData = null; }
		public void SetResult(Result resultCode, Intent data) { ResultCode = resultCode; ResultData = data; }
		public virtual void Finish()
		{
			if (IsFinishing) return;
			IsFinishing = true;
			HostState.Post(() => HostState.FinishActivity(this));
		}
		public void FinishAffinity() { foreach (var a in HostState.Activities) a.Finish(); }
		/// <summary>
		/// Does nothing here; Android destroys this activity and creates a new instance from its
		/// saved state.
		/// </summary>
		public void Recreate() { }
		/// <summary>
		/// Grants every permission without asking, unlike Android, where the user may deny some.
		/// </summary>
		public void RequestPermissions(string[] permissions, int requestCode) =>
			HostState.Post(() => OnRequestPermissionsResult(requestCode, permissions, Array.ConvertAll(permissions, p => Android.Content.PM.Permission.Granted)));
		public bool ShouldShowRequestPermissionRationale(string permission) => false;

		// Lifecycle steps the host drives; subclasses in the bindings add fragments and menu providers.
		internal virtual void Dispatch(LState state) => State = state;
		internal virtual void CreateMenu(Menu menu) => OnCreateOptionsMenu(menu);
		internal virtual void PrepareMenu(Menu menu) => OnPrepareOptionsMenu(menu);
		internal virtual bool SelectMenuItem(IMenuItem item) => OnMenuItemSelected(0, item);
		internal virtual bool HandleBack() { OnBackPressed(); return true; }

		/// <summary>
		/// OnRestoreInstanceState and OnPostCreate run here inside create, before OnStart; Android
		/// runs both after OnStart.
		/// </summary>
		internal void PerformCreate(Bundle state) { OnCreate(state); Dispatch(LState.Created); Application.Lifecycle(c => c.OnActivityCreated(this, state)); if (state != null) OnRestoreInstanceState(state); OnPostCreate(state); }
		internal void PerformStart(bool restart) { if (restart) OnRestart(); OnStart(); Dispatch(LState.Started); Application.Lifecycle(c => c.OnActivityStarted(this)); }
		internal void PerformResume() { OnResume(); Dispatch(LState.Resumed); Application.Lifecycle(c => c.OnActivityResumed(this)); OnPostResume(); }
		internal void PerformPause() { Dispatch(LState.Started); OnPause(); Application.Lifecycle(c => c.OnActivityPaused(this)); }
		internal void PerformStop() { var b = new Bundle(); OnSaveInstanceState(b); SavedState = b; Application.Lifecycle(c => c.OnActivitySaveInstanceState(this, b)); Dispatch(LState.Created); OnStop(); Application.Lifecycle(c => c.OnActivityStopped(this)); }
		internal void PerformDestroy() { Dispatch(LState.Destroyed); OnDestroy(); Application.Lifecycle(c => c.OnActivityDestroyed(this)); }
		internal void DeliverResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);
		internal void DeliverNewIntent(Intent intent) => OnNewIntent(intent);
	}

	public class ActionBar : Java.Lang.Object
	{
		public string Title { get; set; }
		public string Subtitle { get; set; }
		public bool IsShowing { get; private set; } = true;
		public void Show() => IsShowing = true;
		public void Hide() => IsShowing = false;
		public void SetDisplayHomeAsUpEnabled(bool value) { }
		public void SetHomeButtonEnabled(bool value) { }
		public void SetDisplayShowHomeEnabled(bool value) { }
		public void SetDisplayShowTitleEnabled(bool value) { }
	}

	public enum Result { Canceled = 0, Ok = -1, FirstUser = 1 }
}
