/*
 * Names a minimum bound and a maximum bound, with values 0 and 1, each tagged with a
 * ResourceDescription key from StringKeys.
 */
using ResourceDescription = WelmeBex.Resources.General.GeneralResourcefulDescriptionAttribute;
using StringKeys = WelmeBex.Resources.General.StringsKeys;

namespace Core {
	public enum BoundKind {
		[ResourceDescription(StringKeys.TID_MINIMUM)]
		Minimum = 0,
		[ResourceDescription(StringKeys.TID_MAXIMUM)]
		Maximum = 1
	}
}
