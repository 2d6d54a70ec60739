/*
 * Describes a field by a byte index, a 16-bit length, a label, a unit and a format.
 */
namespace Monitoring {
	internal interface IFieldInfo {
		System.Byte Index { get; }
		System.UInt16 Length { get; }
		System.String Label { get; }
		System.String Unit { get; }
		System.String Format { get; }
	}
}
