/*
 * Holds the state of a background collector: a file name, the collected measurement records, and a
 * worker task with a stop flag that another thread can set. It also keeps a thread-safe queue of
 * pending record batches.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using App.Reporting;
using App.Sampling;
using Reporting;

namespace App.Data
{
	public class DataCollector
	{
		string fileName;
		List<MeasurementRecord> measurements;
		Task workerTask;
		/// <summary>
		/// Volatile so a stop request set on one thread is seen by the worker task without locking.
		/// </summary>
		volatile bool stopRequested;
		bool isRunning;
		public EventHandler<ErrorEventArgs> DataUpdated;
		readonly SyncQueue<List<MeasurementRecord>> pendingBatches = new SyncQueue<List<MeasurementRecord>>();

		static readonly int batchSize = 500;
	}
}
