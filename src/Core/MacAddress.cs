using System;

namespace Core
{
	/// <summary>
	/// The address of a responding module, by which readings and trouble codes are grouped.
	/// </summary>
	public sealed class MacAddress : IEquatable<MacAddress>
	{
		private readonly int value;

		public MacAddress(int value)
		{
			this.value = value;
		}

		public bool Equals(MacAddress other)
		{
			return other != null && value == other.value;
		}

		public override bool Equals(object obj)
		{
			return obj is MacAddress other && Equals(other);
		}

		public override int GetHashCode()
		{
			return value;
		}

		public override string ToString()
		{
			return value.ToString("X");
		}
	}
}
