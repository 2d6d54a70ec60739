// Stand-in for Java.Interop (Java.Interop.dll): peer member tables; fields of a bound object live in a managed table.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Java.Interop
{
	public interface IJavaPeerable : IDisposable
	{
		JniObjectReference PeerReference { get; }
	}

	public struct JniObjectReference
	{
		public JniObjectReference(IntPtr handle) { Handle = handle; }
		public IntPtr Handle { get; }
	}

	public sealed class JniType
	{
		internal JniType(string name) { Name = name; }
		public string Name { get; }
		public JniObjectReference PeerReference => new JniObjectReference(new IntPtr(Name.GetHashCode() | 1));
	}

	public class JniPeerMembers
	{
		public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
		{
			JniPeerType = new JniType(jniPeerTypeName);
			ManagedPeerType = managedPeerType;
			InstanceFields = new JniInstanceFields();
			InstanceMethods = new JniInstanceMethods();
		}

		public JniType JniPeerType { get; }
		public Type ManagedPeerType { get; }
		public JniInstanceFields InstanceFields { get; }
		public JniInstanceMethods InstanceMethods { get; }

		public sealed class JniInstanceFields
		{
			readonly ConditionalWeakTable<IJavaPeerable, Dictionary<string, object>> values = new ConditionalWeakTable<IJavaPeerable, Dictionary<string, object>>();

			T Get<T>(string encodedMember, IJavaPeerable self)
			{
				lock (values)
					return values.GetOrCreateValue(self).TryGetValue(encodedMember, out var v) ? (T)v : default;
			}

			void Set(string encodedMember, IJavaPeerable self, object value)
			{
				lock (values)
					values.GetOrCreateValue(self)[encodedMember] = value;
			}

			public bool GetBooleanValue(string encodedMember, IJavaPeerable self) => Get<bool>(encodedMember, self);
			public sbyte GetSByteValue(string encodedMember, IJavaPeerable self) => Get<sbyte>(encodedMember, self);
			public short GetInt16Value(string encodedMember, IJavaPeerable self) => Get<short>(encodedMember, self);
			public int GetInt32Value(string encodedMember, IJavaPeerable self) => Get<int>(encodedMember, self);
			public void SetValue(string encodedMember, IJavaPeerable self, bool value) => Set(encodedMember, self, value);
			public void SetValue(string encodedMember, IJavaPeerable self, sbyte value) => Set(encodedMember, self, value);
			public void SetValue(string encodedMember, IJavaPeerable self, short value) => Set(encodedMember, self, value);
			public void SetValue(string encodedMember, IJavaPeerable self, int value) => Set(encodedMember, self, value);
		}

		public sealed class JniInstanceMethods
		{
			public unsafe JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters)
				=> new JniObjectReference(new IntPtr(1));
			public unsafe void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters) { }
		}
	}

	public struct JniArgumentValue
	{
		public JniArgumentValue(int value) { }
	}
}
