// Part of the Android stand-in: Java's String.format for resource strings (%s, %d, %1$s…).
using System.Globalization;
using System.Text.RegularExpressions;

namespace Android.Host
{
	static class JavaFormat
	{
		public static string Format(string format, object[] args)
		{
			int next = 0;
			// Flags and width are ignored, and a missing argument gives empty text, where Java
			// pads and throws.
			return Regex.Replace(format, @"%(?:(\d+)\$)?[-#+ 0,(]*\d*(?:\.(\d+))?([sdfx%n])", m =>
			{
				var kind = m.Groups[3].Value;
				if (kind == "%") return "%";
				if (kind == "n") return "\n";
				int index = m.Groups[1].Success ? int.Parse(m.Groups[1].Value) - 1 : next++;
				var arg = index < args.Length ? args[index] : null;
				var value = arg is Java.Lang.Boxed b ? b.Value : arg;
				if (kind == "f" && value is System.IConvertible c) return c.ToDouble(CultureInfo.InvariantCulture).ToString("F" + (m.Groups[2].Success ? m.Groups[2].Value : "6"), CultureInfo.InvariantCulture);
				if (kind == "x" && value is System.IConvertible h) return c2(h);
				return System.Convert.ToString(value, CultureInfo.InvariantCulture);
			});
		}

		static string c2(System.IConvertible h) => h.ToInt64(CultureInfo.InvariantCulture).ToString("x");
	}
}
