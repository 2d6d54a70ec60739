/*
 * Collects tracked values into timestamped snapshots and dispatches reports, using a worker
 * thread, a timer and a synchronized snapshot queue. The constructor creates the locks and queue
 * and tracks three values: the active job calculator's primary and secondary values and the job
 * settings' time value. It then registers with the recorder, applies the configured refresh
 * interval and subscribes to connection status changes. Separate locks guard the values, the state
 * and the session.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using App.Calculations;
using App.Metrics;
using App.Sampling;
using App.Services;
using Core;
using Physics;
using Resources.Embedded;

namespace App.Reporting
{
	public partial class ReportDispatcher : DataSourceBase, IReportSink, IReportListener, IReportHost
	{
		static readonly string defaultName;
		static readonly int maxQueueLength;
		static readonly int minInterval;
		readonly SyncQueue<ScoreSnapshot> snapshots;
		Dictionary<XmlValueBase, float> currentValues;
		readonly List<XmlValueBase> trackedValues;
		readonly object valuesLock;
		readonly string name;
		PendingItem pendingItem;
		Thread workerThread;
		bool isRunning;
		SessionTracker session;
		string outputPath;
		/// <summary>
		/// Volatile, so the worker thread reads the latest count without taking a lock.
		/// </summary>
		volatile int pendingCount;
		System.Timers.Timer timer;
		ReportState state;
		int interval;
		readonly object stateLock;
		readonly object sessionLock;
		bool isPaused;
		protected readonly FuelRateTracker logger;
		protected readonly Recorder provider;
		protected readonly ViewSettings viewSettings;
		readonly ReportConfig config;
		/// <summary>
		/// Volatile, so a stop request set on another thread is seen by the worker loop.
		/// </summary>
		volatile bool stopRequested;
		public static readonly string DefaultOutputName;
		bool hasSelection;
		XmlValueBase selectedValue;
		DisplayOptions displayOptions;
		DisplayOptions defaultDisplayOptions;
		EventHandler stateChanged;
		EventHandler<ReportReadyEventArgs> reportReady;
		EventHandler<SessionEventArgs> sessionStarted;
		EventHandler sessionEnded;
		EventHandler valuesChanged;

		public ReportDispatcher(string name, DeviceConnection connection, Recorder provider, FuelRateTracker logger, ViewSettings viewSettings, ReportConfig config)
		{
			snapshots             = new SyncQueue<ScoreSnapshot>();
			trackedValues         = new List<XmlValueBase>();
			valuesLock            = new object();
			// Starts at 100; SetInterval below replaces it with the configured refresh interval.
			interval              = 100;
			stateLock             = new object();
			sessionLock           = new object();
			defaultDisplayOptions = new DisplayOptions();
			this.connection       = connection;
			this.provider         = provider;
			this.logger           = logger;
			this.viewSettings     = viewSettings;
			this.name             = name;
			this.config           = config;
			// The order of these adds fixes the order of trackedValues: primary value, secondary
			// value, then time value.
			trackedValues.Add(new MetricWrapper(CalculatorHub.GetCalculator(JobBase.GetActive()).PrimaryValue));
			trackedValues.Add(new MetricWrapper(CalculatorHub.GetCalculator(JobBase.GetActive()).SecondaryValue));
			trackedValues.Add(new MetricWrapper(JobBase.GetSettings().TimeValue));
			// Registration, interval setup and the status subscription come last, after every
			// field is assigned, so a callback that arrives during construction finds the fields
			// already set.
			this.provider.Register(this);
			SetInterval(this.config.RefreshInterval);
			this.connection.GetStatus().Subscribe(new EventHandler<ConnectionStateEventArgs>(OnConnectionStateChanged));
		}

		static ReportDispatcher()
		{
			defaultName       = EncodedPayloadHolder.GetDefaultNameText();
			// The queue cap of 100 and the minimum interval of 20 are fixed when the type is first
			// used.
			maxQueueLength    = 100;
			minInterval       = 20;
			DefaultOutputName = EncodedPayloadHolder.GetOutputNameText();
		}

		/// <summary>
		/// Pairs a name with a count; the constructor does not set queuedAt, so it holds the
		/// default DateTime until assigned.
		/// </summary>
		private class PendingItem
		{
			readonly string name;
			readonly int count;
			DateTime queuedAt;

			public PendingItem(string name, int count)
			{
				this.name  = name;
				this.count = count;
			}
		}
	}
}
