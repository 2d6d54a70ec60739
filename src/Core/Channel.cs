/*
 * Names seven lanes, values 0 to 6, each equal to its suffix.
 */
namespace Core {
	internal enum Channel {
		Lane0 = 0,
		Lane1 = 1,
		Lane2 = 2,
		Lane3 = 3,
		Lane4 = 4,
		Lane5 = 5,
		Lane6 = 6
	}
}
