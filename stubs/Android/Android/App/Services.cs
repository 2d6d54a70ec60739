// Stand-in for small system services (Mono.Android): clipboard, vibrator, activity manager.
namespace Android.Content
{
	public class ClipboardManager : Java.Lang.Object
	{
		public string Text { get; set; }
		public ClipData PrimaryClip { get; set; }
	}

	public class ClipData : Java.Lang.Object
	{
		public static ClipData NewPlainText(string label, string text) => new ClipData { Text = text };
		internal string Text;
	}
}

namespace Android.OS
{
	public class Vibrator : Java.Lang.Object
	{
		/// <summary>
		/// Always false here, unlike Android, which reports the device's hardware.
		/// </summary>
		public bool HasVibrator => false;
		public void Vibrate(long milliseconds) { }
	}
}

namespace Android.App
{
	public class ActivityManager : Java.Lang.Object
	{
		public int MemoryClass => 256;
		public bool IsLowRamDevice => false;
	}
}
