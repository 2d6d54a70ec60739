// Stand-in for Android.Graphics.Drawables.Drawable (Mono.Android): an image known by its resource name.
namespace Android.Graphics.Drawables
{
	public class Drawable : Java.Lang.Object
	{
		internal Drawable(string name) { Name = name; }
		public Drawable() { }
		internal string Name { get; }
		/// <summary>
		/// Always 48 here, unlike Android, which gives the image's own size.
		/// </summary>
		public int IntrinsicWidth => 48;
		public int IntrinsicHeight => 48;
		public void SetBounds(int left, int top, int right, int bottom) { }
		public void SetColorFilter(Color color, PorterDuff.Mode mode) { }
		public Drawable Mutate() => this;
	}

	public class ColorDrawable : Drawable
	{
		public ColorDrawable(Color color) : base("color") { Color = color; }
		public Color Color { get; set; }
	}
}

namespace Android.Graphics
{
	public static class PorterDuff
	{
		public enum Mode { Clear, Src, Dst, SrcOver, SrcIn, SrcAtop, Multiply }
	}
}
