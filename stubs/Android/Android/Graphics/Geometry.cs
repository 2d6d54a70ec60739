// Stand-in for Android.Graphics geometry (Mono.Android): Rect, RectF, Point, PointF.
using System;

namespace Android.Graphics
{
	public class RectF : Java.Lang.Object
	{
		public RectF() { }
		public RectF(float left, float top, float right, float bottom) { Set(left, top, right, bottom); }
		public RectF(RectF r) { Set(r.Left, r.Top, r.Right, r.Bottom); }
		public float Left { get; set; }
		public float Top { get; set; }
		public float Right { get; set; }
		public float Bottom { get; set; }
		public float Width() => Right - Left;
		public float Height() => Bottom - Top;
		public float CenterX() => (Left + Right) / 2;
		public float CenterY() => (Top + Bottom) / 2;
		public void Set(float left, float top, float right, float bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
		public void Inset(float dx, float dy) { Left += dx; Top += dy; Right -= dx; Bottom -= dy; }
		public void Offset(float dx, float dy) { Left += dx; Right += dx; Top += dy; Bottom += dy; }
		/// <summary>
		/// Android's Contains is also false when the rect is empty or inverted; this version does
		/// not check that.
		/// </summary>
		public bool Contains(float x, float y) => x >= Left && x < Right && y >= Top && y < Bottom;
		public void Union(float x, float y) { Left = Math.Min(Left, x); Top = Math.Min(Top, y); Right = Math.Max(Right, x); Bottom = Math.Max(Bottom, y); }
	}

	public class Rect : Java.Lang.Object
	{
		public Rect() { }
		public Rect(int left, int top, int right, int bottom) { Set(left, top, right, bottom); }
		public int Left { get; set; }
		public int Top { get; set; }
		public int Right { get; set; }
		public int Bottom { get; set; }
		public int Width() => Right - Left;
		public int Height() => Bottom - Top;
		public int CenterX() => (Left + Right) / 2;
		public int CenterY() => (Top + Bottom) / 2;
		public void Set(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
	}

	public class Point : Java.Lang.Object
	{
		public Point() { }
		public Point(int x, int y) { X = x; Y = y; }
		public int X { get; set; }
		public int Y { get; set; }
	}

	public class PointF : Java.Lang.Object
	{
		public PointF() { }
		public PointF(float x, float y) { X = x; Y = y; }
		public float X { get; set; }
		public float Y { get; set; }
		public void Set(float x, float y) { X = x; Y = y; }
	}
}
