/*
 * Names seven levels from 1 to 7; 0 is not a member.
 */
namespace Monitoring {
	public enum SeverityLevel {
		Level1 = 1,
		Level2 = 2,
		Level3 = 3,
		Level4 = 4,
		Level5 = 5,
		Level6 = 6,
		Level7 = 7
	}
}
