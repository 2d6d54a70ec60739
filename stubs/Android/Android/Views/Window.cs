// Stand-in for Android.Views.Window, IWindowManager and Display (Mono.Android): window flags and a fixed portrait screen.
using System;

namespace Android.Views
{
	public class Window : Java.Lang.Object
	{
		readonly Android.App.Activity activity;
		internal Window(Android.App.Activity activity) { this.activity = activity; }

		public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();
		public View DecorView => activity?.ContentView;
		public void AddFlags(WindowManagerFlags flags) => Attributes.Flags |= flags;
		public void ClearFlags(WindowManagerFlags flags) => Attributes.Flags &= ~flags;
		public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) => Attributes.Flags = (Attributes.Flags & ~mask) | (flags & mask);
		public void SetSoftInputMode(SoftInput mode) { }
		public void SetLayout(int width, int height) { }
		public void SetBackgroundDrawableResource(int resId) { }
		public bool RequestFeature(WindowFeatures feature) => true;
	}

	public class WindowManagerLayoutParams : ViewGroup.LayoutParams
	{
		public WindowManagerLayoutParams() : base(MatchParent, MatchParent) { }
		public WindowManagerFlags Flags { get; set; }
		public float ScreenBrightness { get; set; } = -1;
	}

	[Flags]
	public enum WindowManagerFlags { KeepScreenOn = 0x80, Fullscreen = 0x400, ForceNotFullscreen = 0x800, DismissKeyguard = 0x400000, ShowWhenLocked = 0x80000, TurnScreenOn = 0x200000, Secure = 0x2000 }

	public enum WindowFeatures { NoTitle = 1, ActionBar = 8, IndeterminateProgress = 5 }

	[Flags]
	public enum SoftInput { StateUnspecified = 0, StateHidden = 2, StateAlwaysHidden = 3, StateVisible = 4, AdjustResize = 16, AdjustPan = 32 }

	public enum SurfaceOrientation { Rotation0 = 0, Rotation90 = 1, Rotation180 = 2, Rotation270 = 3 }

	public interface IWindowManager : Android.Runtime.IJavaObject
	{
		Display DefaultDisplay { get; }
		WindowMetrics CurrentWindowMetrics { get; }
	}

	sealed class WindowManager : Java.Lang.Object, IWindowManager
	{
		public Display DefaultDisplay { get; } = new Display();
		public WindowMetrics CurrentWindowMetrics { get; } = new WindowMetrics();
	}

	public class WindowMetrics : Java.Lang.Object
	{
		public Android.Graphics.Rect Bounds => new Android.Graphics.Rect(0, 0, Display.Width, Display.Height);
	}

	public class Display : Java.Lang.Object
	{
		/// <summary>
		/// Fixed 480 by 800 portrait size and Rotation0, unlike Android, which reports the real
		/// display.
		/// </summary>
		public const int Width = 480, Height = 800;
		public SurfaceOrientation Rotation => SurfaceOrientation.Rotation0;
		public void GetSize(Android.Graphics.Point size) { size.X = Width; size.Y = Height; }
		/// <summary>
		/// Leaves metrics unchanged; Android fills them in.
		/// </summary>
		public void GetMetrics(Android.Util.DisplayMetrics metrics) { }
	}
}
