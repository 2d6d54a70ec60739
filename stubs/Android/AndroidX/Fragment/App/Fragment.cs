// Stand-in for AndroidX.Fragment.App.Fragment (Xamarin.AndroidX.Fragment): a part of a screen with its own view and lifecycle.
using System;
using Android.Content;
using Android.OS;
using Android.Views;
using AndroidX.Lifecycle;
using LState = AndroidX.Lifecycle.Lifecycle.State;

namespace AndroidX.Fragment.App
{
	public class Fragment : Java.Lang.Object, ILifecycleOwner, AndroidX.Activity.Result.IActivityResultCaller
	{
		internal LState State = LState.Initialized;
		internal LState MaxState = LState.Resumed;
		internal FragmentManager Manager;
		internal int ContainerId;
		ViewLifecycle viewOwner;
		FragmentManager child;

		public Fragment() { }
		protected Fragment(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public Bundle Arguments { get; set; }
		public FragmentActivity Activity => Manager?.Host;
		public Context Context => Activity;
		public View View { get; private set; }
		public string Tag { get; internal set; }
		public int Id => ContainerId;
		public bool HasOptionsMenu { get; set; }
		public bool IsAdded => Manager != null && State > LState.Initialized;
		public bool IsDetached { get; internal set; }
		public bool IsRemoving { get; internal set; }
		public bool IsResumed => State == LState.Resumed;
		public bool IsVisible => IsAdded && View != null && View.IsShown;
		public bool IsHidden { get; internal set; }
		/// <summary>
		/// Only stored here. Nothing keeps the fragment across configuration changes as AndroidX
		/// does.
		/// </summary>
		public bool RetainInstance { get; set; }
		public bool UserVisibleHint { get; set; } = true;
		public Android.Content.Res.Resources Resources => RequireContext().Resources;
		public LayoutInflater LayoutInflater => LayoutInflater.From(Activity);
		public FragmentManager FragmentManager => Manager;
		public FragmentManager ParentFragmentManager => Manager ?? throw new Java.Lang.IllegalStateException($"Fragment {GetType().Name} not associated with a fragment manager.");
		/// <summary>
		/// A manager is made here even before the fragment is attached, while AndroidX throws
		/// IllegalStateException then.
		/// </summary>
		public FragmentManager ChildFragmentManager => child ??= new FragmentManager(Activity);
		public Fragment ParentFragment { get; internal set; }
		public global::AndroidX.Lifecycle.Lifecycle Lifecycle => new global::AndroidX.Lifecycle.Lifecycle(() => State);
		public ILifecycleOwner ViewLifecycleOwner => viewOwner ?? throw new Java.Lang.IllegalStateException("Can't access the Fragment View's LifecycleOwner when getView() is null");

		public FragmentActivity RequireActivity() => Activity ?? throw new Java.Lang.IllegalStateException($"Fragment {GetType().Name} not attached to an activity.");
		public Context RequireContext() => RequireActivity();
		public View RequireView() => View ?? throw new Java.Lang.IllegalStateException("Fragment did not return a View");
		public Bundle RequireArguments() => Arguments ?? throw new Java.Lang.IllegalStateException("Fragment does not have any arguments.");
		public void SetHasOptionsMenu(bool hasMenu) { HasOptionsMenu = hasMenu; Activity?.InvalidateOptionsMenu(); }
		/// <summary>
		/// Does nothing here, while in AndroidX false hides this fragment's options menu items.
		/// </summary>
		public void SetMenuVisibility(bool visible) { }
		public string GetString(int resId) => RequireContext().GetString(resId);
		public string GetString(int resId, params Java.Lang.Object[] args) => RequireContext().GetString(resId, args);
		public void StartActivity(Intent intent) => RequireActivity().StartActivity(intent);
		public void StartActivityForResult(Intent intent, int requestCode) => Android.Host.HostState.StartActivity(intent, RequireActivity(), requestCode, (r, d) => OnActivityResult(requestCode, r, d));
		/// <summary>
		/// Answers every permission granted without asking, unlike Android, where the user or the
		/// current grant decides.
		/// </summary>
		public void RequestPermissions(string[] permissions, int requestCode) =>
			Android.Host.HostState.Post(() => OnRequestPermissionsResult(requestCode, permissions, Array.ConvertAll(permissions, p => Android.Content.PM.Permission.Granted)));
		public AndroidX.Activity.Result.ActivityResultLauncher RegisterForActivityResult(AndroidX.Activity.Result.Contract.ActivityResultContract contract, AndroidX.Activity.Result.IActivityResultCallback callback) =>
			new AndroidX.Activity.Result.ActivityResultLauncher(() => RequireActivity(), contract, callback);
		public void RegisterForContextMenu(View view) => view.ContextMenuOwner = this;

		public virtual void OnAttach(Context context) { }
		public virtual void OnCreate(Bundle savedInstanceState) { }
		public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
		public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }
		public virtual void OnActivityCreated(Bundle savedInstanceState) { }
		public virtual void OnViewStateRestored(Bundle savedInstanceState) { }
		public virtual void OnStart() { }
		public virtual void OnResume() { }
		public virtual void OnPause() { }
		public virtual void OnStop() { }
		public virtual void OnDestroyView() { }
		public virtual void OnDestroy() { }
		public virtual void OnDetach() { }
		public virtual void OnSaveInstanceState(Bundle outState) { }
		public virtual void OnHiddenChanged(bool hidden) { }
		public virtual void OnActivityResult(int requestCode, Android.App.Result resultCode, Intent data) { }
		public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults) { }
		public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { }
		public virtual void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater) { }
		public virtual void OnPrepareOptionsMenu(IMenu menu) { }
		public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
		public virtual void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo) { }
		public virtual bool OnContextItemSelected(IMenuItem item) => false;

		// Moves the fragment up or down to the given state, as its manager does.
		internal void MoveTo(LState target, ViewGroup container)
		{
			var host = Manager.Host;
			while (State < target)
			{
				switch (State)
				{
					case LState.Initialized:
						OnAttach(host);
						OnCreate(null);
						State = LState.Created;
						// As on Android, the view's lifecycle owner exists while OnCreateView runs.
						viewOwner = new ViewLifecycle(this);
						View = OnCreateView(LayoutInflater.From(host), container, null);
						if (View != null)
						{
							container?.AddView(View);
							OnViewCreated(View, null);
						}
						else
							viewOwner = null;
						OnActivityCreated(null);
						OnViewStateRestored(null);
						break;
					case LState.Created: OnStart(); State = LState.Started; break;
					case LState.Started: OnResume(); State = LState.Resumed; break;
					default: return;
				}
				child?.MoveAll(State);
			}
			while (State > target)
			{
				child?.MoveAll(State - 1 == LState.Initialized ? LState.Destroyed : State - 1);
				switch (State)
				{
					case LState.Resumed: State = LState.Started; OnPause(); break;
					case LState.Started: OnSaveInstanceState(new Bundle()); State = LState.Created; OnStop(); break;
					case LState.Created:
						if (View != null)
						{
							OnDestroyView();
							(View.Parent as ViewGroup)?.RemoveView(View);
							View = null;
							viewOwner = null;
						}
						State = LState.Destroyed;
						OnDestroy();
						OnDetach();
						break;
					default: return;
				}
			}
		}

		sealed class ViewLifecycle : Java.Lang.Object, ILifecycleOwner
		{
			readonly Fragment fragment;
			public ViewLifecycle(Fragment fragment) { this.fragment = fragment; }
			public global::AndroidX.Lifecycle.Lifecycle Lifecycle => new global::AndroidX.Lifecycle.Lifecycle(() => fragment.viewOwner == this ? fragment.State : LState.Destroyed);
		}
	}
}
