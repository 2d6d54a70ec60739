// Stand-in for Android.Content.Context and ContextWrapper (Mono.Android): access to the app's environment.
using System;
using Android.Content.PM;
using Android.Content.Res;
using Android.Host;
using Android.OS;

namespace Android.Content
{
	public abstract class Context : Java.Lang.Object
	{
		public const string ActivityService = "activity";
		public const string BluetoothService = "bluetooth";
		public const string ClipboardService = "clipboard";
		public const string ConnectivityService = "connectivity";
		public const string InputMethodService = "input_method";
		public const string LayoutInflaterService = "layout_inflater";
		public const string LocationService = "location";
		public const string NotificationService = "notification";
		public const string PowerService = "power";
		public const string SensorService = "sensor";
		public const string UsbService = "usb";
		public const string VibratorService = "vibrator";
		public const string WifiService = "wifi";
		public const string WindowService = "window";

		protected Context() { }
		protected Context(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public virtual Java.Lang.Object GetSystemService(string name) => HostState.GetSystemService(this, name);
		public virtual Resources Resources => HostState.Resources;
		public virtual string PackageName => HostState.PackageName;
		public virtual PackageManager PackageManager => PackageManager.Instance;
		public virtual ApplicationInfo ApplicationInfo => PackageManager.Instance.GetApplicationInfo(PackageName, 0);
		public virtual Context ApplicationContext => Android.App.Application.Context;
		public virtual AssetManager Assets => AssetManager.Instance;
		public virtual ContentResolver ContentResolver => ContentResolver.Instance;
		public virtual Resources.Theme Theme => Resources.NewTheme();
		public virtual Looper MainLooper => Looper.MainLooper;

		public virtual Java.IO.File FilesDir => HostState.Folder("files");
		public virtual Java.IO.File CacheDir => HostState.Folder("cache");
		public virtual Java.IO.File ExternalCacheDir => HostState.Folder("external/cache");
		public virtual Java.IO.File GetExternalFilesDir(string type) => HostState.Folder(type == null ? "external/files" : "external/files/" + type);
		public virtual Java.IO.File GetDatabasePath(string name) => new Java.IO.File(HostState.Folder("databases"), name);

		public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Get(name);

		public virtual void StartActivity(Intent intent) => HostState.StartActivity(intent, null, -1);
		public void StartActivity(Type type) => StartActivity(new Intent(this, type));
		public virtual ComponentName StartService(Intent service) => HostState.StartService(service);
		public virtual ComponentName StartForegroundService(Intent service) => HostState.StartService(service);
		public virtual bool StopService(Intent service) => HostState.StopService(service);
		public virtual bool BindService(Intent service, IServiceConnection conn, Bind flags) => HostState.BindService(service, conn);
		public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) { BroadcastReceiver.Register(receiver, filter); return null; }
		public virtual void UnregisterReceiver(BroadcastReceiver receiver) => BroadcastReceiver.Unregister(receiver);
		public virtual void SendBroadcast(Intent intent) => BroadcastReceiver.Send(this, intent);

		/// <summary>
		/// Always Granted here, unlike Android, which reports whether the permission was actually
		/// granted.
		/// </summary>
		public Permission CheckSelfPermission(string permission) => Permission.Granted;
		public string GetString(int resId) => Resources.GetString(resId);
		public string GetString(int resId, params Java.Lang.Object[] formatArgs) => Resources.GetString(resId, formatArgs);
	}

	public class ContextWrapper : Context
	{
		public ContextWrapper() { }
		/// <summary>
		/// Calls are not forwarded to the base context here, unlike Android, whose wrapper
		/// delegates to it.
		/// </summary>
		public ContextWrapper(Context context) { BaseContext = context; }
		protected ContextWrapper(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public Context BaseContext { get; private set; }
	}

	/// <summary>Told when a bound service is connected (its binder) and disconnected.</summary>
	public interface IServiceConnection : Android.Runtime.IJavaObject
	{
		void OnServiceConnected(ComponentName name, Android.OS.IBinder service);
		void OnServiceDisconnected(ComponentName name);
	}

	[Flags]
	public enum Bind { AutoCreate = 1 }

	public enum FileCreationMode { Private = 0, WorldReadable = 1, WorldWriteable = 2, Append = 32768, MultiProcess = 4 }

	public class ComponentName : Java.Lang.Object
	{
		public ComponentName(Context context, Type type) { ClassName = type.FullName; PackageName = context?.PackageName; }
		public ComponentName(string package, string className) { PackageName = package; ClassName = className; }
		public string PackageName { get; }
		public string ClassName { get; }
	}

	public class ActivityNotFoundException : Java.Lang.RuntimeException
	{
		public ActivityNotFoundException() { }
		public ActivityNotFoundException(string message) : base(message) { }
	}

	public class ContentResolver : Java.Lang.Object
	{
		internal static readonly ContentResolver Instance = new ContentResolver();
		public System.IO.Stream OpenInputStream(Android.Net.Uri uri) => System.IO.File.OpenRead(uri.Path);
		public System.IO.Stream OpenOutputStream(Android.Net.Uri uri) => System.IO.File.Create(uri.Path);
	}
}
