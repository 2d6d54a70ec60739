// Stand-in for Xamarin.Essentials.Platform (Xamarin.Essentials): the platform hooks the activities call.
namespace Xamarin.Essentials
{
	public static class Platform
	{
		public static void Init(Android.App.Activity activity, Android.OS.Bundle bundle) { }
		public static void Init(Android.App.Application application) { }
		public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults) { }
		public static Android.App.Activity CurrentActivity => Android.Host.HostState.Top;
	}
}
