/*
 * Names six codes whose names give their hex values in decimal, e.g. 0x21 is 33.
 */
namespace Core {
	internal enum FaultBank {
		Code16 = 0x10,
		Code17 = 0x11,
		Code18 = 0x12,
		Code33 = 0x21,
		Code34 = 0x22,
		Code120 = 0x78
	}
}
