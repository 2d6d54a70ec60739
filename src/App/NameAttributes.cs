using System;

namespace App
{
	/// <summary>
	/// Marks a type with a short name; HardwareKind carries one (Labels/Enums.cs).
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class ShortNameAttribute : Attribute
	{
		internal readonly string Value;

		public ShortNameAttribute(string value)
		{
			Value = value;
		}
	}

	/// <summary>
	/// Marks a type with a second short name; HardwareKind carries one (Labels/Enums.cs).
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class SecondShortNameAttribute : Attribute
	{
		internal readonly string Value;

		public SecondShortNameAttribute(string value)
		{
			Value = value;
		}
	}

	/// <summary>
	/// Another name a type is known by; BluetoothPairingManager carries one.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class AliasAttribute : Attribute
	{
		internal readonly string Value;

		public AliasAttribute(string value)
		{
			Value = value;
		}
	}
}
