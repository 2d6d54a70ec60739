/*
 * Names two durations by Description text; the values 0 and 1 are not minute counts.
 */
using System.ComponentModel;

namespace Core {
	public enum TimeInterval {
		[Description("5 minutes")]
		FiveMinutes = 0,
		[Description("20 minutes")]
		TwentyMinutes = 1
	}
}
