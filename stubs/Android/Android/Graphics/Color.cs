// Stand-in for Android.Graphics.Color (Mono.Android): an ARGB colour value.
using System.Globalization;

namespace Android.Graphics
{
	public struct Color
	{
		readonly int argb;
		public Color(int argb) { this.argb = argb; }
		public Color(byte r, byte g, byte b) : this(r, g, b, (byte)255) { }
		public Color(byte r, byte g, byte b, byte a) { argb = a << 24 | r << 16 | g << 8 | b; }
		public Color(int r, int g, int b) : this((byte)r, (byte)g, (byte)b) { }
		public Color(int r, int g, int b, int a) : this((byte)r, (byte)g, (byte)b, (byte)a) { }

		public byte A => (byte)(argb >> 24);
		public byte R => (byte)(argb >> 16);
		public byte G => (byte)(argb >> 8);
		public byte B => (byte)argb;
		public int ToArgb() => argb;
		public static implicit operator int(Color c) => c.argb;

		public static Color Argb(int alpha, int red, int green, int blue) => new Color(red, green, blue, alpha);
		public static Color Rgb(int red, int green, int blue) => new Color(red, green, blue);
		public static int GetAlphaComponent(int color) => (color >> 24) & 0xff;
		public static int GetRedComponent(int color) => (color >> 16) & 0xff;
		public static int GetGreenComponent(int color) => (color >> 8) & 0xff;
		public static int GetBlueComponent(int color) => color & 0xff;

		public static Color ParseColor(string s)
		{
			s = s.Trim();
			if (!s.StartsWith("#")) throw new Java.Lang.IllegalArgumentException("Unknown color " + s);
			var hex = s.Substring(1);
			// Three- and four-digit forms are widened here. Android accepts only 6 or 8 digits, or
			// a colour name, and throws on anything else.
			if (hex.Length == 3 || hex.Length == 4) hex = string.Concat(System.Linq.Enumerable.Select(hex, c => new string(c, 2)));
			uint v = uint.Parse(hex, NumberStyles.HexNumber);
			if (hex.Length == 6) v |= 0xff000000;
			return new Color((int)v);
		}

		public static Color Transparent => new Color(0);
		public static Color Black => new Color(unchecked((int)0xff000000));
		public static Color White => new Color(unchecked((int)0xffffffff));
		public static Color Gray => new Color(unchecked((int)0xff808080));
		public static Color DarkGray => new Color(unchecked((int)0xffa9a9a9));
		public static Color LightGray => new Color(unchecked((int)0xffd3d3d3));
		public static Color Red => new Color(unchecked((int)0xffff0000));
		public static Color Green => new Color(unchecked((int)0xff008000));
		public static Color Blue => new Color(unchecked((int)0xff0000ff));
		public static Color Yellow => new Color(unchecked((int)0xffffff00));
		public static Color YellowGreen => new Color(unchecked((int)0xff9acd32));
		public static Color Orange => new Color(unchecked((int)0xffffa500));
		public static Color OrangeRed => new Color(unchecked((int)0xffff4500));
		public static Color RoyalBlue => new Color(unchecked((int)0xff4169e1));
		public static Color Cyan => new Color(unchecked((int)0xff00ffff));
		public static Color Magenta => new Color(unchecked((int)0xffff00ff));

		public override string ToString() => "#" + ((uint)argb).ToString("x8");
	}
}
