// Stand-in for AndroidX.Core (Xamarin.AndroidX.Core): ContextCompat, ActivityCompat, ResourcesCompat, FileProvider, NotificationCompat, IMenuProvider.
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.Views;

namespace AndroidX.Core.Content
{
	public static class ContextCompat
	{
		public static Permission CheckSelfPermission(Context context, string permission) => Permission.Granted;
		public static int GetColor(Context context, int id) => context.Resources.GetColor(id).ToArgb();
		public static Android.Content.Res.ColorStateList GetColorStateList(Context context, int id) => context.Resources.GetColorStateList(id);
		public static Drawable GetDrawable(Context context, int id) => context.Resources.GetDrawable(id);
		public static void StartForegroundService(Context context, Intent intent) => context.StartForegroundService(intent);
	}

	public class FileProvider : ContentProvider
	{
		public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file) => Android.Net.Uri.FromFile(file);
	}
}

namespace AndroidX.Core.Content.Resources
{
	public static class ResourcesCompat
	{
		public static Drawable GetDrawable(Android.Content.Res.Resources res, int id, Android.Content.Res.Resources.Theme theme) => res.GetDrawable(id);
		public static int GetColor(Android.Content.Res.Resources res, int id, Android.Content.Res.Resources.Theme theme) => res.GetColor(id).ToArgb();
	}
}

namespace AndroidX.Core.App
{
	public static class ActivityCompat
	{
		public static bool ShouldShowRequestPermissionRationale(Android.App.Activity activity, string permission) => false;
		public static void RequestPermissions(Android.App.Activity activity, string[] permissions, int requestCode) => activity.RequestPermissions(permissions, requestCode);
	}

	public static class NotificationCompat
	{
		public const int PriorityLow = -1, PriorityDefault = 0, PriorityHigh = 1;

		public class Builder : Java.Lang.Object
		{
			readonly Notification notification = new Notification();
			public Builder(Context context, string channelId) { }
			public Builder SetContentTitle(string title) { notification.Title = title; return this; }
			public Builder SetContentText(string text) { notification.Text = text; return this; }
			public Builder SetContentIntent(PendingIntent intent) => this;
			public Builder SetOngoing(bool ongoing) => this;
			public Builder SetSmallIcon(int icon) => this;
			public Builder SetPriority(int priority) => this;
			public Builder SetAutoCancel(bool autoCancel) => this;
			public Notification Build() => notification;
		}
	}
}

namespace AndroidX.Core.View
{
	public interface IMenuProvider : Android.Runtime.IJavaObject
	{
		void OnCreateMenu(IMenu menu, MenuInflater menuInflater);
		bool OnMenuItemSelected(IMenuItem menuItem);
		void OnPrepareMenu(IMenu menu) { }
		void OnMenuClosed(IMenu menu) { }
	}
}

namespace Android.Content
{
	public abstract class ContentProvider : Java.Lang.Object { }
}
