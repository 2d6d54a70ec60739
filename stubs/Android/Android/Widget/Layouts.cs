// Stand-in for Android.Widget layouts and simple views (Mono.Android): LinearLayout, FrameLayout, RelativeLayout, ScrollView, ImageView, ProgressBar, SeekBar.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public class LinearLayout : ViewGroup
	{
		public LinearLayout(Context context) : base(context) { }
		public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
		protected LinearLayout(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public Orientation Orientation { get; set; }
		public GravityFlags Gravity { get; set; }
		public float WeightSum { get; set; }
		public void SetGravity(GravityFlags gravity) => Gravity = gravity;

		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height) { }
			public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }
			public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
			public float Weight { get; set; }
			public GravityFlags Gravity { get; set; }
		}
	}

	public enum Orientation { Horizontal = 0, Vertical = 1 }

	public class FrameLayout : ViewGroup
	{
		public FrameLayout(Context context) : base(context) { }
		public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected FrameLayout(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height) { }
			public LayoutParams(int width, int height, GravityFlags gravity) : base(width, height) { Gravity = gravity; }
			public GravityFlags Gravity { get; set; }
		}
	}

	public class RelativeLayout : ViewGroup
	{
		public RelativeLayout(Context context) : base(context) { }
		public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height) { }
			/// <summary>
			/// Both AddRule overloads ignore the rule here, while Android records it for layout.
			/// </summary>
			public void AddRule(LayoutRules verb) { }
			public void AddRule(LayoutRules verb, int subject) { }
		}
	}

	public enum LayoutRules { AlignParentBottom = 12, AlignParentTop = 10, CenterInParent = 13, Below = 3, Above = 2, RightOf = 1, LeftOf = 0 }

	public class TableLayout : LinearLayout
	{
		public TableLayout(Context context) : base(context) { }
		public TableLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}

	public class TableRow : LinearLayout
	{
		public TableRow(Context context) : base(context) { }
		public TableRow(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}

	public class RadioGroup : LinearLayout
	{
		public RadioGroup(Context context) : base(context) { }
		public RadioGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}

	public class ScrollView : FrameLayout
	{
		public ScrollView(Context context) : base(context) { }
		public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		/// <summary>
		/// ScrollTo does nothing here.
		/// </summary>
		public void ScrollTo(int x, int y) { }
		/// <summary>
		/// FullScroll always returns true here; Android returns whether the view actually scrolled.
		/// </summary>
		public bool FullScroll(FocusSearchDirection direction) => true;
	}

	public class HorizontalScrollView : FrameLayout
	{
		public HorizontalScrollView(Context context) : base(context) { }
		public HorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}

	public enum FocusSearchDirection { Up = 33, Down = 130 }

	public class ImageView : View
	{
		public ImageView(Context context) : base(context) { }
		public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
		protected ImageView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

		// The drawable's resource name: the host shows no pixels, so an image is known by its name.
		internal string ImageName;
		public Drawable Drawable { get; private set; }
		public void SetImageResource(int resId) => ImageName = Android.Host.ResourceTable.IdName(resId);
		public void SetImageDrawable(Drawable drawable) { Drawable = drawable; ImageName = drawable?.Name; }
		public void SetImageBitmap(Bitmap bm) => ImageName = "bitmap";
		public void SetImageURI(Android.Net.Uri uri) => ImageName = uri?.ToString();
		public void SetColorFilter(Color color) { }
		public void SetScaleType(ScaleType scaleType) { }

		public enum ScaleType { Center, CenterCrop, CenterInside, FitCenter, FitXy, Matrix }
	}

	public class ImageButton : ImageView
	{
		public ImageButton(Context context) : base(context) { Clickable = true; }
		public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; }
	}

	public class ProgressBar : View
	{
		int progress;
		public ProgressBar(Context context) : base(context) { }
		public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
		public int Max { get; set; } = 100;
		public bool Indeterminate { get; set; }
		public int Progress
		{
			get => progress;
			// The value is stored even when Indeterminate is set, while Android ignores progress
			// in that state.
			set { progress = Math.Max(0, Math.Min(Max, value)); OnProgressSet(); }
		}
		internal virtual void OnProgressSet() { }
		public void SetProgress(int value, bool animate) => Progress = value;
		public void IncrementProgressBy(int diff) => Progress += diff;
	}

	public class SeekBar : ProgressBar
	{
		public SeekBar(Context context) : base(context) { }
		public SeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
		public event EventHandler<StartTrackingTouchEventArgs> StartTrackingTouch;
		public event EventHandler<StopTrackingTouchEventArgs> StopTrackingTouch;
		/// <summary>
		/// Fires on every set, even with an unchanged value, and always with fromUser false.
		/// Android fires only on a change.
		/// </summary>
		internal override void OnProgressSet() => ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, Progress, false));
		/// <summary>
		/// UserSet therefore raises ProgressChanged twice: once with fromUser false, then once with
		/// true.
		/// </summary>
		internal void UserSet(int value)
		{
			StartTrackingTouch?.Invoke(this, new StartTrackingTouchEventArgs(this));
			Progress = value;
			ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, Progress, true));
			StopTrackingTouch?.Invoke(this, new StopTrackingTouchEventArgs(this));
		}

		public class ProgressChangedEventArgs : EventArgs
		{
			public ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser) { SeekBar = seekBar; Progress = progress; FromUser = fromUser; }
			public SeekBar SeekBar { get; }
			public int Progress { get; }
			public bool FromUser { get; }
		}

		public class StartTrackingTouchEventArgs : EventArgs
		{
			public StartTrackingTouchEventArgs(SeekBar seekBar) { SeekBar = seekBar; }
			public SeekBar SeekBar { get; }
		}

		public class StopTrackingTouchEventArgs : EventArgs
		{
			public StopTrackingTouchEventArgs(SeekBar seekBar) { SeekBar = seekBar; }
			public SeekBar SeekBar { get; }
		}
	}
}
