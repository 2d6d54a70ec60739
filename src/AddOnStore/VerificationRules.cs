using System;

namespace b
{
	/// <summary>
	/// How long a server verification of a purchase holds: a valid one for 30 days after the last
	/// verification; an invalid one is given 3 days from the first, and at most 3 failed
	/// verifications, before it counts as settled.
	/// </summary>
	internal static class VerificationRules
	{
		static readonly TimeSpan ValidPeriod = TimeSpan.FromDays(30);
		static readonly TimeSpan GracePeriod = TimeSpan.FromDays(3);
		const int MaxFailedVerifications = 3;

		internal static bool IsWithinValidPeriod(DateTime firstVerifiedDate, DateTime lastVerifiedDate)
		{
			return DateTime.UtcNow - lastVerifiedDate < ValidPeriod;
		}

		internal static bool IsWithinGracePeriod(DateTime firstVerifiedDate, DateTime lastVerifiedDate, int verifyFailedCounter)
		{
			return verifyFailedCounter < MaxFailedVerifications && DateTime.UtcNow - firstVerifiedDate < GracePeriod;
		}
	}
}
