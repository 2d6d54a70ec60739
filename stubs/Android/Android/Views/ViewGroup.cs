// Stand-in for Android.Views.ViewGroup (Mono.Android): a view holding child views in order.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Util;

namespace Android.Views
{
	public abstract class ViewGroup : View, IViewParent
	{
		readonly List<View> children = new List<View>();

		protected ViewGroup(Context context) : base(context) { }
		protected ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
		protected ViewGroup(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public int ChildCount => children.Count;
		public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;
		public int IndexOfChild(View child) => children.IndexOf(child);
		internal IReadOnlyList<View> Children => children;

		public virtual void AddView(View child) => AddView(child, -1);
		public virtual void AddView(View child, int index)
		{
			if (child.Parent != null) throw new Java.Lang.IllegalStateException("The specified child already has a parent.");
			child.Parent = this;
			// An index past the end appends here; Android throws IndexOutOfBoundsException for it.
			if (index < 0 || index > children.Count) children.Add(child); else children.Insert(index, child);
			child.AttachedToWindow();
		}
		public virtual void AddView(View child, LayoutParams @params) { child.LayoutParameters = @params; AddView(child); }
		public virtual void AddView(View child, int index, LayoutParams @params) { child.LayoutParameters = @params; AddView(child, index); }
		public virtual void AddView(View child, int width, int height) => AddView(child, new LayoutParams(width, height));
		/// <summary>
		/// Removing never calls OnDetachedFromWindow here, unlike Android for an attached view.
		/// </summary>
		public virtual void RemoveView(View view) { if (children.Remove(view)) view.Parent = null; }
		public virtual void RemoveViewAt(int index) => RemoveView(children[index]);
		public virtual void RemoveAllViews() { foreach (var c in children) c.Parent = null; children.Clear(); }

		internal override View FindViewTraversal(int id)
		{
			if (Id == id) return this;
			foreach (var c in children.ToArray())
			{
				var found = c.FindViewTraversal(id);
				if (found != null) return found;
			}
			return null;
		}

		public class LayoutParams : Java.Lang.Object
		{
			public const int MatchParent = -1;
			public const int FillParent = -1;
			public const int WrapContent = -2;
			public LayoutParams(int width, int height) { Width = width; Height = height; }
			public LayoutParams(LayoutParams source) : this(source.Width, source.Height) { }
			public int Width { get; set; }
			public int Height { get; set; }
		}

		public class MarginLayoutParams : LayoutParams
		{
			public MarginLayoutParams(int width, int height) : base(width, height) { }
			public MarginLayoutParams(LayoutParams source) : base(source) { }
			public int LeftMargin { get; set; }
			public int TopMargin { get; set; }
			public int RightMargin { get; set; }
			public int BottomMargin { get; set; }
			public void SetMargins(int left, int top, int right, int bottom) { LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom; }
		}
	}
}
