/*
 * Names a disabled state with value 0 and an enabled state with value 1.
 */
namespace Monitoring {
	public enum ToggleState {
		Disabled = 0,
		Enabled = 1
	}
}
