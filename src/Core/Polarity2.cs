/*
 * Names two options with values 0 and 1, each equal to its suffix.
 */
namespace Core {
	internal enum Polarity2 {
		Option0 = 0,
		Option1 = 1
	}
}
