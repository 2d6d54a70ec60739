/*
 * Names three states with values 0 to 2, each equal to its suffix.
 */
namespace Monitoring {
	public enum OperatingState {
		State0 = 0,
		State1 = 1,
		State2 = 2
	}
}
