// Stand-in for Android.Content.ISharedPreferences (Mono.Android): named settings kept in an XML file in the app's data folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Host;

namespace Android.Content
{
	public interface ISharedPreferences : Android.Runtime.IJavaObject
	{
		IDictionary<string, object> All { get; }
		bool Contains(string key);
		string GetString(string key, string defValue);
		bool GetBoolean(string key, bool defValue);
		int GetInt(string key, int defValue);
		long GetLong(string key, long defValue);
		float GetFloat(string key, float defValue);
		ICollection<string> GetStringSet(string key, ICollection<string> defValues);
		ISharedPreferencesEditor Edit();
		void RegisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener);
		void UnregisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener);
	}

	public interface ISharedPreferencesEditor : Android.Runtime.IJavaObject
	{
		ISharedPreferencesEditor PutString(string key, string value);
		ISharedPreferencesEditor PutBoolean(string key, bool value);
		ISharedPreferencesEditor PutInt(string key, int value);
		ISharedPreferencesEditor PutLong(string key, long value);
		ISharedPreferencesEditor PutFloat(string key, float value);
		ISharedPreferencesEditor PutStringSet(string key, ICollection<string> values);
		ISharedPreferencesEditor Remove(string key);
		ISharedPreferencesEditor Clear();
		bool Commit();
		void Apply();
	}

	public interface ISharedPreferencesOnSharedPreferenceChangeListener : Android.Runtime.IJavaObject
	{
		void OnSharedPreferenceChanged(ISharedPreferences sharedPreferences, string key);
	}

	sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
	{
		static readonly Dictionary<string, SharedPreferences> open = new Dictionary<string, SharedPreferences>();
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		readonly List<ISharedPreferencesOnSharedPreferenceChangeListener> listeners = new List<ISharedPreferencesOnSharedPreferenceChangeListener>();
		readonly string path;

		internal static ISharedPreferences Get(string name)
		{
			lock (open)
			{
				var path = Path.Combine(HostState.Folder("shared_prefs").Path, name + ".xml");
				if (!open.TryGetValue(path, out var prefs)) open[path] = prefs = new SharedPreferences(path);
				return prefs;
			}
		}

		internal static void Forget() { lock (open) open.Clear(); }

		SharedPreferences(string path)
		{
			this.path = path;
			if (!File.Exists(path)) return;
			foreach (var e in XDocument.Load(path).Root.Elements())
			{
				string key = (string)e.Attribute("name"), v = (string)e.Attribute("value");
				switch (e.Name.LocalName)
				{
					case "string": values[key] = e.Value; break;
					case "boolean": values[key] = bool.Parse(v); break;
					case "int": values[key] = int.Parse(v, CultureInfo.InvariantCulture); break;
					case "long": values[key] = long.Parse(v, CultureInfo.InvariantCulture); break;
					case "float": values[key] = float.Parse(v, CultureInfo.InvariantCulture); break;
					case "set": values[key] = new HashSet<string>(e.Elements().Select(x => x.Value)); break;
				}
			}
		}

		void Save()
		{
			var root = new XElement("map");
			lock (values)
				foreach (var kv in values)
				{
					var name = new XAttribute("name", kv.Key);
					switch (kv.Value)
					{
						case string s: root.Add(new XElement("string", name, s)); break;
						case bool b: root.Add(new XElement("boolean", name, new XAttribute("value", b ? "true" : "false"))); break;
						case int i: root.Add(new XElement("int", name, new XAttribute("value", i))); break;
						case long l: root.Add(new XElement("long", name, new XAttribute("value", l))); break;
						case float f: root.Add(new XElement("float", name, new XAttribute("value", f.ToString(CultureInfo.InvariantCulture)))); break;
						case ICollection<string> set: root.Add(new XElement("set", name, set.Select(x => new XElement("string", x)))); break;
					}
				}
			lock (this) new XDocument(root).Save(path);
		}

		T Read<T>(string key, T defValue)
		{
			lock (values)
			{
				if (!values.TryGetValue(key ?? "", out var v)) return defValue;
				if (v is T t) return t;
				throw new Java.Lang.ClassCastException($"{v.GetType().Name} cannot be cast to {typeof(T).Name}");
			}
		}

		public IDictionary<string, object> All { get { lock (values) return new Dictionary<string, object>(values); } }
		public bool Contains(string key) { lock (values) return values.ContainsKey(key); }
		public string GetString(string key, string defValue) => Read(key, defValue);
		public bool GetBoolean(string key, bool defValue) => Read(key, defValue);
		public int GetInt(string key, int defValue) => Read(key, defValue);
		public long GetLong(string key, long defValue) => Read(key, defValue);
		public float GetFloat(string key, float defValue) => Read(key, defValue);
		public ICollection<string> GetStringSet(string key, ICollection<string> defValues) => Read(key, defValues);
		public ISharedPreferencesEditor Edit() => new Editor(this);
		/// <summary>
		/// Listeners are held strongly here, whereas Android keeps them weakly, so an unreferenced
		/// listener still gets calls.
		/// </summary>
		public void RegisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener) { lock (listeners) listeners.Add(listener); }
		public void UnregisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener) { lock (listeners) listeners.Remove(listener); }

		void Apply(Dictionary<string, object> changes, bool clear)
		{
			var changed = new List<string>();
			lock (values)
			{
				if (clear) { changed.AddRange(values.Keys); values.Clear(); }
				foreach (var kv in changes)
				{
					if (kv.Value == null) { if (values.Remove(kv.Key)) changed.Add(kv.Key); }
					else if (!values.TryGetValue(kv.Key, out var old) || !Equals(old, kv.Value)) { values[kv.Key] = kv.Value; changed.Add(kv.Key); }
				}
			}
			Save();
			ISharedPreferencesOnSharedPreferenceChangeListener[] targets;
			lock (listeners) targets = listeners.ToArray();
			if (targets.Length == 0 || changed.Count == 0) return;
			void Notify() { foreach (var key in changed) foreach (var l in targets) l.OnSharedPreferenceChanged(this, key); }
			if (Android.OS.Looper.MainLooper.IsCurrentThread) Notify();
			else Android.OS.Looper.MainLooper.Enqueue(Notify, 0);
		}

		sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
		{
			readonly SharedPreferences owner;
			readonly Dictionary<string, object> changes = new Dictionary<string, object>();
			bool clear;
			public Editor(SharedPreferences owner) { this.owner = owner; }

			ISharedPreferencesEditor Put(string key, object value) { changes[key] = value; return this; }
			public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);
			public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
			public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
			public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);
			public ISharedPreferencesEditor PutFloat(string key, float value) => Put(key, value);
			public ISharedPreferencesEditor PutStringSet(string key, ICollection<string> values) => Put(key, values == null ? null : new HashSet<string>(values));
			public ISharedPreferencesEditor Remove(string key) => Put(key, null);
			public ISharedPreferencesEditor Clear() { clear = true; return this; }
			/// <summary>
			/// Commit always returns true here, and a failed write throws instead. The changes and
			/// the clear flag also stay on the editor, so a second Commit or Apply runs them again;
			/// Android empties the editor after each one and returns false when the write fails.
			/// </summary>
			public bool Commit() { owner.Apply(changes, clear); return true; }
			/// <summary>
			/// Writes the file before returning, unlike Android's Apply, which writes to disk in
			/// the background.
			/// </summary>
			public void Apply() => owner.Apply(changes, clear);
		}
	}
}
