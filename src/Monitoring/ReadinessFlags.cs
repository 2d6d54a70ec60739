/*
 * Holds two combinable bits: Enabled with Supported gives 3, and 0 has no name.
 */
using System;

namespace Monitoring {
	[Flags]
	public enum ReadinessFlags {
		Enabled = 0b00000001,
		Supported = 0b00000010
	}
}
