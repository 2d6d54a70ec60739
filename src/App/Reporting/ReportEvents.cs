/*
 * Event arguments and a snapshot type for reports. ScoreSnapshot stores a reference to the
 * dictionary it is given, not a copy, and stamps the local time at construction. Later changes to
 * that dictionary therefore show in the snapshot.
 */
using System;
using System.Collections.Generic;
using App.Metrics;
using App.Sampling;

namespace App.Reporting
{
	public class ReportReadyEventArgs : EventArgs
	{
		readonly ScoreSnapshot snapshot;

		public ReportReadyEventArgs(ScoreSnapshot snapshot)
		{
			this.snapshot = snapshot;
		}
	}

	public class SessionEventArgs : EventArgs
	{
		readonly string name;
		readonly SessionTracker session;

		public SessionEventArgs(string name, SessionTracker session)
		{
			this.name    = name;
			this.session = session;
		}
	}

	public class ScoreSnapshot
	{
		readonly Dictionary<XmlValueBase, float> values;
		readonly DateTime timestamp;

		public ScoreSnapshot(Dictionary<XmlValueBase, float> values)
		{
			this.values = values;
			timestamp   = DateTime.Now;
		}
	}
}
