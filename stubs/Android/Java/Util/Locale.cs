// Stand-in for Java.Util.Locale (Mono.Android): the device's language, taken from the host's culture.
namespace Java.Util
{
	public sealed class Locale : Java.Lang.Object
	{
		readonly System.Globalization.CultureInfo culture;
		Locale(System.Globalization.CultureInfo culture) { this.culture = culture; }
		public static Locale Default => new Locale(System.Globalization.CultureInfo.CurrentCulture);
		public string Language => culture.TwoLetterISOLanguageName;
		public string Country => culture.Name.Contains('-') ? culture.Name.Substring(culture.Name.IndexOf('-') + 1) : "";
		public override string ToString() => culture.Name.Replace('-', '_');
	}
}
