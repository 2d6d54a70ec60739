/*
 * Names five options with values 0 to 4, each one less than its suffix, so Option1 is 0.
 */
namespace Core {
	public enum CounterOption {
		Option1 = 0,
		Option2 = 1,
		Option3 = 2,
		Option4 = 3,
		Option5 = 4
	}
}
