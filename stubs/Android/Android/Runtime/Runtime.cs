// Stand-in for Android.Runtime (Mono.Android): binding attributes, handle ownership, JavaCast, JavaDictionary.
using System;
using System.Collections;

namespace Android.Runtime
{
	public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }

	public interface IJavaObject : IDisposable
	{
		IntPtr Handle { get; }
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute(string name) { Name = name; }
		public RegisterAttribute(string name, string signature, string connector) { Name = name; Signature = signature; Connector = connector; }
		public string Name { get; }
		public string Signature { get; set; }
		public string Connector { get; set; }
		public bool DoNotGenerateAcw { get; set; }
		public int ApiSince { get; set; }
	}

	[AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
	public sealed class GeneratedEnumAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.All)]
	public sealed class PreserveAttribute : Attribute
	{
		public bool AllMembers { get; set; }
		public bool Conditional { get; set; }
	}

	public class XAPeerMembers : Java.Interop.JniPeerMembers
	{
		public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType) { }
	}

	public static class Extensions
	{
		/// <summary>
		/// A mismatched type gives null in this stub, while Xamarin.Android's JavaCast throws
		/// InvalidCastException.
		/// </summary>
		public static T JavaCast<T>(this IJavaObject instance) where T : class, IJavaObject => instance as T;
	}

	public static class ResourceIdManager
	{
		public static void UpdateIdValues() { }
	}

	public class JavaDictionary : Java.Lang.Object, IDictionary
	{
		readonly Hashtable table = new Hashtable();
		public object this[object key] { get => table[key]; set => table[key] = value; }
		public ICollection Keys => table.Keys;
		public ICollection Values => table.Values;
		public bool IsReadOnly => false;
		public bool IsFixedSize => false;
		public int Count => table.Count;
		public object SyncRoot => table;
		public bool IsSynchronized => false;
		public void Add(object key, object value) => table.Add(key, value);
		public void Clear() => table.Clear();
		public bool Contains(object key) => table.Contains(key);
		public void Remove(object key) => table.Remove(key);
		public void CopyTo(Array array, int index) => table.CopyTo(array, index);
		public IDictionaryEnumerator GetEnumerator() => table.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => table.GetEnumerator();
	}
}
