using System;

namespace App.Metrics
{
	public partial class SessionTracker
	{
		public string ProfileName { get; set; }

		public string ParentProfileName { get; set; }

		public DateTime StartTime { get; set; }

		public string Identifier { get; set; }

		/// <summary>
		/// A new identifier, unique to this session.
		/// </summary>
		static string CreateIdentifier()
		{
			return Guid.NewGuid().ToString();
		}
	}
}
