// Stand-in for Android.Content.PM (Mono.Android): the package manager (the app itself; every other app it asks about counts as installed, as the host stands in for other apps: the map and the apps intents go to), permissions, manifest enums.
using System;

namespace Android.Content.PM
{
	public class PackageManager : Java.Lang.Object
	{
		internal static readonly PackageManager Instance = new PackageManager();

		// The app runs in the host, installed by no store.
		public string GetInstallerPackageName(string packageName) => null;

		public ApplicationInfo GetApplicationInfo(string packageName, PackageInfoFlags flags)
		{
			if (packageName != Android.Host.HostState.PackageName) return new ApplicationInfo { PackageName = packageName };
			return new ApplicationInfo { PackageName = packageName, DataDir = Android.Host.HostState.DataDir };
		}

		public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
		{
			if (packageName != Android.Host.HostState.PackageName) throw new NameNotFoundException(packageName);
			var version = Android.Host.HostState.AppAssembly?.GetName().Version ?? new Version(1, 0);
			return new PackageInfo { PackageName = packageName, VersionName = version.ToString(3), VersionCode = version.Major * 10000 + version.Minor * 100 + version.Build };
		}

		public bool HasSystemFeature(string name) => false;

		public class NameNotFoundException : Java.Lang.Exception
		{
			public NameNotFoundException(string name) : base(name) { }
		}
	}

	public class ApplicationInfo : Java.Lang.Object
	{
		public string PackageName { get; set; }
		public string DataDir { get; set; }
	}

	public class PackageInfo : Java.Lang.Object
	{
		public string PackageName { get; set; }
		public string VersionName { get; set; }
		public int VersionCode { get; set; }
		public long LongVersionCode => VersionCode;
	}

	[Flags]
	public enum PackageInfoFlags { None = 0, Activities = 1, MetaData = 128, Permissions = 4096 }

	public enum Permission { Denied = -1, Granted = 0 }

	[Flags]
	public enum ForegroundService { TypeNone = 0, TypeDataSync = 1, TypeLocation = 8, TypeConnectedDevice = 16 }

	public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1, User = 2, Sensor = 4, Nosensor = 5, FullSensor = 10, Locked = 14 }

	[Flags]
	public enum ConfigChanges { Keyboard = 16, KeyboardHidden = 32, Locale = 4, Orientation = 128, ScreenLayout = 256, ScreenSize = 1024, UiMode = 512 }

	public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }
}
