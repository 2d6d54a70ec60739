/*
 * Names six phases with values 0 to 5, each equal to its suffix.
 */
namespace Monitoring {
	public enum MonitorPhase {
		Phase0 = 0,
		Phase1 = 1,
		Phase2 = 2,
		Phase3 = 3,
		Phase4 = 4,
		Phase5 = 5
	}
}
