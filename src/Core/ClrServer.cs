/*
 * ItemGroups keeps an adapter string and two LabelEntry lists and makes sure neither is empty;
 * LabelEntry holds an address, a PID name and a data string.
 */
using System;
using System.Collections.Generic;

namespace Core
{
	public class ItemGroups
	{
		private readonly string adapter;
		private readonly List<LabelEntry> persistentSelections;
		private readonly List<LabelEntry> volatileSelections;

		static private readonly string nullPIDName = String.Empty;

		public ItemGroups(
			string adapter,
			List<LabelEntry> persistentSelection,
			List<LabelEntry> volatileSelection
		)
		{
			// A null or empty list is replaced by a one-entry list whose entry has a null address,
			// an empty PID name and the not-available text. Each list is checked separately, so
			// one can be replaced while the other is kept.
			if ( persistentSelection == null || persistentSelection.Count == 0 )
				persistentSelection = new List<LabelEntry>( 1 ) { new LabelEntry( null, nullPIDName, WelmeBex.Resources.General.Strings.NotAvailableText ) };
			if ( volatileSelection == null || volatileSelection.Count == 0 )
				volatileSelection = new List<LabelEntry>( 1 ) { new LabelEntry( null, nullPIDName, WelmeBex.Resources.General.Strings.NotAvailableText ) };
			// Non-empty lists are kept by reference, so the caller's later edits show through.
			this.adapter = adapter;
			this.persistentSelections = persistentSelection;
			this.volatileSelections = volatileSelection;
		}
	}

	public class LabelEntry
	{
		public LabelEntry(MacAddress indicator, string pidName, string dataString)
		{
			Indicator = indicator;
			PidName = pidName;
			DataString = dataString;
		}

		private readonly MacAddress Indicator;
		private readonly string PidName;
		private readonly string DataString;
	} // class
}
