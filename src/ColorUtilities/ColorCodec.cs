using System.Drawing;
using System.Globalization;

namespace ColorUtilities
{
    /// <summary>
    /// Colours as the gauge and graph settings keep them: "#AARRGGBB" text, and their channels.
    /// </summary>
    public static class ColorCodec
    {
        public static string Convert(Color color, CultureInfo culture)
        {
            return "#" + color.ToArgb().ToString("X8", culture);
        }

        /// <summary>Reads "#AARRGGBB" or "#RRGGBB" (opaque) text.</summary>
        public static Color Convert(string text, CultureInfo culture)
        {
            string hex = text.Trim().TrimStart('#');
            uint value = uint.Parse(hex, NumberStyles.HexNumber, culture);
            if (hex.Length <= 6)
            {
                value |= 0xFF000000;
            }
            return Color.FromArgb(unchecked((int)value));
        }

        public static void Split(Color color, out byte alpha, out byte red, out byte green, out byte blue)
        {
            alpha = color.A;
            red = color.R;
            green = color.G;
            blue = color.B;
        }

        public static Color FromRgb(byte red, byte green, byte blue)
        {
            return Color.FromArgb(red, green, blue);
        }

        /// <summary>Equal channels, whatever the colours' names.</summary>
        public static bool AreEqual(Color first, Color second)
        {
            return first.ToArgb() == second.ToArgb();
        }
    }
}
