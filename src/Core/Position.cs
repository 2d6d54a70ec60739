/*
 * Names five slots with values 0 to 4, each equal to its suffix.
 */
namespace Core {
	internal enum Position {
		Slot0 = 0,
		Slot1 = 1,
		Slot2 = 2,
		Slot3 = 3,
		Slot4 = 4
	}
}
