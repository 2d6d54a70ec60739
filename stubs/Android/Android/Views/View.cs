// Stand-in for Android.Views.View (Mono.Android): a plain object with id, text-free state and listeners; the host reads it as text.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Content.Res;
using Android.OS;
using Android.Util;

namespace Android.Views
{
	public class View : Java.Lang.Object
	{
		int width, height;
		internal object ContextMenuOwner;

		public View(Context context) { Context = context; }
		public View(Context context, IAttributeSet attrs) : this(context) { Attributes = attrs as XmlAttributeSet; }
		public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
		protected View(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

		internal XmlAttributeSet Attributes;
		public Context Context { get; private set; }
		public int Id { get; set; } = -1;
		public Java.Lang.Object Tag { get; set; }
		public ViewStates Visibility { get; set; }
		public bool Enabled { get; set; } = true;
		public bool Clickable { get; set; }
		public bool LongClickable { get; set; }
		public bool Focusable { get; set; }
		public bool Selected { get; set; }
		public bool Activated { get; set; }
		public float Alpha { get; set; } = 1;
		public float Rotation { get; set; }
		public ViewGroup.LayoutParams LayoutParameters { get; set; }
		public IViewParent Parent { get; internal set; }
		public Resources Resources => Context.Resources;
		public Drawable Background { get; set; }
		public Android.Content.Res.ColorStateList BackgroundTintList { get; set; }
		public int Width => width;
		public int Height => height;
		public int MeasuredWidth => width;
		public int MeasuredHeight => height;
		/// <summary>
		/// Always 0 here; Android gives the position within the parent.
		/// </summary>
		public int Left => 0;
		public int Top => 0;
		public int PaddingLeft { get; private set; }
		public int PaddingTop { get; private set; }
		public int PaddingRight { get; private set; }
		public int PaddingBottom { get; private set; }
		public View RootView { get { View v = this; while (v.Parent is View p) v = p; return v; } }
		public bool IsShown { get { for (View v = this; v != null; v = v.Parent as View) if (v.Visibility != ViewStates.Visible) return false; return true; } }
		public IViewParent ViewParent => Parent;
		public Handler Handler => new Handler(Android.OS.Looper.MainLooper);

		public event EventHandler Click;
		public event EventHandler<LongClickEventArgs> LongClick;
		public event EventHandler<TouchEventArgs> Touch;
		public event EventHandler<FocusChangeEventArgs> FocusChange;
		IOnClickListener clickListener;
		IOnTouchListener touchListener;

		public void SetOnClickListener(IOnClickListener l) { clickListener = l; Clickable = true; }
		public void SetOnTouchListener(IOnTouchListener l) => touchListener = l;
		public bool HasOnClickListeners => Click != null || clickListener != null;

		/// <summary>
		/// Unlike Android, a disabled view returns false without clicking, and touch events are
		/// sent before the click; Android's PerformClick sends no touch events.
		/// </summary>
		public virtual bool PerformClick()
		{
			if (!Enabled) return false;
			Touch?.Invoke(this, new TouchEventArgs(true, MotionEvent.Obtain(MotionEventActions.Down)));
			touchListener?.OnTouch(this, MotionEvent.Obtain(MotionEventActions.Down));
			touchListener?.OnTouch(this, MotionEvent.Obtain(MotionEventActions.Up));
			bool handled = clickListener != null || Click != null;
			clickListener?.OnClick(this);
			Click?.Invoke(this, EventArgs.Empty);
			return handled;
		}

		/// <summary>
		/// Returns true whenever a handler is attached, whatever it sets in Handled; Android
		/// returns the listener's own result.
		/// </summary>
		public virtual bool PerformLongClick()
		{
			var args = new LongClickEventArgs(true);
			LongClick?.Invoke(this, args);
			return LongClick != null;
		}

		internal bool HasLongClick => LongClick != null;

		public T FindViewById<T>(int id) where T : View => FindViewById(id) as T;
		public View FindViewById(int id) => id == -1 ? null : FindViewTraversal(id);
		internal virtual View FindViewTraversal(int id) => Id == id ? this : null;
		/// <summary>
		/// Checks only this view, even in a ViewGroup; Android also searches the children.
		/// </summary>
		public View FindViewWithTag(Java.Lang.Object tag) => Equals(Tag, tag) ? this : null;

		/// <summary>
		/// The color is dropped; Android sets it as the background.
		/// </summary>
		public void SetBackgroundColor(Color color) { }
		public void SetBackgroundResource(int resid) { }
		public void SetBackgroundDrawable(Drawable d) => Background = d;
		public void SetPadding(int left, int top, int right, int bottom) { PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom; }
		public void SetMinimumHeight(int h) { }
		public void SetMinimumWidth(int w) { }
		public void SetLayerType(LayerType type, Paint paint) { }
		public void SetWillNotDraw(bool value) { }
		public void SetX(float x) { }
		public void SetY(float y) { }
		public bool RequestFocus() => true;
		public void ClearFocus() { }
		public void BringToFront() { }
		public void RequestLayout() { }
		public void ForceLayout() { }
		public virtual void Invalidate() { }
		public void PostInvalidate() { }
		public bool Post(Action action) { Android.OS.Looper.MainLooper.Enqueue(action, 0); return true; }
		public bool PostDelayed(Action action, long delayMillis) { Android.OS.Looper.MainLooper.Enqueue(action, delayMillis); return true; }
		public void Measure(int widthMeasureSpec, int heightMeasureSpec) => OnMeasure(widthMeasureSpec, heightMeasureSpec);
		public void Layout(int l, int t, int r, int b) { SetSize(r - l, b - t); OnLayout(true, l, t, r, b); }
		public void GetLocationOnScreen(int[] location) { location[0] = 0; location[1] = 0; }

		protected virtual void OnDraw(Canvas canvas) { }
		protected virtual void DispatchDraw(Canvas canvas) { }
		public virtual void Draw(Canvas canvas) { OnDraw(canvas); DispatchDraw(canvas); }
		protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) =>
			SetMeasuredDimension(MeasureSpec.GetSize(widthMeasureSpec), MeasureSpec.GetSize(heightMeasureSpec));
		protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom) { }
		protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh) { }
		protected virtual void OnAttachedToWindow() { }
		protected virtual void OnDetachedFromWindow() { }
		protected virtual void OnFinishInflate() { }
		public virtual bool OnTouchEvent(MotionEvent e) => false;
		protected void SetMeasuredDimension(int measuredWidth, int measuredHeight) { width = measuredWidth; height = measuredHeight; }

		internal void SetSize(int w, int h)
		{
			if (w == width && h == height) return;
			int ow = width, oh = height;
			width = w; height = h;
			OnSizeChanged(w, h, ow, oh);
		}

		internal void FinishInflate() => OnFinishInflate();
		internal void AttachedToWindow() => OnAttachedToWindow();
		internal void DrawOn(Canvas canvas) => OnDraw(canvas);

		public static int GenerateViewId() => Android.Host.ResourceTable.Id("id", "generated" + Guid.NewGuid().ToString("N"));

		public interface IOnClickListener : Android.Runtime.IJavaObject
		{
			void OnClick(View v);
		}

		public interface IOnTouchListener : Android.Runtime.IJavaObject
		{
			bool OnTouch(View v, MotionEvent e);
		}

		public interface IOnLongClickListener : Android.Runtime.IJavaObject
		{
			bool OnLongClick(View v);
		}

		public class LongClickEventArgs : EventArgs
		{
			public LongClickEventArgs(bool handled) { Handled = handled; }
			public bool Handled { get; set; }
		}

		public class TouchEventArgs : EventArgs
		{
			public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; }
			public bool Handled { get; set; }
			public MotionEvent Event { get; }
		}

		public class FocusChangeEventArgs : EventArgs
		{
			public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; }
			public bool HasFocus { get; }
		}

		public static class MeasureSpec
		{
			public static int GetSize(int measureSpec) => measureSpec & 0x3fffffff;
			public static MeasureSpecMode GetMode(int measureSpec) => (MeasureSpecMode)(measureSpec & unchecked((int)0xc0000000));
			public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & 0x3fffffff) | (int)mode;
		}
	}

	public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
	public enum MeasureSpecMode { Unspecified = 0, Exactly = 0x40000000, AtMost = unchecked((int)0x80000000) }
	public enum LayerType { None = 0, Software = 1, Hardware = 2 }
	public enum LayoutDirection { Ltr = 0, Rtl = 1, Inherit = 2, Locale = 3 }

	[Flags]
	public enum GravityFlags { NoGravity = 0, Left = 3, Right = 5, Top = 48, Bottom = 80, CenterHorizontal = 1, CenterVertical = 16, Center = 17, Start = 8388611, End = 8388613, FillHorizontal = 7, FillVertical = 112, Fill = 119 }

	public interface IViewParent : Android.Runtime.IJavaObject { }

	public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3, Outside = 4 }

	public class MotionEvent : Java.Lang.Object
	{
		public static MotionEvent Obtain(MotionEventActions action) => new MotionEvent { Action = action };
		public MotionEventActions Action { get; private set; }
		public MotionEventActions ActionMasked => Action;
		public float GetX() => 0;
		public float GetY() => 0;
		public float RawX => 0;
		public float RawY => 0;
		public int PointerCount => 1;
		public long EventTime => System.Environment.TickCount64;
		public long DownTime => System.Environment.TickCount64;
	}

	public class ViewConfiguration : Java.Lang.Object
	{
		public static ViewConfiguration Get(Context context) => new ViewConfiguration();
		public static int LongPressTimeout => 500;
		public static int TapTimeout => 100;
		public static int DoubleTapTimeout => 300;
		public int ScaledTouchSlop => 8;
		public bool HasPermanentMenuKey => false;
	}

	public class ContextThemeWrapper : ContextWrapper
	{
		public ContextThemeWrapper() { }
		public ContextThemeWrapper(Context context, int themeResId) : base(context) { }
		protected ContextThemeWrapper(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public virtual void SetTheme(int resid) { }
	}
}
