/*
 * SelectionSet holds a modified flag and a set of MAC addresses; ExtendedSelectionSet adds four
 * include flags, and only the hidden flag starts false.
 */
using System.Collections.Generic;

namespace Core
{
	public class SelectionSet
	{
		private bool _isModified;
		private HashSet<MacAddress> _selection;
	}

	public class ExtendedSelectionSet : SelectionSet
	{
		private bool _includeHidden;
		private bool _includeActive = true;
		private bool _includeInactive = true;
		private bool _includePending = true;
	}
}
