/*
 * Declares contracts shared by the metrics, storage and workflow layers. These are a rate enum, a
 * store of ProbeResult records looked up by ProbeSource, and a Provider covering vehicles,
 * sensors, PIDs and modules. Two further enums carry GeneralResourcefulDescription attributes that
 * point at StringsKeys entries. None of these types holds state or behaviour, so implementers
 * decide how calls are ordered and persisted.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using WelmeBex.Resources.General;

namespace App.Metrics {
	/// <summary>
	/// Only Hz1 has an explicit value, so the rest count up from it: Hz2 is 2 and Hz7 is 7. No
	/// member is 0, so default(PollRate) is an unnamed value.
	/// </summary>
	public enum PollRate : int
	{
		Hz1 = 1,
		Hz2,
		Hz3,
		Hz4,
		Hz5,
		Hz6,
		Hz7
	}
}

namespace App.Storage {
	/// <summary>
	/// Extends IDisposable, so whoever obtains a store owns it and disposes it. Add, Save and
	/// SaveAll take ProbeResult values, while lookups are keyed by a Runtime.ProbeSource.
	/// </summary>
	public interface IRecordStore : IDisposable
	{
		string StoreName { get; }

		void Open();

		void Add(App.Metrics.ProbeResult result);

		void Save(App.Metrics.ProbeResult result);

		void SaveAll(IEnumerable<App.Metrics.ProbeResult> results);

		/// <summary>
		/// Looks up results by source within a DateTime window; whether the bounds are inclusive is
		/// left to the implementation.
		/// </summary>
		System.Collections.Generic.List<App.Metrics.ProbeResult> FindInRange(Runtime.ProbeSource source, DateTime from, DateTime to);

		App.Metrics.ProbeResult FindById(Runtime.ProbeSource source);

		bool Remove(App.Metrics.ProbeResult result);

		IEnumerable<App.Metrics.ProbeResult> GetAll();
	}
}

namespace Workflow {
	/// <summary>
	/// OpenDatabase returns a value of this same interface for a given path, and RemoveDatabase
	/// takes a path rather than an instance.
	/// </summary>
	public interface Provider : IDisposable
	{
		string DatabasePath { get; }

		string ConnectionString { get; }

		bool IsOpen { get; }

		IList<Runtime.ProbeSource> ListVehicles();

		bool ContainsVehicle(Runtime.ProbeSource vehicle);

		/// <summary>
		/// Checks by id and name instead of by a ProbeSource instance.
		/// </summary>
		bool ContainsVehicle(int id, string name);

		string[] SplitValues(string text);

		void SaveVehicle(Runtime.ProbeSource vehicle);

		void Open();

		void Remove(Runtime.ProbeSource vehicle);

		void UpdateVehicle(Runtime.ProbeSource vehicle);

		void Remove(Runtime.Stopwatch2 stopwatch);

		void SaveSensor(Runtime.SensorRecord sensor);

		System.Collections.Generic.List<Runtime.SensorRecord> FindSensors(Runtime.ProbeSource vehicle, string filter);

		void SaveSensorRecord(Runtime.SensorRecord sensor);

		Runtime.SensorRecord UpdateSensor(Runtime.SensorRecord sensor);

		System.Collections.Generic.List<Runtime.SensorRecord> ListSensors(Runtime.ProbeSource vehicle);

		Runtime.ProbeSource GetActiveVehicle();

		void SetActiveVehicle(Runtime.ProbeSource vehicle);

		Provider OpenDatabase(string path);

		void RemoveDatabase(string path);

		bool IsSensorUsed(Runtime.SensorRecord sensor);

		IList<Runtime.PidRecord> ListPids(Runtime.ProbeSource vehicle);

		/// <summary>
		/// Insert and Delete are overloaded on PidRecord and ModuleRecord sequences, so the element
		/// type of the argument picks the overload.
		/// </summary>
		void Insert(System.Collections.Generic.IEnumerable<Runtime.PidRecord> pids);

		IList<Runtime.ModuleRecord> ListModules(Runtime.ProbeSource vehicle);

		void Insert(System.Collections.Generic.IEnumerable<Runtime.ModuleRecord> modules);

		void Update(System.Collections.Generic.IEnumerable<Runtime.ModuleRecord> modules);

		void Delete(System.Collections.Generic.IEnumerable<Runtime.ModuleRecord> modules);

		void Delete(System.Collections.Generic.IEnumerable<Runtime.PidRecord> pids);
	}
}

namespace App.Metrics {
	/// <summary>
	/// Values are explicit, 0 through 10, so reordering members keeps numbers already stored or
	/// cast. Each StringsKeys cast selects the display text for its category.
	/// </summary>
	public enum PidCategory : int
	{

		[GeneralResourcefulDescription((StringsKeys)196)]
		Engine = 0,

		[GeneralResourcefulDescription((StringsKeys)198)]
		Fuel = 1,

		[GeneralResourcefulDescription((StringsKeys)194)]
		Emissions = 2,

		[GeneralResourcefulDescription((StringsKeys)200)]
		Transmission = 3,

		[GeneralResourcefulDescription((StringsKeys)182)]
		Brakes = 4,

		[GeneralResourcefulDescription((StringsKeys)191)]
		Electrical = 5,

		[GeneralResourcefulDescription((StringsKeys)193)]
		Steering = 6,

		[GeneralResourcefulDescription((StringsKeys)872)]
		Chassis = 7,

		[GeneralResourcefulDescription((StringsKeys)873)]
		Body = 8,

		[GeneralResourcefulDescription((StringsKeys)875)]
		Safety = 9,

		[GeneralResourcefulDescription((StringsKeys)1296)]
		Diagnostics = 10
	}
}
namespace App.Metrics {
	/// <summary>
	/// Each value is its length in seconds, e.g. (int)Seconds15 is 15. Immediate is 0 and so is
	/// also default(SampleInterval).
	/// </summary>
	public enum SampleInterval : int
	{
		[GeneralResourcefulDescription((StringsKeys)274)]
		Immediate = 0,

		[GeneralResourcefulDescription((StringsKeys)717)]
		Seconds5 = 5,

		[GeneralResourcefulDescription((StringsKeys)1280)]
		Seconds15 = 15,

		[GeneralResourcefulDescription((StringsKeys)1282)]
		Seconds30 = 30,

		[GeneralResourcefulDescription((StringsKeys)1281)]
		Seconds60 = 60
	}
}
