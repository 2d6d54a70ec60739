// Part of the Android stand-in: the simulated device's state — the app, its data folder, the activity stack, dialogs, toasts and services.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.Host
{
	static class HostState
	{
		public static Assembly AppAssembly;
		public static string DataDir;
		public static string PackageName = "app";
		public static Android.Content.Res.Resources Resources = new Android.Content.Res.Resources();
		public static readonly List<Activity> Activities = new List<Activity>();
		public static readonly List<object> Overlays = new List<object>();
		public static readonly List<string> Messages = new List<string>();
		static readonly Dictionary<Type, Service> services = new Dictionary<Type, Service>();
		static readonly Dictionary<int, string> notifications = new Dictionary<int, string>();

		public static Activity Top => Activities.LastOrDefault(a => a.State != AndroidX.Lifecycle.Lifecycle.State.Destroyed);

		public static void Post(Action action) => Looper.MainLooper.Enqueue(action, 0);

		public static Java.IO.File Folder(string relative)
		{
			var path = Path.Combine(DataDir, relative);
			Directory.CreateDirectory(path);
			return new Java.IO.File(path);
		}

		public static void Message(string text) { lock (Messages) Messages.Add(text); }
		public static void Toast(string text) => Message("[toast] " + text);

		public static void Notify(int id, Notification n)
		{
			lock (notifications)
				if (n == null) notifications.Remove(id); else notifications[id] = n.ToString();
		}

		public static IEnumerable<string> Notifications { get { lock (notifications) return notifications.Values.ToArray(); } }

		public static string ActivityLabel(Type type) => ResourceTable.Text(type.GetCustomAttribute<ActivityAttribute>()?.Label) ?? type.Name;

		public static Java.Lang.Object GetSystemService(Context context, string name) => name switch
		{
			Context.LayoutInflaterService => new LayoutInflater(context),
			Context.WindowService => new WindowManager(),
			Context.PowerService => new PowerManager(),
			Context.NotificationService => new NotificationManager(),
			Context.InputMethodService => new Android.Views.InputMethods.InputMethodManager(),
			Context.BluetoothService => new Android.Bluetooth.BluetoothManager(),
			Context.LocationService => Android.Locations.LocationManager.Instance,
			Context.SensorService => Android.Hardware.SensorManager.Instance,
			Context.ConnectivityService => new Android.Net.ConnectivityManager(),
			Context.WifiService => new Android.Net.Wifi.WifiManager(),
			Context.UsbService => new Android.Hardware.Usb.UsbManager(),
			Context.ClipboardService => new ClipboardManager(),
			Context.VibratorService => new Vibrator(),
			Context.ActivityService => new ActivityManager(),
			_ => null
		};

		public static void StartActivity(Intent intent, Activity from, int requestCode, Action<Result, Intent> callback = null)
		{
			// Android hands an intent with no component to another app, or throws if none matches.
			// Here it is only logged, and a caller waiting for a result gets Canceled.
			if (intent.Component == null)
			{
				if (callback != null || requestCode >= 0) Post(() => Deliver(from, requestCode, callback, Result.Canceled, null));
				Message("[intent] " + intent);
				return;
			}
			if (!typeof(Activity).IsAssignableFrom(intent.Component)) throw new ActivityNotFoundException("Unable to find explicit activity class " + intent.Component.FullName);
			Post(() => Launch(intent, from, requestCode, callback));
		}

		static void Launch(Intent intent, Activity from, int requestCode, Action<Result, Intent> callback)
		{
			var previous = Top;
			// On Android, ClearTop without SingleTop finishes the target and creates it again.
			// Here the existing instance is kept and gets the new intent.
			if ((intent.Flags & ActivityFlags.ClearTop) != 0 && Activities.FirstOrDefault(a => a.GetType() == intent.Component && !a.IsFinishing) is Activity existing)
			{
				foreach (var above in Activities.Skip(Activities.IndexOf(existing) + 1).ToArray()) Destroy(above);
				existing.DeliverNewIntent(intent);
				if (existing.State < AndroidX.Lifecycle.Lifecycle.State.Started) existing.PerformStart(true);
				existing.PerformResume();
				return;
			}
			var activity = (Activity)Activator.CreateInstance(intent.Component, true);
			activity.Intent = intent;
			activity.Caller = from;
			activity.RequestCode = requestCode;
			activity.ResultCallback = callback;
			previous?.PerformPause();
			Activities.Add(activity);
			activity.PerformCreate(null);
			if (activity.IsFinishing && activity.State != AndroidX.Lifecycle.Lifecycle.State.Destroyed) { previous?.PerformResume(); return; }
			activity.PerformStart(false);
			activity.PerformResume();
			RebuildMenu(activity);
			previous?.PerformStop();
		}

		public static void FinishActivity(Activity activity)
		{
			if (!Activities.Contains(activity)) return;
			bool wasTop = Top == activity;
			Destroy(activity);
			Deliver(activity.Caller, activity.RequestCode, activity.ResultCallback, activity.ResultCode, activity.ResultData);
			if (wasTop && Top is Activity below)
			{
				below.PerformStart(true);
				below.PerformResume();
			}
		}

		static void Deliver(Activity caller, int requestCode, Action<Result, Intent> callback, Result result, Intent data)
		{
			if (callback != null) callback(result, data);
			else if (requestCode >= 0 && caller != null && Activities.Contains(caller)) caller.DeliverResult(requestCode, result, data);
		}

		static void Destroy(Activity activity)
		{
			if (activity.State >= AndroidX.Lifecycle.Lifecycle.State.Resumed) activity.PerformPause();
			if (activity.State >= AndroidX.Lifecycle.Lifecycle.State.Started) activity.PerformStop();
			foreach (var d in Overlays.OfType<Dialog>().Where(d => OwnerOf(d) == activity).ToArray()) Overlays.Remove(d);
			activity.PerformDestroy();
			Activities.Remove(activity);
		}

		public static Activity OwnerOf(Dialog d)
		{
			for (var c = d.Context; c != null; c = (c as ContextWrapper)?.BaseContext)
				if (c is Activity a) return a;
			return null;
		}

		public static void RebuildMenu(Activity activity)
		{
			var menu = new Menu(activity);
			activity.CreateMenu(menu);
			activity.OptionsMenu = menu;
		}

		public static void ShowDialog(Dialog d) { if (!Overlays.Contains(d)) Overlays.Add(d); }
		public static void CloseDialog(Dialog d) => Overlays.Remove(d);
		public static void ShowPopup(PopupMenu p) => Post(() => { if (!Overlays.Contains(p)) Overlays.Add(p); });
		public static void ClosePopup(PopupMenu p) => Overlays.Remove(p);

		public static void OpenContextMenu(object owner, View view, int position, long id, View row)
		{
			var fragment = owner as AndroidX.Fragment.App.Fragment;
			var activity = fragment?.Activity ?? (Activity)owner;
			var menu = new Menu(activity);
			var info = new AdapterView.AdapterContextMenuInfo(row, position, id);
			if (fragment != null) fragment.OnCreateContextMenu(menu, view, info);
			else activity.OnCreateContextMenu(menu, view, info);
			if (menu.HasVisibleItems) Overlays.Add(new ContextMenuOverlay(activity, menu, info));
		}

		public static ComponentName StartService(Intent intent)
		{
			Post(() => Running(intent).OnStartCommand(intent, 0, 1));
			return new ComponentName(PackageName, intent.Component.FullName);
		}

		/// <summary>Hands the connection the running (else a new) service's binder.</summary>
		public static bool BindService(Intent intent, IServiceConnection connection)
		{
			// Android calls OnBind once and reuses its binder for later binds. Here every bind
			// calls OnBind.
			Post(() => connection.OnServiceConnected(new ComponentName(PackageName, intent.Component.FullName), Running(intent).OnBind(intent)));
			return true;
		}

		static Service Running(Intent intent)
		{
			if (!services.TryGetValue(intent.Component, out var service))
			{
				service = (Service)Activator.CreateInstance(intent.Component, true);
				services[intent.Component] = service;
				service.OnCreate();
			}
			return service;
		}

		public static bool StopService(Intent intent)
		{
			// The service is destroyed even while it is bound, which Android does not do.
			Post(() => { if (services.Remove(intent.Component, out var s)) s.OnDestroy(); });
			return true;
		}

		public static void StopService(Service service) => Post(() => { if (services.Remove(service.GetType())) service.OnDestroy(); });
	}

	sealed class ContextMenuOverlay
	{
		public ContextMenuOverlay(Activity activity, Menu menu, AdapterView.AdapterContextMenuInfo info) { Activity = activity; Menu = menu; Info = info; }
		public Activity Activity { get; }
		public Menu Menu { get; }
		public AdapterView.AdapterContextMenuInfo Info { get; }
	}
}
