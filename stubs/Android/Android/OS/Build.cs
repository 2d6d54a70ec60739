// Stand-in for Android.OS.Build (Mono.Android): the device's make and Android version, here a fixed simulated phone.
namespace Android.OS
{
	public static class Build
	{
		public const string Brand = "generic";
		public const string Device = "host";
		public const string Display = "host-1";
		public const string Hardware = "host";
		public const string Manufacturer = "Host";
		public const string Model = "Text Host";
		public const string Product = "host";

		public static class VERSION
		{
			public const BuildVersionCodes SdkInt = BuildVersionCodes.Tiramisu;
			public const string Release = "13";
			public const string Codename = "REL";
		}
	}

	public enum BuildVersionCodes
	{
		Kitkat = 19, Lollipop = 21, M = 23, N = 24, O = 26, OMr1 = 27, P = 28, Q = 29, R = 30, S = 31, SV2 = 32, Tiramisu = 33, UpsideDownCake = 34
	}

	public static class Environment
	{
		public const string MediaMounted = "mounted";
		public static string ExternalStorageState => MediaMounted;
		public const string DirectoryDocuments = "Documents";
		public const string DirectoryDownloads = "Download";
		// The shared folders sit in the app's data folder, under storage/.
		public static Java.IO.File GetExternalStoragePublicDirectory(string type) => Android.Host.HostState.Folder("storage/" + type);
	}

	public interface IBinder : Android.Runtime.IJavaObject { }

	public class Binder : Java.Lang.Object, IBinder { }

	[System.Flags]
	public enum WakeLockFlags { Partial = 1, ScreenDim = 6, ScreenBright = 10, Full = 26, AcquireCausesWakeup = 0x10000000, OnAfterRelease = 0x20000000 }

	public class PowerManager : Java.Lang.Object
	{
		public WakeLock NewWakeLock(WakeLockFlags levelAndFlags, string tag) => new WakeLock();
		public bool IsScreenOn => true;
		public bool IsInteractive => true;

		public class WakeLock : Java.Lang.Object
		{
			public bool IsHeld { get; private set; }
			public void Acquire() => IsHeld = true;
			/// <summary>
			/// The timeout is ignored here; on Android the lock is released when it runs out.
			/// </summary>
			public void Acquire(long timeout) => IsHeld = true;
			public void Release() => IsHeld = false;
		}
	}
}
