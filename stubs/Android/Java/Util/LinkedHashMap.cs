// Stand-in for Java.Util.LinkedHashMap (Mono.Android): an insertion-ordered map.
using System.Collections;
using System.Collections.Generic;

namespace Java.Util
{
	/// <summary>
	/// A re-put key goes last, unlike Java.
	/// </summary>
	public class LinkedHashMap : Java.Lang.Object, IEnumerable
	{
		readonly List<KeyValuePair<object, object>> entries = new List<KeyValuePair<object, object>>();

		public int Size() => entries.Count;
		public void Put(object key, object value)
		{
			entries.RemoveAll(e => Equals(e.Key, key));
			entries.Add(new KeyValuePair<object, object>(key, value));
		}
		public object Get(object key) => entries.Find(e => Equals(e.Key, key)).Value;
		public ICollection<object> KeySet() => entries.ConvertAll(e => e.Key);
		public ICollection<object> Values() => entries.ConvertAll(e => e.Value);
		public IEnumerator GetEnumerator() => entries.GetEnumerator();
	}
}
