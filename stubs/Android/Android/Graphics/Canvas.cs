// Stand-in for Android.Graphics drawing (Mono.Android): a recording Canvas that keeps the text drawn on it; paths, paints and shapes are plain data.
using System;
using System.Collections.Generic;

namespace Android.Graphics
{
	public class Canvas : Java.Lang.Object
	{
		internal readonly List<string> Texts = new List<string>();
		public Canvas() { }
		public Canvas(Bitmap bitmap) { Width = bitmap.Width; Height = bitmap.Height; }
		public int Width { get; internal set; } = Android.Views.Display.Width;
		public int Height { get; internal set; } = Android.Views.Display.Width;

		public void DrawText(string text, float x, float y, Paint paint) => Texts.Add(text);
		public void DrawText(string text, int start, int end, float x, float y, Paint paint) => Texts.Add(text.Substring(start, end - start));
		public void DrawTextOnPath(string text, Path path, float hOffset, float vOffset, Paint paint) => Texts.Add(text);
		public void DrawPath(Path path, Paint paint) { }
		public void DrawArc(RectF oval, float startAngle, float sweepAngle, bool useCenter, Paint paint) { }
		public void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint) { }
		public void DrawLines(float[] pts, Paint paint) { }
		public void DrawCircle(float cx, float cy, float radius, Paint paint) { }
		public void DrawOval(RectF oval, Paint paint) { }
		public void DrawRect(RectF rect, Paint paint) { }
		public void DrawRect(float left, float top, float right, float bottom, Paint paint) { }
		public void DrawRoundRect(RectF rect, float rx, float ry, Paint paint) { }
		public void DrawPoint(float x, float y, Paint paint) { }
		public void DrawColor(Color color) { }
		public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint) { }
		public void DrawBitmap(Bitmap bitmap, Rect src, RectF dst, Paint paint) { }
		/// <summary>
		/// Save always returns 0 and Restore does nothing here. Android returns the save count and
		/// undoes the state.
		/// </summary>
		public int Save() => 0;
		public void Restore() { }
		public void RestoreToCount(int count) { }
		public void Rotate(float degrees) { }
		public void Rotate(float degrees, float px, float py) { }
		public void Translate(float dx, float dy) { }
		public void Scale(float sx, float sy) { }
		public void Scale(float sx, float sy, float px, float py) { }
		/// <summary>
		/// Always true here, unlike Android, which returns false when the clip ends up empty.
		/// </summary>
		public bool ClipPath(Path path) => true;
		public bool ClipRect(RectF rect) => true;
	}

	public class Paint : Java.Lang.Object
	{
		public Paint() { }
		public Paint(PaintFlags flags) { Flags = flags; }
		/// <summary>
		/// Copies only the colour, text size, alignment and stroke width here; Android copies the
		/// whole paint.
		/// </summary>
		public Paint(Paint other) { Color = other.Color; TextSize = other.TextSize; TextAlign = other.TextAlign; StrokeWidth = other.StrokeWidth; }
		public PaintFlags Flags { get; set; }
		public Color Color { get; set; }
		public int Alpha { get; set; } = 255;
		public float TextSize { get; set; } = 12;
		public Align TextAlign { get; set; }
		public float StrokeWidth { get; set; }
		public Join StrokeJoin { get; set; }
		public Cap StrokeCap { get; set; }
		public Typeface Typeface { get; private set; }
		public Shader Shader { get; private set; }
		public bool AntiAlias { get; set; }
		public bool FakeBoldText { get; set; }
		public void SetStyle(Style style) { }
		public Typeface SetTypeface(Typeface typeface) => Typeface = typeface;
		public Shader SetShader(Shader shader) => Shader = shader;
		public void SetShadowLayer(float radius, float dx, float dy, Color color) { }
		public void SetARGB(int a, int r, int g, int b) => Color = Color.Argb(a, r, g, b);
		public PathEffect SetPathEffect(PathEffect effect) => effect;
		/// <summary>
		/// Estimated from the character count, not the font: 10 characters at size 12 give 10 × 12
		/// × 0.55 = 66.
		/// </summary>
		public float MeasureText(string text) => (text?.Length ?? 0) * TextSize * 0.55f;
		public float Ascent() => -TextSize * 0.93f;
		public float Descent() => TextSize * 0.24f;
		public void GetTextBounds(string text, int start, int end, Rect bounds) { bounds.Set(0, (int)Ascent(), (int)MeasureText(text.Substring(start, end - start)), (int)Descent()); }

		public enum Style { Fill, Stroke, FillAndStroke }
		public enum Align { Left, Center, Right }
		public enum Join { Miter, Round, Bevel }
		public enum Cap { Butt, Round, Square }
	}

	[Flags]
	public enum PaintFlags { AntiAlias = 1, FilterBitmap = 2, Dither = 4, UnderlineText = 8, StrikeThruText = 16, FakeBoldText = 32 }

	public class Path : Java.Lang.Object
	{
		readonly RectF bounds = new RectF();
		bool empty = true;
		void Touch(float x, float y)
		{
			if (empty) { bounds.Set(x, y, x, y); empty = false; return; }
			bounds.Union(x, y);
		}
		public bool IsEmpty => empty;
		public void MoveTo(float x, float y) => Touch(x, y);
		public void LineTo(float x, float y) => Touch(x, y);
		public void QuadTo(float x1, float y1, float x2, float y2) { Touch(x1, y1); Touch(x2, y2); }
		public void CubicTo(float x1, float y1, float x2, float y2, float x3, float y3) { Touch(x1, y1); Touch(x2, y2); Touch(x3, y3); }
		public void AddArc(RectF oval, float startAngle, float sweepAngle) { Touch(oval.Left, oval.Top); Touch(oval.Right, oval.Bottom); }
		public void ArcTo(RectF oval, float startAngle, float sweepAngle) => AddArc(oval, startAngle, sweepAngle);
		public void ArcTo(RectF oval, float startAngle, float sweepAngle, bool forceMoveTo) => AddArc(oval, startAngle, sweepAngle);
		public void AddRect(RectF rect, Direction dir) { Touch(rect.Left, rect.Top); Touch(rect.Right, rect.Bottom); }
		public void AddRect(float left, float top, float right, float bottom, Direction dir) { Touch(left, top); Touch(right, bottom); }
		public void AddCircle(float x, float y, float radius, Direction dir) { Touch(x - radius, y - radius); Touch(x + radius, y + radius); }
		public void AddOval(RectF oval, Direction dir) => AddRect(oval, dir);
		public void Close() { }
		public void Reset() { empty = true; bounds.Set(0, 0, 0, 0); }
		public void ComputeBounds(RectF outBounds, bool exact) => outBounds.Set(bounds.Left, bounds.Top, bounds.Right, bounds.Bottom);

		public enum Direction { Cw, Ccw }
	}

	public class PathEffect : Java.Lang.Object { }

	public class DashPathEffect : PathEffect
	{
		public DashPathEffect(float[] intervals, float phase) { }
	}

	public class Shader : Java.Lang.Object
	{
		public enum TileMode { Clamp, Repeat, Mirror }
	}

	public class LinearGradient : Shader
	{
		public LinearGradient(float x0, float y0, float x1, float y1, Color color0, Color color1, TileMode tile) { }
		public LinearGradient(float x0, float y0, float x1, float y1, int[] colors, float[] positions, TileMode tile) { }
	}

	public class RadialGradient : Shader
	{
		public RadialGradient(float centerX, float centerY, float radius, Color centerColor, Color edgeColor, TileMode tileMode) { }
		public RadialGradient(float centerX, float centerY, float radius, int[] colors, float[] stops, TileMode tileMode) { }
	}

	public class SweepGradient : Shader
	{
		public SweepGradient(float cx, float cy, int[] colors, float[] positions) { }
	}

	public class Typeface : Java.Lang.Object
	{
		public static readonly Typeface Default = new Typeface(), DefaultBold = new Typeface(), Monospace = new Typeface(), SansSerif = new Typeface();
		public static Typeface CreateFromAsset(Android.Content.Res.AssetManager mgr, string path) => new Typeface();
		public static Typeface Create(Typeface family, TypefaceStyle style) => new Typeface();
	}

	public enum TypefaceStyle { Normal = 0, Bold = 1, Italic = 2, BoldItalic = 3 }

	public class Bitmap : Java.Lang.Object
	{
		public int Width { get; private set; }
		public int Height { get; private set; }
		public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap { Width = width, Height = height };
		public void Recycle() { }

		public sealed class Config : Java.Lang.Object
		{
			public static readonly Config Argb8888 = new Config(), Rgb565 = new Config();
		}
	}

	public class BitmapFactory : Java.Lang.Object
	{
		public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id) => Bitmap.CreateBitmap(1, 1, Bitmap.Config.Argb8888);
	}
}
