// Stand-in for Android.Util (Mono.Android): attribute sets from layout XML, display metrics, typed values and the log.
using System.Linq;
using System.Xml.Linq;

namespace Android.Util
{
	public interface IAttributeSet : Android.Runtime.IJavaObject
	{
		int AttributeCount { get; }
		string GetAttributeName(int index);
		string GetAttributeValue(int index);
		string GetAttributeValue(string namespaceUri, string name);
		bool GetAttributeBooleanValue(string namespaceUri, string attribute, bool defaultValue);
		int GetAttributeIntValue(string namespaceUri, string attribute, int defaultValue);
		float GetAttributeFloatValue(string namespaceUri, string attribute, float defaultValue);
		int GetAttributeResourceValue(string namespaceUri, string attribute, int defaultValue);
	}

	sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
	{
		readonly XAttribute[] attributes;
		public XmlAttributeSet(XElement e) { attributes = e.Attributes().Where(a => !a.IsNamespaceDeclaration).ToArray(); }

		public int AttributeCount => attributes.Length;
		public string GetAttributeName(int index) => attributes[index].Name.LocalName;
		public string GetAttributeValue(int index) => attributes[index].Value;
		public string GetAttributeValue(string namespaceUri, string name) =>
			attributes.FirstOrDefault(a => a.Name.LocalName == name && (namespaceUri == null || a.Name.NamespaceName == namespaceUri || a.Name.NamespaceName.StartsWith("http://schemas.android.com/apk/res-auto")))?.Value;
		public bool GetAttributeBooleanValue(string namespaceUri, string attribute, bool defaultValue) =>
			bool.TryParse(GetAttributeValue(namespaceUri, attribute), out var v) ? v : defaultValue;
		public int GetAttributeIntValue(string namespaceUri, string attribute, int defaultValue) =>
			int.TryParse(GetAttributeValue(namespaceUri, attribute), out var v) ? v : defaultValue;
		public float GetAttributeFloatValue(string namespaceUri, string attribute, float defaultValue) =>
			float.TryParse(GetAttributeValue(namespaceUri, attribute), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var v) ? v : defaultValue;
		public int GetAttributeResourceValue(string namespaceUri, string attribute, int defaultValue)
		{
			var v = GetAttributeValue(namespaceUri, attribute);
			if (v == null || !v.StartsWith("@")) return defaultValue;
			var parts = v.TrimStart('@', '+').Split('/');
			return Android.Host.ResourceTable.Id(parts[0], parts[1]);
		}
	}

	public class DisplayMetrics : Java.Lang.Object
	{
		public float Density { get; set; } = 1;
		public float ScaledDensity { get; set; } = 1;
		public int DensityDpi { get; set; } = 160;
		public int WidthPixels { get; set; } = Android.Views.Display.Width;
		public int HeightPixels { get; set; } = Android.Views.Display.Height;
		public float Xdpi { get; set; } = 160;
		public float Ydpi { get; set; } = 160;
	}

	public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2, Pt = 3, In = 4, Mm = 5 }

	public static class TypedValue
	{
		/// <summary>
		/// Returns the value unchanged for every unit and ignores metrics; Android scales it, so
		/// inches, points and millimetres differ even at density 1.
		/// </summary>
		public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics) => value;
	}

	public static class Log
	{
		/// <summary>
		/// Always returns 0, where Android returns the number of bytes written.
		/// </summary>
		static int Write(string level, string tag, string msg) { System.Diagnostics.Debug.WriteLine($"{level}/{tag}: {msg}"); return 0; }
		public static int Debug(string tag, string msg) => Write("D", tag, msg);
		public static int Info(string tag, string msg) => Write("I", tag, msg);
		public static int Warn(string tag, string msg) => Write("W", tag, msg);
		public static int Error(string tag, string msg) => Write("E", tag, msg);
		public static int Verbose(string tag, string msg) => Write("V", tag, msg);
	}
}
