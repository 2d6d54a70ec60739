using System;
using System.Collections.Generic;

namespace Core
{
	/// <summary>
	/// What a reading request is made for. No member is known yet.
	/// </summary>
	public enum RequestTarget
	{
	}

	/// <summary>
	/// The addresses of the modules that answered, each once.
	/// </summary>
	public class UniqueIdentifiers : HashSet<MacAddress>
	{
		public UniqueIdentifiers(int capacity) : base(capacity)
		{
		}
	}

	/// <summary>
	/// The clock readings are stamped with.
	/// </summary>
	public static class ThrottleTimer
	{
		/// <summary>The time the clock was first used in this process.</summary>
		public static readonly DateTime StartTime = DateTime.Now;

		public static DateTime Now
		{
			get { return DateTime.Now; }
		}
	}
}
