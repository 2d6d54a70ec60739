/*
 * Queue with its own lock object, exposed as SyncRoot, and a drop counter. The inherited Queue
 * methods do not take this lock, so callers must lock SyncRoot around each access.
 */
using System.Collections.Generic;

namespace App.Reporting
{
	public class SyncQueue<T> : Queue<T>
	{
		readonly object syncRoot;
		int dropCount;

		public object SyncRoot
		{
			get { return syncRoot; }
		}

		internal int DropCount
		{
			get { return dropCount; }
			set { dropCount = value; }
		}

		public SyncQueue()
		{
			syncRoot = new object();
		}
	}
}
