/*
 * Declares enums and interfaces used across the services, reporting, physics, calculations, data,
 * storage and database namespaces. ModuleKind feeds ModuleBase, which turns each kind into a job
 * name and code, and Channel is stored alongside it. Reporting types describe record kinds, sample
 * rates and control modes, and define handler and PID-provider contracts over XmlValueBase.
 * IPersistenceContext gathers record loading, naming, escaping and transaction calls behind a
 * disposable context.
 */
using System;
using WelmeBex.Resources.General;
using System.Collections.Generic;

namespace App.Services {
	/// <summary>
	/// Changed is a plain EventHandler, so listeners learn only that something changed and must
	/// read Channels again for the new set.
	/// </summary>
	public interface IReportSink
	{
		Channel[] Channels { get; }

		event EventHandler Changed;
	}

	/// <summary>
	/// Internal, with explicit values 0 to 14. Because ModuleBase uses ToString() as the job name,
	/// renaming a member changes that name; e.g. Clock yields "Clock" with code 6.
	/// </summary>
	internal enum ModuleKind : int
	{

		[GeneralResourcefulDescription((StringsKeys)993)]
		Ecu = 0,

		[GeneralResourcefulDescription((StringsKeys)994)]
		Sensor = 1,

		[GeneralResourcefulDescription((StringsKeys)995)]
		Actuator = 2,

		[GeneralResourcefulDescription((StringsKeys)1009)]
		Gateway = 3,

		[GeneralResourcefulDescription((StringsKeys)1010)]
		Relay = 4,

		[GeneralResourcefulDescription((StringsKeys)1011)]
		Bus = 5,

		[GeneralResourcefulDescription((StringsKeys)1008)]
		Clock = 6,

		[GeneralResourcefulDescription((StringsKeys)1007)]
		Memory = 7,

		[GeneralResourcefulDescription((StringsKeys)1012)]
		Display = 8,

		[GeneralResourcefulDescription((StringsKeys)1004)]
		Network = 9,

		[GeneralResourcefulDescription((StringsKeys)1005)]
		Storage = 10,

		[GeneralResourcefulDescription((StringsKeys)1006)]
		Power = 11,

		[GeneralResourcefulDescription((StringsKeys)990)]
		Audio = 12,

		[GeneralResourcefulDescription((StringsKeys)991)]
		Camera = 13,

		[GeneralResourcefulDescription((StringsKeys)992)]
		Radio = 14
	}

	/// <summary>
	/// Implicit values 0 to 3, so Primary is also the default.
	/// </summary>
	public enum Channel
	{
		Primary,
		Secondary,
		Tertiary,
		Fallback
	}
}
namespace App.Reporting {
	using WelmeBex.Resources.General;
	using System.Collections.Generic;
	using System.ComponentModel;
	using Runtime;

	public enum Pattern
	{
		Single,
		Repeated,
		Burst
	}

	public enum RecordKind
	{
		[GeneralResourcefulDescription((StringsKeys)788)]
		Gps,
		[GeneralResourcefulDescription((StringsKeys)789)]
		PidFrame,
		[GeneralResourcefulDescription((StringsKeys)787)]
		SampleTime
	}

	/// <summary>
	/// Each value is the period in milliseconds, e.g. Second5 is 5000 and Ms250 is 250.
	/// </summary>
	public enum SampleRate
	{
		[Description("50 ms")]
		Ms50 = 50,
		[Description("100 ms")]
		Ms100 = 100,
		[Description("200 ms")]
		Ms200 = 200,
		[Description("250 ms")]
		Ms250 = 250,
		[Description("500 ms")]
		Ms500 = 500,
		[Description("1 s")]
		Second1 = 1000,
		[Description("2 s")]
		Second2 = 2000,
		[Description("5 s")]
		Second5 = 5000,
		[Description("10 s")]
		Second10 = 10000,
		[Description("30 s")]
		Second30 = 30000,
		[Description("60 s")]
		Second60 = 60000
	}

	public enum ControlMode
	{
		[GeneralResourcefulDescription((StringsKeys)240)]
		Automatic,
		[GeneralResourcefulDescription((StringsKeys)676)]
		Manual
	}

	/// <summary>
	/// HandleMatch is the only member returning a result, a bool for the given value.
	/// </summary>
	public interface IRecordHandler
	{
		void HandleStart(App.Sampling.XmlValueBase value);

		void HandleUpdate(App.Sampling.XmlValueBase value);

		bool HandleMatch(App.Sampling.XmlValueBase value);

		void HandleReset();
	}

	public interface IPidProvider
	{
		IEnumerable<App.Sampling.XmlValueBase> Pids
		{
			get;
		}
	}

	public interface IPidInfo
	{
		bool IsEnabled { get; }

		RecordKind Kind { get; }

		ControlMode Mode { get; }

		int Priority { get; }

		string Label { get; }

		bool IsReadOnly { get; }

		ProbeSource Vehicle { get; }
	}
}
namespace Physics {
	/// <summary>
	/// Values are explicit, 0 to 3, so stored numbers stay fixed if members are reordered.
	/// </summary>
	public enum PidKind : int
	{
		[GeneralResourcefulDescription((StringsKeys)274)]
		None = 0,
		MassAirFlow = 1,
		IntakeManifoldPressure = 2,
		[GeneralResourcefulDescription((StringsKeys)433)]
		DirectFuelRate = 3
	}
}
namespace App.Calculations {
	using Physics;
	using System;
	using Runtime;

	/// <summary>
	/// Pairs a StatisticsSnapshot source with a DataReceived event carrying ValueEventArgs.
	/// </summary>
	public interface TimeProvider
	{
		StatisticsSnapshot Source { get; }

		event EventHandler<ValueEventArgs> DataReceived;
	}
}
namespace App.Data {
	using System;
	using System.ComponentModel;

	public enum SessionState
	{
		Open,
		Closed
	}

	public enum SessionKind : int
	{
		Default
	}
}
namespace Storage {
	public interface ILocalizer
	{
		string GetLanguageName();

		string GetCultureName();
	}
}
namespace Database {
	/// <summary>
	/// Extends IDisposable, so the holder of a context disposes it. BeginTransaction,
	/// CommitTransaction and RollbackTransaction are declared here, but the interface itself
	/// enforces no call order.
	/// </summary>
	public interface IPersistenceContext : IDisposable
	{
		string ContextName { get; }

		void Initialize();

		System.Collections.Generic.IList<App.Sampling.LoginInfo> LoadNames();

		System.Collections.Generic.IList<App.Sampling.ReportHeader> LoadRecords();

		System.Collections.Generic.IList<RecordInfo> LoadEntries(Runtime.ProbeSource source);

		int CountRows(string table);

		string BuildKey(string first, string second);

		bool Exists(string name);

		/// <summary>
		/// Escape and Unescape form a pair over text; their exact rules belong to the
		/// implementation.
		/// </summary>
		string Escape(string text);

		string Unescape(string text);

		System.Collections.Generic.IList<App.Sampling.ReportHeader> FindRecords(string name);

		System.Collections.Generic.IList<App.Sampling.ReportHeader> FindRecordsByNames(System.Collections.Generic.IEnumerable<string> names);

		void DeleteRecord(string name);

		void RenameRecord(string name);

		void BeginTransaction();

		void CommitTransaction();

		void Open();

		void RollbackTransaction();

		void InsertRecord(App.Sampling.ReportHeader record);

		void UpdateItems(System.Collections.Generic.IList<App.Sampling.ReportHeader> records);

		string ResolveName(string first, string second);

		string Describe(App.Sampling.LoginInfo login);

		string Describe(App.Sampling.ReportHeader record);

		/// <summary>
		/// Returns a System.Version, so schema versions compare with Version's ordering operators.
		/// </summary>
		System.Version GetSchemaVersion();
	}
}
