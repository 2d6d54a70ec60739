// Stand-in for Android.Content.Res (Mono.Android): the app's resources (strings, colours, drawables), configuration and assets.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Host;
using Android.Util;

namespace Android.Content.Res
{
	public class Resources : Java.Lang.Object
	{
		public Configuration Configuration { get; } = new Configuration();
		public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();

		public string GetString(int id) => ResourceTable.Text(ResourceTable.Value("string", id).Value);
		public string GetString(int id, params Java.Lang.Object[] formatArgs) => JavaFormat.Format(GetString(id), formatArgs);
		public string GetText(int id) => GetString(id);
		public string[] GetStringArray(int id) => ResourceTable.Value("array", id).Elements("item").Select(i => ResourceTable.Text(i.Value)).ToArray();
		public int GetInteger(int id) => int.Parse(ResourceTable.Value("integer", id).Value, CultureInfo.InvariantCulture);
		public bool GetBoolean(int id) => bool.Parse(ResourceTable.Value("bool", id).Value);
		/// <summary>
		/// Units are dropped here, so "16dp" gives 16, unlike Android, which scales dp and sp by
		/// screen density.
		/// </summary>
		public float GetDimension(int id) => float.Parse(new string(ResourceTable.Value("dimen", id).Value.TakeWhile(c => char.IsDigit(c) || c == '.' || c == '-').ToArray()), CultureInfo.InvariantCulture);
		public int GetDimensionPixelSize(int id) => (int)GetDimension(id);
		public Color GetColor(int id) => GetColor(id, null);
		public Color GetColor(int id, Theme theme) => Color.ParseColor(ResourceTable.Value("color", id).Value);
		public ColorStateList GetColorStateList(int id) => new ColorStateList(GetColor(id));
		public Drawable GetDrawable(int id) => new Drawable(ResourceTable.Name(id).name);
		public Drawable GetDrawable(int id, Theme theme) => GetDrawable(id);
		public string GetResourceName(int id) => ResourceTable.Name(id).kind + "/" + ResourceTable.Name(id).name;
		public string GetResourceEntryName(int id) => ResourceTable.Name(id).name;
		public Theme NewTheme() => new Theme();

		public class Theme : Java.Lang.Object { }

		public class NotFoundException : Java.Lang.RuntimeException
		{
			public NotFoundException(string message) : base(message) { }
		}
	}

	public class Configuration : Java.Lang.Object
	{
		public Orientation Orientation { get; set; } = Orientation.Portrait;
		public Android.Views.LayoutDirection LayoutDirection => Android.Views.LayoutDirection.Ltr;
		public Java.Util.Locale Locale => Java.Util.Locale.Default;
	}

	public enum Orientation { Undefined = 0, Portrait = 1, Landscape = 2 }

	public class ColorStateList : Java.Lang.Object
	{
		public ColorStateList(Color color) { DefaultColor = color.ToArgb(); }
		public int DefaultColor { get; }
		public static ColorStateList ValueOf(Color color) => new ColorStateList(color);
	}

	public class AssetManager : Java.Lang.Object
	{
		internal static readonly AssetManager Instance = new AssetManager();

		// Assets are embedded in the app assembly under "assets/".
		public Stream Open(string fileName)
		{
			var app = HostState.AppAssembly;
			// Names match regardless of case here, unlike Android's case-sensitive asset lookup.
			var name = app?.GetManifestResourceNames().FirstOrDefault(n => n.Replace('\\', '/').Equals("assets/" + fileName, StringComparison.OrdinalIgnoreCase));
			if (name == null) throw new Java.IO.FileNotFoundException(fileName);
			return app.GetManifestResourceStream(name);
		}

		public string[] List(string path) =>
			HostState.AppAssembly?.GetManifestResourceNames().Select(n => n.Replace('\\', '/')).Where(n => n.StartsWith("assets/" + (path.Length > 0 ? path + "/" : ""))).Select(n => n.Substring(n.LastIndexOf('/') + 1)).ToArray() ?? new string[0];
	}
}
