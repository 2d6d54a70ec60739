// Stand-in for Android.OS.Bundle (Mono.Android): a map of named values passed between screens.
using System.Collections.Generic;

namespace Android.OS
{
	public class Bundle : Java.Lang.Object
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public Bundle() { }
		public Bundle(int capacity) { }
		public Bundle(Bundle other) { if (other != null) PutAll(other); }

		public int Size() => values.Count;
		public bool IsEmpty => values.Count == 0;
		public bool ContainsKey(string key) => values.ContainsKey(key);
		public ICollection<string> KeySet() => values.Keys;
		public void Remove(string key) => values.Remove(key);
		public void Clear() => values.Clear();
		public void PutAll(Bundle other) { foreach (var kv in other.values) values[kv.Key] = kv.Value; }
		public object Get(string key) => values.TryGetValue(key, out var v) ? v : null;
		internal void Put(string key, object value) => values[key] = value;

		T Get<T>(string key, T defaultValue) => values.TryGetValue(key, out var v) && v is T t ? t : defaultValue;

		public void PutString(string key, string value) => values[key] = value;
		public void PutInt(string key, int value) => values[key] = value;
		public void PutLong(string key, long value) => values[key] = value;
		public void PutBoolean(string key, bool value) => values[key] = value;
		public void PutDouble(string key, double value) => values[key] = value;
		public void PutFloat(string key, float value) => values[key] = value;
		public void PutByteArray(string key, byte[] value) => values[key] = value;
		public void PutStringArray(string key, string[] value) => values[key] = value;
		public void PutIntArray(string key, int[] value) => values[key] = value;
		public void PutBundle(string key, Bundle value) => values[key] = value;
		public void PutParcelable(string key, IParcelable value) => values[key] = value;

		public string GetString(string key) => Get<string>(key, null);
		public string GetString(string key, string defaultValue) => Get(key, defaultValue);
		public int GetInt(string key) => Get(key, 0);
		public int GetInt(string key, int defaultValue) => Get(key, defaultValue);
		public long GetLong(string key) => Get(key, 0L);
		public long GetLong(string key, long defaultValue) => Get(key, defaultValue);
		public bool GetBoolean(string key) => Get(key, false);
		public bool GetBoolean(string key, bool defaultValue) => Get(key, defaultValue);
		public double GetDouble(string key) => Get(key, 0d);
		public float GetFloat(string key) => Get(key, 0f);
		public byte[] GetByteArray(string key) => Get<byte[]>(key, null);
		public string[] GetStringArray(string key) => Get<string[]>(key, null);
		public int[] GetIntArray(string key) => Get<int[]>(key, null);
		public Bundle GetBundle(string key) => Get<Bundle>(key, null);
		public Java.Lang.Object GetParcelable(string key) => Get<Java.Lang.Object>(key, null);
	}

	public interface IParcelable : Android.Runtime.IJavaObject { }
}
