/*
 * A page over a WifiManager that listens for BondStateChanged and holds address, label, selection
 * and result state, with separate lock objects for the PID flag and the results.
 */
using System.Collections.Generic;
using Android.OS;

namespace Core
{
	public partial class LogCollector : PageBase
	{
		string address;
		List<LabelEntry> persistentSelections;
		List<FaultEntry> persistentResults;

		readonly object hasPidsLock = new object();
		readonly object resultsLock = new object();

		internal LogCollector(WifiManager manager) : base(manager)
		{
			manager.BondStateChanged += OnBondStateChanged;
		}

		bool hasNewPids;
		Dictionary<MacAddress, string> persistentLabels;
	} // class
}
