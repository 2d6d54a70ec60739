// Stand-in for Android notifications (Mono.Android): Notification, channels, the manager, PendingIntent, TaskStackBuilder; shown on the host's screen as text.
using System;
using Android.Content;

namespace Android.App
{
	public class Notification : Java.Lang.Object
	{
		internal string Title, Text;
		public override string ToString() => string.Join(" - ", new[] { Title, Text }).Trim(' ', '-');
	}

	public enum NotificationImportance { None = 0, Min = 1, Low = 2, Default = 3, High = 4, Max = 5 }
	public enum NotificationPriority { Min = -2, Low = -1, Default = 0, High = 1, Max = 2 }

	public class NotificationChannel : Java.Lang.Object
	{
		public NotificationChannel(string id, string name, NotificationImportance importance) { Id = id; Name = name; Importance = importance; }
		public string Id { get; }
		public string Name { get; }
		public NotificationImportance Importance { get; }
		public string Description { get; set; }
	}

	public class NotificationManager : Java.Lang.Object
	{
		public void CreateNotificationChannel(NotificationChannel channel) { }
		public void Notify(int id, Notification notification) => Android.Host.HostState.Notify(id, notification);
		public void Cancel(int id) => Android.Host.HostState.Notify(id, null);
		/// <summary>
		/// CancelAll does nothing in this stub, unlike Android, which removes every notification
		/// the app has shown.
		/// </summary>
		public void CancelAll() { }
	}

	[Flags]
	public enum PendingIntentFlags { OneShot = 0x40000000, NoCreate = 0x20000000, CancelCurrent = 0x10000000, UpdateCurrent = 0x8000000, Immutable = 0x4000000, Mutable = 0x2000000 }

	public class PendingIntent : Java.Lang.Object
	{
		internal Intent Intent;
		public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent { Intent = intent };
		public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent { Intent = intent };
	}

	public class TaskStackBuilder : Java.Lang.Object
	{
		Intent last;
		public static TaskStackBuilder Create(Context context) => new TaskStackBuilder();
		public TaskStackBuilder AddParentStack(Type type) => this;
		public TaskStackBuilder AddNextIntent(Intent intent) { last = intent; return this; }
		public TaskStackBuilder AddNextIntentWithParentStack(Intent intent) { last = intent; return this; }
		public PendingIntent GetPendingIntent(int requestCode, PendingIntentFlags flags) => new PendingIntent { Intent = last };
	}
}
