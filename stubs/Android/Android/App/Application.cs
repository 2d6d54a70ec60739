// Stand-in for Android.App.Application and Service (Mono.Android): the app's process-wide object and its background services.
using System;
using Android.Content;
using Android.OS;

namespace Android.App
{
	public class Application : ContextWrapper
	{
		internal static Application Instance;

		public Application() { }
		protected Application(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public static Context Context => Instance;
		public override Context ApplicationContext => this;

		public virtual void OnCreate() { }
		public virtual void OnTerminate() { }

		readonly System.Collections.Generic.List<IActivityLifecycleCallbacks> lifecycleCallbacks = new System.Collections.Generic.List<IActivityLifecycleCallbacks>();
		public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => lifecycleCallbacks.Add(callback);
		public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => lifecycleCallbacks.Remove(callback);
		internal static void Lifecycle(System.Action<IActivityLifecycleCallbacks> call)
		{
			if (Instance != null)
				foreach (var callback in Instance.lifecycleCallbacks.ToArray()) call(callback);
		}

		public interface IActivityLifecycleCallbacks : Android.Runtime.IJavaObject
		{
			void OnActivityCreated(Activity activity, Android.OS.Bundle savedInstanceState);
			void OnActivityStarted(Activity activity);
			void OnActivityResumed(Activity activity);
			void OnActivityPaused(Activity activity);
			void OnActivityStopped(Activity activity);
			void OnActivitySaveInstanceState(Activity activity, Android.OS.Bundle outState);
			void OnActivityDestroyed(Activity activity);
		}
		public virtual void OnLowMemory() { }
		public virtual void OnTrimMemory(TrimMemory level) { }
	}

	public enum TrimMemory { Complete = 80, Moderate = 60, Background = 40, UiHidden = 20, RunningCritical = 15, RunningLow = 10, RunningModerate = 5 }

	public abstract class Service : ContextWrapper
	{
		protected Service() { }
		protected Service(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public Application Application => Application.Instance;
		public virtual void OnCreate() { }
		public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
		public abstract IBinder OnBind(Intent intent);
		public virtual bool OnUnbind(Intent intent) => false;
		public virtual void OnDestroy() { }
		public void StartForeground(int id, Notification notification) => Android.Host.HostState.Notify(id, notification);
		public void StartForeground(int id, Notification notification, Android.Content.PM.ForegroundService type) => StartForeground(id, notification);
		/// <summary>
		/// Does nothing here; Android takes the service out of the foreground and, when asked,
		/// removes its notification.
		/// </summary>
		public void StopForeground(bool removeNotification) { }
		public void StopSelf() => Android.Host.HostState.StopService(this);
	}

	public enum StartCommandResult { NotSticky = 2, Sticky = 1, RedeliverIntent = 3 }

	[Flags]
	public enum StartCommandFlags { Redelivery = 1, Retry = 2 }
}
