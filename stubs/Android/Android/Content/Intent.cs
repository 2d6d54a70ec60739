// Stand-in for Android.Content.Intent (Mono.Android): a request to start a screen or reach another app.
using System;
using System.Collections.Generic;
using Android.OS;

namespace Android.Content
{
	public class Intent : Java.Lang.Object
	{
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionSend = "android.intent.action.SEND";
		public const string ActionSendMultiple = "android.intent.action.SEND_MULTIPLE";
		public const string ActionSendto = "android.intent.action.SENDTO";
		public const string ActionChooser = "android.intent.action.CHOOSER";
		public const string ActionMain = "android.intent.action.MAIN";
		public const string ActionGetContent = "android.intent.action.GET_CONTENT";
		public const string ActionOpenDocument = "android.intent.action.OPEN_DOCUMENT";
		public const string ActionCreateDocument = "android.intent.action.CREATE_DOCUMENT";
		public const string CategoryDefault = "android.intent.category.DEFAULT";
		public const string CategoryLauncher = "android.intent.category.LAUNCHER";
		public const string CategoryOpenable = "android.intent.category.OPENABLE";
		public const string ExtraEmail = "android.intent.extra.EMAIL";
		public const string ExtraSubject = "android.intent.extra.SUBJECT";
		public const string ExtraText = "android.intent.extra.TEXT";
		public const string ExtraStream = "android.intent.extra.STREAM";
		public const string ExtraTitle = "android.intent.extra.TITLE";
		public const string ExtraIntent = "android.intent.extra.INTENT";

		readonly List<string> categories = new List<string>();

		public Intent() { }
		public Intent(string action) { Action = action; }
		public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
		public Intent(Context packageContext, Type type) { Component = type; }
		/// <summary>
		/// Categories and package are not copied here, unlike Android, whose copy constructor keeps
		/// them.
		/// </summary>
		public Intent(Intent other)
		{
			Action = other.Action; Data = other.Data; Type = other.Type; Component = other.Component; Flags = other.Flags;
			if (other.Extras != null) Extras = new Bundle(other.Extras);
		}

		public string Action { get; set; }
		public Android.Net.Uri Data { get; set; }
		public string Type { get; set; }
		public ActivityFlags Flags { get; set; }
		public string Package { get; set; }
		public Bundle Extras { get; private set; }
		public ICollection<string> Categories => categories;
		internal Type Component { get; set; }

		public Intent SetAction(string action) { Action = action; return this; }
		public Intent SetData(Android.Net.Uri data) { Data = data; return this; }
		public Intent SetType(string type) { Type = type; return this; }
		public Intent SetDataAndType(Android.Net.Uri data, string type) { Data = data; Type = type; return this; }
		public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
		public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
		public Intent AddCategory(string category) { categories.Add(category); return this; }
		public Intent SetPackage(string package) { Package = package; return this; }
		public Intent SetClass(Context context, Type type) { Component = type; return this; }

		Intent Put(string name, object value) { (Extras ??= new Bundle()).Put(name, value); return this; }
		public Intent PutExtra(string name, string value) => Put(name, value);
		public Intent PutExtra(string name, string[] value) => Put(name, value);
		public Intent PutExtra(string name, int value) => Put(name, value);
		public Intent PutExtra(string name, long value) => Put(name, value);
		public Intent PutExtra(string name, bool value) => Put(name, value);
		public Intent PutExtra(string name, double value) => Put(name, value);
		public Intent PutExtra(string name, byte[] value) => Put(name, value);
		public Intent PutExtra(string name, Bundle value) => Put(name, value);
		public Intent PutExtra(string name, IParcelable value) => Put(name, value);
		public Intent PutExtras(Bundle extras) { (Extras ??= new Bundle()).PutAll(extras); return this; }

		public bool HasExtra(string name) => Extras?.ContainsKey(name) == true;
		public string GetStringExtra(string name) => Extras?.GetString(name);
		public string[] GetStringArrayExtra(string name) => Extras?.GetStringArray(name);
		public int GetIntExtra(string name, int defaultValue) => Extras == null ? defaultValue : Extras.GetInt(name, defaultValue);
		public long GetLongExtra(string name, long defaultValue) => Extras == null ? defaultValue : Extras.GetLong(name, defaultValue);
		public bool GetBooleanExtra(string name, bool defaultValue) => Extras == null ? defaultValue : Extras.GetBoolean(name, defaultValue);
		public double GetDoubleExtra(string name, double defaultValue) => Extras?.Get(name) is double d ? d : defaultValue;
		public byte[] GetByteArrayExtra(string name) => Extras?.GetByteArray(name);
		public Bundle GetBundleExtra(string name) => Extras?.GetBundle(name);
		public Java.Lang.Object GetParcelableExtra(string name) => Extras?.Get(name) as Java.Lang.Object;

		public static Intent CreateChooser(Intent target, string title)
		{
			var chooser = new Intent(ActionChooser);
			chooser.Put(ExtraIntent, target);
			chooser.Put(ExtraTitle, title);
			return chooser;
		}

		// One line naming what another app would be asked to do.
		public override string ToString()
		{
			var text = new System.Text.StringBuilder(Action ?? Component?.FullName ?? "(no action)");
			if (Data != null) text.Append(" data=").Append(Data);
			if (Type != null) text.Append(" type=").Append(Type);
			if (Extras != null)
				foreach (var key in Extras.KeySet())
				{
					var value = Extras.Get(key);
					var shown = value is string[] a ? string.Join(",", a) : value?.ToString();
					// 21 is the length of "android.intent.extra.", so a subject extra shows as
					// subject= and an email extra as to=.
					var name = key == ExtraEmail ? "to" : key.StartsWith("android.intent.extra.") ? key.Substring(21).ToLowerInvariant() : key;
					text.Append(' ').Append(name).Append('=').Append(shown);
				}
			return text.ToString();
		}
	}

	[Flags]
	public enum ActivityFlags
	{
		GrantReadUriPermission = 1, GrantWriteUriPermission = 2, NoHistory = 0x40000000, SingleTop = 0x20000000,
		NewTask = 0x10000000, ClearTop = 0x4000000, ClearTask = 0x8000, ReorderToFront = 0x20000
	}

	public class IntentFilter : Java.Lang.Object
	{
		readonly List<string> actions = new List<string>();
		public IntentFilter() { }
		public IntentFilter(string action) { actions.Add(action); }
		public void AddAction(string action) => actions.Add(action);
		public bool HasAction(string action) => actions.Contains(action);
	}

	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		static readonly List<(BroadcastReceiver receiver, IntentFilter filter)> registered = new List<(BroadcastReceiver, IntentFilter)>();

		protected BroadcastReceiver() { }
		public abstract void OnReceive(Context context, Intent intent);

		internal static void Register(BroadcastReceiver receiver, IntentFilter filter) { lock (registered) registered.Add((receiver, filter)); }
		internal static void Unregister(BroadcastReceiver receiver) { lock (registered) registered.RemoveAll(r => r.receiver == receiver); }
		internal static void Send(Context context, Intent intent)
		{
			List<BroadcastReceiver> targets;
			lock (registered) targets = registered.FindAll(r => r.filter.HasAction(intent.Action)).ConvertAll(r => r.receiver);
			foreach (var receiver in targets)
				Looper.MainLooper.Enqueue(() => receiver.OnReceive(context, intent), 0);
		}
	}
}
