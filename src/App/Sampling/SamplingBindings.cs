/*
 * Wires metric, PID and module types to job objects and to per-vehicle storage. MetricWrapper and
 * its subclasses pass a job, or a value built from one, to XmlValueBase and keep their own
 * reference. Their static constructors fill static string fields from EncodedPayloadHolder once
 * per type. DataBinding takes its collaborators in the constructor, hands itself to the trip
 * object and forwards generic Insert, Load and Delete calls to RuntimeProvider.gzi, using the
 * vehicle in gzo. PidCollection and ModuleCollection expose typed enumeration over their backing
 * sequences, and ModuleCollection also builds shared instances from number pairs at type load.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using WelmeBex.Resources.General;
using System.ComponentModel.Design;
using Storage;
using App.Data;
using Runtime;
using Physics;
using App.Storage;
using Workflow;
using App.Calculations;
using Database;
using App.Metrics;
using Resources.Embedded;
using App.Reporting;
using App.Services;
using App.Sampling;

namespace App.Sampling {
	public partial class MetricWrapper : XmlValueBase {
		/// <summary>
		/// The base receives a value produced from job by a static helper, and job itself is kept
		/// in gua for this instance.
		/// </summary>
		public MetricWrapper(__n421dd6c30feb9149b349ae67.JobBase job) : base(__n421dd6c30feb9149b349ae67.__nec5a5dd5b2490113c458b7f1.__n29ec147d65466035d38c8b42(job)) {
			gua = job;
		}
		/// <summary>
		/// Runs once, before the first instance is created or any static member is used, and stores
		/// the text returned by EncodedPayloadHolder in arr.
		/// </summary>
		static MetricWrapper() {
			arr = (string)EncodedPayloadHolder.GetTextAt5672x30();
		}
	}
} namespace App.Sampling {
	public partial class DerivedPid : MetricWrapper {
		/// <summary>
		/// arw is taken from source after the base constructor has run on it.
		/// </summary>
		public DerivedPid(__n421dd6c30feb9149b349ae67.__n6607be335e7745ebcee3a54e source) : base(source) {
			arw = source.__na1bed813717944418d979599();
		}
		/// <summary>
		/// The base argument is built by a chain of static calls ending with value, and value is
		/// then kept in arw, so both constructors leave arw set.
		/// </summary>
		public DerivedPid(__n421dd6c30feb9149b349ae67.__nec60cda5305c3c975fca0266 value) : base(__n421dd6c30feb9149b349ae67.__n9e6357541f0b9f6f59a2ce5b.__n0d0f5f91bffcd3c2fde95702(__n421dd6c30feb9149b349ae67.JobBase.__n8ae8d75c9e08fe598a6c50f1()).__n0d017547e68a995e286677f0(value)) {
			arw = value;
		}
		static DerivedPid() {
			arx = (string)EncodedPayloadHolder.GetTextAt10980x32();
		}
	}
} namespace Runtime {
	public abstract partial class DataBinding : __n421dd6c30feb9149b349ae67.__n4d3728d5b56a1e41d6d05479, __nafd335e41d3bbca938bfd9e1.__ne77b9a9ae9e30b0dbdb6f510 {

		/// <summary>
		/// Assigns all five dependencies and clears gzq before any call. It then attaches bxq to an
		/// event obtained from the trip, passes this instance to the trip and calls bwr. bxr is
		/// subscribed to the static RuntimeProvider.gzk last, so it is attached only if the earlier
		/// steps did not throw.
		/// </summary>
		public DataBinding(__n421dd6c30feb9149b349ae67.__n42628d1218bfd5b6c3630f97 trip, Recorder recorder, FuelRateTracker fuelTracker, __nafd335e41d3bbca938bfd9e1.__n25dfd29c09617dcc9852281c storage, ViewSettings log) {
			bvm = trip;
			bvn = recorder;
			bvo = fuelTracker;
			bvp = storage;
			bvq = log;
			gzq = false;
			bvm.__n6d245736afaea20d5dc092b9().__ndf806bab47fc9862732070c5(new EventHandler<__n421dd6c30feb9149b349ae67.__n9a7dbdbc9fc7f21d24a9935b>(bxq));
			bvm.__nae05883fdab410f4b1f9726e(this);
			bwr();
			RuntimeProvider.gzk += new EventHandler<ChangeArgs>(bxr);
		}

		#region __nafd335e41d3bbca938bfd9e1.__ne77b9a9ae9e30b0dbdb6f510 Members
		
		void __nafd335e41d3bbca938bfd9e1.__ne77b9a9ae9e30b0dbdb6f510.Insert<T>(T item) {
			// gzo is read once into a local so the null check and the call see the same vehicle.
			// With no vehicle the item is not stored and no error is raised.
			ProbeSource vehicle = this.gzo;
			if (vehicle != null) {
				RuntimeProvider.gzi.Insert<T>(item, vehicle);
			}
		}

		void __nafd335e41d3bbca938bfd9e1.__ne77b9a9ae9e30b0dbdb6f510.Insert<T>(IEnumerable<T> items) {
			// Same rule as the single-item overload: the whole sequence is skipped when gzo is
			// null.
			ProbeSource vehicle = this.gzo;
			if (vehicle != null) {
				RuntimeProvider.gzi.Insert<T>(items, vehicle);
			}
		}

		/// <summary>
		/// With a vehicle, returns whatever gzi.Load gives for it. Without one, returns a new empty
		/// list, so this branch yields a list rather than null.
		/// </summary>
		IList<T> __nafd335e41d3bbca938bfd9e1.__ne77b9a9ae9e30b0dbdb6f510.Load<T>() {
			ProbeSource vehicle = this.gzo;
			if (vehicle != null) {
				return RuntimeProvider.gzi.Load<T>(vehicle);
			}
			return new List<T>(0);
		}

		/// <summary>
		/// Resolves the vehicle's Id and routes through the interface cast, because an explicitly
		/// implemented member can only be called through the interface type. Nothing happens when
		/// gzo is null.
		/// </summary>
		void __nafd335e41d3bbca938bfd9e1.__ne77b9a9ae9e30b0dbdb6f510.Delete<T>() {
			ProbeSource vehicle = this.gzo;
			if (vehicle != null) {
				((__nafd335e41d3bbca938bfd9e1.__ne77b9a9ae9e30b0dbdb6f510)this).Delete<T>(vehicle.Id);
			}
		}

		/// <summary>
		/// Unlike the other members, this overload does not consult gzo: the given vehicleId goes
		/// straight to gzi.Delete.
		/// </summary>
		void __nafd335e41d3bbca938bfd9e1.__ne77b9a9ae9e30b0dbdb6f510.Delete<T>(string vehicleId) {
			RuntimeProvider.gzi.Delete<T>(vehicleId);
		}
		#endregion
	}
}
namespace App.Metrics {
	public class PidEntry : __n421dd6c30feb9149b349ae67.JobBase {

		/// <summary>
		/// Forwards id and diagnosticCode to JobBase with a fixed true and the value 3 cast to the
		/// base's enum type; ModuleBase passes 5 at the same position.
		/// </summary>
		internal PidEntry(string id, int diagnosticCode, __n421dd6c30feb9149b349ae67.__n66a653d174bd75c84ddd97ca sensorsGroup, __n421dd6c30feb9149b349ae67.__n44224029cde5cc30babca408 dimension, __n421dd6c30feb9149b349ae67.__n26b42707dbb7eb7402dc76f1 UnitsConverter) : base(id, diagnosticCode, true, (__n421dd6c30feb9149b349ae67.__n4a35ad75f928b2364bae7003)3, sensorsGroup, dimension, UnitsConverter) {
		}
	}

	public partial class PidCollection : IEnumerable {

		/// <summary>
		/// Internal, so only code in this assembly can create a collection.
		/// </summary>
		internal PidCollection() {
		}

		/// <summary>
		/// The class implements only the non-generic IEnumerable, but foreach binds to this public
		/// typed method, so loops receive PidEntry items without casts.
		/// </summary>
		public IEnumerator<PidEntry> GetEnumerator() {
			return this.hha.AsEnumerable<PidEntry>().GetEnumerator();
		}

		/// <summary>
		/// The typed enumerator also implements IEnumerator, so the non-generic path shares the
		/// same iteration.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator() {
			return this.GetEnumerator();
		}

		/// <summary>
		/// Fills cwv once per type load from EncodedPayloadHolder.
		/// </summary>
		static PidCollection() {
			cwv = (string)EncodedPayloadHolder.GetTextAt16470x14();
		}
	}
}
namespace App.Services {
	public partial class ModuleView : MetricWrapper {
		/// <summary>
		/// ModuleBase derives from JobBase, so this reaches the MetricWrapper constructor that
		/// takes a job.
		/// </summary>
		public ModuleView(ModuleBase module) : base(module) {
		}
		static ModuleView() {
			cxw = (string)EncodedPayloadHolder.GetTextAt1336x36();
		}
	}
} namespace App.Services {
	public partial class ModuleBase : __n421dd6c30feb9149b349ae67.JobBase {
		/// <summary>
		/// The job's name is kind.ToString() and its code is (int)kind, e.g. ModuleKind.Gateway
		/// gives "Gateway" and 3. kind and channel are then kept in cxz and cya.
		/// </summary>
		internal ModuleBase(ModuleKind kind, Channel channel, __n421dd6c30feb9149b349ae67.__n66a653d174bd75c84ddd97ca sensorsGroup, __n421dd6c30feb9149b349ae67.__n44224029cde5cc30babca408 dimension, __n421dd6c30feb9149b349ae67.__n26b42707dbb7eb7402dc76f1 unitsConverter)
			: base(kind.ToString(), (int)kind, true, (__n421dd6c30feb9149b349ae67.__n4a35ad75f928b2364bae7003)5, sensorsGroup, dimension, unitsConverter) {
			this.cxz = kind;
			this.cya = channel;
		}
	}

	public partial class ModuleCollection : IEnumerable {
		internal ModuleCollection() {
		}

		/// <summary>
		/// Uses the same typed-enumeration pattern as PidCollection, over hic.
		/// </summary>
		public IEnumerator<ModuleBase> GetEnumerator() {
			return this.hic.AsEnumerable<ModuleBase>().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator() {
			return this.GetEnumerator();
		}

		/// <summary>
		/// Builds five shared instances once, each from a pair of doubles and a cast value. cyd
		/// uses -5 and 5. cye and cyf both use -180 and 180 but differ in the second argument (26
		/// vs 27). cyg uses -90 and 90 with 27, and cyh uses -2000 and 2000 with 51.
		/// </summary>
		static ModuleCollection() {
			cyd = new __n421dd6c30feb9149b349ae67.__n44224029cde5cc30babca408(new __n421dd6c30feb9149b349ae67.__n56fa19135800a265e9c7a7dc(-5d, 5d), (__n421dd6c30feb9149b349ae67.__n66a653d174bd75c84ddd97ca)4);
			cye = new __n421dd6c30feb9149b349ae67.__n44224029cde5cc30babca408(new __n421dd6c30feb9149b349ae67.__n56fa19135800a265e9c7a7dc(-180d, 180d), (__n421dd6c30feb9149b349ae67.__n66a653d174bd75c84ddd97ca)26);
			cyf = new __n421dd6c30feb9149b349ae67.__n44224029cde5cc30babca408(new __n421dd6c30feb9149b349ae67.__n56fa19135800a265e9c7a7dc(-180d, 180d), (__n421dd6c30feb9149b349ae67.__n66a653d174bd75c84ddd97ca)27);
			cyg = new __n421dd6c30feb9149b349ae67.__n44224029cde5cc30babca408(new __n421dd6c30feb9149b349ae67.__n56fa19135800a265e9c7a7dc(-90d, 90d), (__n421dd6c30feb9149b349ae67.__n66a653d174bd75c84ddd97ca)27);
			cyh = new __n421dd6c30feb9149b349ae67.__n44224029cde5cc30babca408(new __n421dd6c30feb9149b349ae67.__n56fa19135800a265e9c7a7dc(-2000d, 2000d), (__n421dd6c30feb9149b349ae67.__n66a653d174bd75c84ddd97ca)51);
			// cyx is set last, after the five instances, from its own EncodedPayloadHolder
			// accessor.
			cyx = (string)EncodedPayloadHolder.DecodeAt2500Len18();
		}
	}
}
