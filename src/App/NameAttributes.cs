using System;

namespace App
{
	/// <summary>
	/// Marks a type with a short name; HardwareKind carries one (Labels/Enums.cs).
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class bp : Attribute
	{
		internal readonly string Value;

		public bp(string value)
		{
			Value = value;
		}
	}

	/// <summary>
	/// Marks a type with a second short name; HardwareKind carries one (Labels/Enums.cs).
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class bq : Attribute
	{
		internal readonly string Value;

		public bq(string value)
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
