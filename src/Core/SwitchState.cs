/*
 * Names an off state with value 0 and an on state with value 1.
 */
namespace Core {
	public enum SwitchState {
		Off = 0,
		On = 1
	}
}
