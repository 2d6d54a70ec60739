// Part of the Android stand-in: the app's resources, found through its Resource class and read from its embedded XML files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Host
{
	static class ResourceTable
	{
		public static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
		static readonly Dictionary<int, (string kind, string name)> byId = new Dictionary<int, (string, string)>();
		static readonly Dictionary<string, int> byName = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
		// Every name of an id: a resource the app knows under two names is read from the file of either.
		static readonly Dictionary<int, List<string>> names = new Dictionary<int, List<string>>();
		static readonly Dictionary<string, string> files = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<string, XElement> values = new Dictionary<string, XElement>(StringComparer.OrdinalIgnoreCase);
		static Assembly app;
		static int nextId = 0x7f300000;

		public static void Load(Assembly assembly)
		{
			app = assembly;
			byId.Clear(); byName.Clear(); names.Clear(); files.Clear(); values.Clear();
			var designer = assembly.GetCustomAttributes<Android.Runtime.ResourceDesignerAttribute>().Select(a => assembly.GetType(a.FullName)).Where(t => t != null);
			var others = assembly.GetTypes().Where(t => t.Name == "Resource" && !t.IsNested);
			foreach (var type in designer.Concat(others).Distinct())
				foreach (var nested in type.GetNestedTypes())
					foreach (var f in nested.GetFields(BindingFlags.Public | BindingFlags.Static))
						if (f.FieldType == typeof(int))
							Add(nested.Name.ToLowerInvariant(), f.Name, (int)f.GetValue(null));
			foreach (var name in assembly.GetManifestResourceNames())
			{
				var path = name.Replace('\\', '/');
				int slash = path.IndexOf('/');
				if (slash < 0 || !path.EndsWith(".xml", StringComparison.OrdinalIgnoreCase)) continue;
				string folder = path.Substring(0, slash), file = Path.GetFileNameWithoutExtension(path.Substring(slash + 1));
				if (folder == "values")
				{
					foreach (var e in Read(name).Root.Elements())
						if (e.Attribute("name") != null)
							values[Kind(e.Name.LocalName) + "/" + (string)e.Attribute("name")] = e;
				}
				else files[folder.Split('-')[0] + "/" + file] = name;
			}
		}

		static string Kind(string element) => element switch
		{
			"string-array" => "array", "integer-array" => "array", "array" => "array", "item" => "id", _ => element
		};

		static void Add(string kind, string name, int id)
		{
			byId.TryAdd(id, (kind, name));
			if (!names.TryGetValue(id, out var all)) names[id] = all = new List<string>();
			all.Add(name);
			byName.TryAdd(kind + "/" + name, id);
		}

		public static (string kind, string name) Name(int id) =>
			byId.TryGetValue(id, out var n) ? n : throw new Android.Content.Res.Resources.NotFoundException("Resource ID #0x" + id.ToString("x"));

		public static string IdName(int id) => byId.TryGetValue(id, out var n) ? n.name : null;

		// The id of a named resource; ids the Resource class lacks (e.g. "@+id/x" only in a layout) get fresh ones.
		public static int Id(string kind, string name)
		{
			if (byName.TryGetValue(kind + "/" + name, out var id)) return id;
			id = nextId++;
			Add(kind, name, id);
			return id;
		}

		public static XDocument Xml(string kind, int id)
		{
			var (k, name) = Name(id);
			string resource = null;
			if (!names[id].Any(n => files.TryGetValue(kind + "/" + n, out resource)))
				throw new Android.Content.Res.Resources.NotFoundException($"{kind}/{name}.xml is not among the app's resources");
			return Read(resource);
		}

		static XDocument Read(string resource)
		{
			using var stream = app.GetManifestResourceStream(resource);
			return XDocument.Load(stream);
		}

		public static XElement Value(string kind, string name) => values.TryGetValue(kind + "/" + name, out var e) ? e : null;

		public static XElement Value(string kind, int id)
		{
			var (_, name) = Name(id);
			return Value(kind, name) ?? throw new Android.Content.Res.Resources.NotFoundException($"{kind}/{name} is not in values/*.xml");
		}

		// Resolves "@string/x", "@android:string/x", "@array/x" and plain text.
		public static string Text(string value)
		{
			if (value == null || !value.StartsWith("@") || value.StartsWith("@+")) return Unescape(value);
			var parts = value.Substring(1).Split('/');
			if (parts.Length != 2) return value;
			var e = Value(parts[0].Replace("android:", ""), parts[1]);
			return e == null ? value : Text(e.Value);
		}

		public static string[] Array(string value)
		{
			if (value == null) return null;
			var e = value.StartsWith("@") ? Value("array", value.Substring(value.IndexOf('/') + 1)) : null;
			return e?.Elements("item").Select(i => Text(i.Value)).ToArray() ?? new string[0];
		}

		static string Unescape(string s) => s?.Replace("\\n", "\n").Replace("\\'", "'").Replace("\\\"", "\"");

		public static bool HasFile(string kind, int id) => byId.TryGetValue(id, out var n) && files.ContainsKey(kind + "/" + n.name);
	}
}
