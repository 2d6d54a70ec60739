// Stand-in for Java.Lang.Object (Mono.Android): the base of every bound Java type; here a plain object.
using System;
using System.Threading;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
	public class Object : IJavaObject, IJavaPeerable, IDisposable
	{
		static long lastHandle;
		IntPtr handle;

		public Object() { handle = new IntPtr(Interlocked.Increment(ref lastHandle)); }
		public Object(IntPtr javaReference, JniHandleOwnership transfer) { handle = javaReference; }

		public IntPtr Handle => handle;
		public virtual JniPeerMembers JniPeerMembers => null;
		protected virtual IntPtr ThresholdClass => IntPtr.Zero;
		protected virtual Type ThresholdType => GetType();
		public JniObjectReference PeerReference => new JniObjectReference(handle);
		public Class Class => new Class(GetType());

		protected void SetHandle(IntPtr value, JniHandleOwnership transfer) { handle = value; }

		public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
		protected virtual void Dispose(bool disposing) { }

		/// <summary>
		/// A plain cast: a wrong type gives null here, where Mono.Android's JavaCast throws.
		/// </summary>
		public T JavaCast<T>() where T : class => this as T;

		public static implicit operator Object(string s) => s == null ? null : new String(s);
		public static explicit operator string(Object o) => o?.ToString();
		public static explicit operator bool(Object o) => Convert.ToBoolean(((Boxed)o).Value);
		public static explicit operator int(Object o) => Convert.ToInt32(((Boxed)o).Value);
		public static explicit operator long(Object o) => Convert.ToInt64(((Boxed)o).Value);
		public static explicit operator double(Object o) => Convert.ToDouble(((Boxed)o).Value);
		public static explicit operator float(Object o) => Convert.ToSingle(((Boxed)o).Value);
		public static implicit operator Object(int v) => new Boxed(v);
		public static implicit operator Object(string[] v) => v == null ? null : new Boxed(v);
		public static implicit operator Object(bool v) => new Boxed(v);
		public static implicit operator Object(long v) => new Boxed(v);
		public static implicit operator Object(double v) => new Boxed(v);
	}

	// A .NET value carried where Java wants an object.
	public class Boxed : Object
	{
		public Boxed(object value) { Value = value; }
		public object Value { get; }
		public override string ToString() => Value?.ToString();
		public override bool Equals(object obj) => obj is Boxed b ? Equals(Value, b.Value) : Equals(Value, obj);
		public override int GetHashCode() => Value?.GetHashCode() ?? 0;
	}

	public sealed class String : Boxed, ICharSequence
	{
		public String(string s) : base(s) { }
	}

	public sealed class Class : Object
	{
		internal Class(Type type) { Type = type; }
		public Type Type { get; }
		public string Name => Type.FullName;
		public string SimpleName => Type.Name;
		/// <summary>
		/// Looks up .NET type names, where Java's forName takes Java class names.
		/// </summary>
		public static Class ForName(string name)
		{
			foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
			{
				var t = a.GetType(name);
				if (t != null) return new Class(t);
			}
			throw new ClassNotFoundException(name);
		}
	}

	public class Throwable : System.Exception
	{
		public Throwable() { }
		public Throwable(string message) : base(message) { }
		public Throwable(string message, System.Exception inner) : base(message, inner) { }
	}

	public class Exception : Throwable
	{
		public Exception() { }
		public Exception(string message) : base(message) { }
	}

	public class RuntimeException : Exception
	{
		public RuntimeException() { }
		public RuntimeException(string message) : base(message) { }
	}

	public class ClassNotFoundException : Exception
	{
		public ClassNotFoundException(string message) : base(message) { }
	}
}

namespace Java.Lang
{
	public class ClassCastException : RuntimeException
	{
		public ClassCastException(string message) : base(message) { }
	}
}

namespace Java.Lang
{
	public class IllegalStateException : RuntimeException
	{
		public IllegalStateException(string message) : base(message) { }
	}

	public class IllegalArgumentException : RuntimeException
	{
		public IllegalArgumentException(string message) : base(message) { }
	}
}

namespace Java.Lang
{
	public sealed class Boolean : Boxed
	{
		public Boolean(bool value) : base(value) { }
		public bool BooleanValue() => (bool)Value;
	}

	public sealed class Integer : Boxed
	{
		public Integer(int value) : base(value) { }
		public int IntValue() => (int)Value;
	}
}
