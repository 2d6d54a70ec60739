/*
 * Defines reading types that each pair a component, a timestamp and a numeric value, and turns
 * each reading into display text built from resource format strings. ReadingIterator walks a fixed
 * run of the owner table's slots, one per MoveNext call, so callers can enumerate them with
 * foreach. Each reading subclass stores its own decoded payload (an enum, sensor flags, rounded
 * doubles or a component array) and passes a numeric form of it to its base constructor.
 * EventCollection groups readings and gives each one a back-reference through alsi; when there are
 * several, it also links every one to the first. EventCollectionList is a plain list of such
 * groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;

namespace Core
{
	public partial class ParameterTable
	{
		private sealed partial class ItemEnumerator : System.Collections.Generic.IEnumerable<ParameterDefinition>, System.Collections.IEnumerable, System.Collections.Generic.IEnumerator<ParameterDefinition>, System.IDisposable, System.Collections.IEnumerator
		{
			/// <summary>
			/// Returns the item stored by the most recent MoveNext. It is not checked against the
			/// state, so reading it before the first MoveNext or after the end gives whatever was
			/// last stored.
			/// </summary>
			ParameterDefinition System.Collections.Generic.IEnumerator<ParameterDefinition>.Current
			{
				[System.Diagnostics.DebuggerHiddenAttribute]
				get
				{
					return this.current;
				}
			}

			/// <summary>
			/// Restarting is not possible through Reset; a caller must ask the enumerable for a new
			/// enumerator instead.
			/// </summary>
			[System.Diagnostics.DebuggerHiddenAttribute]
			void System.Collections.IEnumerator.Reset()
			{
				throw new System.NotSupportedException();
			}

			object System.Collections.IEnumerator.Current
			{
				[System.Diagnostics.DebuggerHiddenAttribute]
				get
				{
					return this.current;
				}
			}

			/// <summary>
			/// This instance hands out itself only once, when it is still in the unstarted state -2
			/// and the call comes from the thread that created it. Any other call gets a fresh
			/// instance at state 0 with the same Owner. For example, nested foreach loops over one
			/// object get two separate enumerators, so neither moves the other's position.
			/// </summary>
			[System.Diagnostics.DebuggerHiddenAttribute]
			System.Collections.Generic.IEnumerator<ParameterDefinition> System.Collections.Generic.IEnumerable<ParameterDefinition>.GetEnumerator()
			{
				ParameterTable.ItemEnumerator enumerator;
				if (this.initialState == -2 && this.initialThreadId == Environment.CurrentManagedThreadId)
				{
					this.initialState = 0;
					enumerator = this;
				}
				else
				{
					enumerator = new ParameterTable.ItemEnumerator(0);
					enumerator.Owner = this.Owner;
				}
				return enumerator;
			}

			/// <summary>
			/// Goes through the generic GetEnumerator so the non-generic path follows the same
			/// reuse rule.
			/// </summary>
			[System.Diagnostics.DebuggerHiddenAttribute]
			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return ((System.Collections.Generic.IEnumerable<ParameterDefinition>)this).GetEnumerator();
			}
		}

		/// <summary>
		/// Acts as both the enumerable and its enumerator. It yields the owner's Slot026–Slot041,
		/// then Slot050–Slot065, then Slot074–Slot089, which is 48 definitions in three runs of 16.
		/// Slot numbers between those runs are never visited.
		/// </summary>
		[System.Runtime.CompilerServices.CompilerGenerated]
		private sealed class ReadingIterator : System.Collections.Generic.IEnumerable<ParameterDefinition>, System.Collections.IEnumerable, System.Collections.Generic.IEnumerator<ParameterDefinition>, System.IDisposable, System.Collections.IEnumerator
		{
			/// <summary>
			/// Values 0 to 47 select the next slot to yield. 48 means the last slot has been
			/// yielded. -1 means finished or in the middle of a step. -2 is the value GetEnumerator
			/// looks for before it hands out this instance itself.
			/// </summary>
			private int state;

			private ParameterDefinition current;

			/// <summary>
			/// Records the creating thread so GetEnumerator can tell whether reusing this instance
			/// is allowed.
			/// </summary>
			private int threadId;

			/// <summary>
			/// This must be set before the first MoveNext. Every case reads a slot through it, so a
			/// null owner makes the first MoveNext throw a NullReferenceException.
			/// </summary>
			public ParameterTable owner;


			[System.Diagnostics.DebuggerHiddenAttribute]
			public ReadingIterator(int initialState)
			{
				// The caller chooses the starting state: 0 to begin yielding at once, or -2 to
				// mark the object as an enumerable that has not been handed out yet.
				this.state = initialState;
				this.threadId = Environment.CurrentManagedThreadId;
			}

			/// <summary>
			/// Holds no resources, so abandoning the loop part-way needs no cleanup and leaves the
			/// state unchanged.
			/// </summary>
			[System.Diagnostics.DebuggerHiddenAttribute]
			void System.IDisposable.Dispose()
			{
			}

			/// <summary>
			/// Each step sets the state to -1 before it reads the slot, and moves it to the next
			/// number only after the read succeeds. If a slot read throws, the state stays at -1,
			/// and every later call falls into the default case and returns false. Trace: state 16
			/// reads Slot050, leaves state 17 and returns true.
			/// </summary>
			bool System.Collections.IEnumerator.MoveNext()
			{
				int currentState = this.state;
				ParameterTable table = this.owner;
				switch (currentState)
				{
				default:
					return false;
				case 0:
					this.state = -1;
					this.current = table.Slot026;
					this.state = 1;
					return true;
				case 1:
					this.state = -1;
					this.current = table.Slot027;
					this.state = 2;
					return true;
				case 2:
					this.state = -1;
					this.current = table.Slot028;
					this.state = 3;
					return true;
				case 3:
					this.state = -1;
					this.current = table.Slot029;
					this.state = 4;
					return true;
				case 4:
					this.state = -1;
					this.current = table.Slot030;
					this.state = 5;
					return true;
				case 5:
					this.state = -1;
					this.current = table.Slot031;
					this.state = 6;
					return true;
				case 6:
					this.state = -1;
					this.current = table.Slot032;
					this.state = 7;
					return true;
				case 7:
					this.state = -1;
					this.current = table.Slot033;
					this.state = 8;
					return true;
				case 8:
					this.state = -1;
					this.current = table.Slot034;
					this.state = 9;
					return true;
				case 9:
					this.state = -1;
					this.current = table.Slot035;
					this.state = 10;
					return true;
				case 10:
					this.state = -1;
					this.current = table.Slot036;
					this.state = 11;
					return true;
				case 11:
					this.state = -1;
					this.current = table.Slot037;
					this.state = 12;
					return true;
				case 12:
					this.state = -1;
					this.current = table.Slot038;
					this.state = 13;
					return true;
				case 13:
					this.state = -1;
					this.current = table.Slot039;
					this.state = 14;
					return true;
				case 14:
					this.state = -1;
					this.current = table.Slot040;
					this.state = 15;
					return true;
				case 15:
					this.state = -1;
					this.current = table.Slot041;
					this.state = 16;
					return true;
				// The sequence jumps here from Slot041 to Slot050, which starts the second run of
				// sixteen.
				case 16:
					this.state = -1;
					this.current = table.Slot050;
					this.state = 17;
					return true;
				case 17:
					this.state = -1;
					this.current = table.Slot051;
					this.state = 18;
					return true;
				case 18:
					this.state = -1;
					this.current = table.Slot052;
					this.state = 19;
					return true;
				case 19:
					this.state = -1;
					this.current = table.Slot053;
					this.state = 20;
					return true;
				case 20:
					this.state = -1;
					this.current = table.Slot054;
					this.state = 21;
					return true;
				case 21:
					this.state = -1;
					this.current = table.Slot055;
					this.state = 22;
					return true;
				case 22:
					this.state = -1;
					this.current = table.Slot056;
					this.state = 23;
					return true;
				case 23:
					this.state = -1;
					this.current = table.Slot057;
					this.state = 24;
					return true;
				case 24:
					this.state = -1;
					this.current = table.Slot058;
					this.state = 25;
					return true;
				case 25:
					this.state = -1;
					this.current = table.Slot059;
					this.state = 26;
					return true;
				case 26:
					this.state = -1;
					this.current = table.Slot060;
					this.state = 27;
					return true;
				case 27:
					this.state = -1;
					this.current = table.Slot061;
					this.state = 28;
					return true;
				case 28:
					this.state = -1;
					this.current = table.Slot062;
					this.state = 29;
					return true;
				case 29:
					this.state = -1;
					this.current = table.Slot063;
					this.state = 30;
					return true;
				case 30:
					this.state = -1;
					this.current = table.Slot064;
					this.state = 31;
					return true;
				case 31:
					this.state = -1;
					this.current = table.Slot065;
					this.state = 32;
					return true;
				// The sequence jumps here from Slot065 to Slot074, which starts the last run of
				// sixteen.
				case 32:
					this.state = -1;
					this.current = table.Slot074;
					this.state = 33;
					return true;
				case 33:
					this.state = -1;
					this.current = table.Slot075;
					this.state = 34;
					return true;
				case 34:
					this.state = -1;
					this.current = table.Slot076;
					this.state = 35;
					return true;
				case 35:
					this.state = -1;
					this.current = table.Slot077;
					this.state = 36;
					return true;
				case 36:
					this.state = -1;
					this.current = table.Slot078;
					this.state = 37;
					return true;
				case 37:
					this.state = -1;
					this.current = table.Slot079;
					this.state = 38;
					return true;
				case 38:
					this.state = -1;
					this.current = table.Slot080;
					this.state = 39;
					return true;
				case 39:
					this.state = -1;
					this.current = table.Slot081;
					this.state = 40;
					return true;
				case 40:
					this.state = -1;
					this.current = table.Slot082;
					this.state = 41;
					return true;
				case 41:
					this.state = -1;
					this.current = table.Slot083;
					this.state = 42;
					return true;
				case 42:
					this.state = -1;
					this.current = table.Slot084;
					this.state = 43;
					return true;
				case 43:
					this.state = -1;
					this.current = table.Slot085;
					this.state = 44;
					return true;
				case 44:
					this.state = -1;
					this.current = table.Slot086;
					this.state = 45;
					return true;
				case 45:
					this.state = -1;
					this.current = table.Slot087;
					this.state = 46;
					return true;
				case 46:
					this.state = -1;
					this.current = table.Slot088;
					this.state = 47;
					return true;
				case 47:
					this.state = -1;
					this.current = table.Slot089;
					this.state = 48;
					return true;
				// All 48 slots have been yielded. The state drops to -1, so this call and every
				// later one return false.
				case 48:
					this.state = -1;
					return false;
				}
			}

			/// <summary>
			/// Holds the item the last successful MoveNext stored; it is unchanged once enumeration
			/// ends.
			/// </summary>
			ParameterDefinition System.Collections.Generic.IEnumerator<ParameterDefinition>.Current
			{
				[System.Diagnostics.DebuggerHiddenAttribute]
				get
				{
					return this.current;
				}
			}

			/// <summary>
			/// Reset is unsupported; call GetEnumerator on the enumerable again to start over from
			/// Slot026.
			/// </summary>
			[System.Diagnostics.DebuggerHiddenAttribute]
			void System.Collections.IEnumerator.Reset()
			{
				throw new System.NotSupportedException();
			}

			object System.Collections.IEnumerator.Current
			{
				[System.Diagnostics.DebuggerHiddenAttribute]
				get
				{
					return this.current;
				}
			}

			/// <summary>
			/// A fresh instance starts at 0 and reads from the same owner, so it yields all 48
			/// slots from the beginning however far this one has got.
			/// </summary>
			[System.Diagnostics.DebuggerHiddenAttribute]
			System.Collections.Generic.IEnumerator<ParameterDefinition> System.Collections.Generic.IEnumerable<ParameterDefinition>.GetEnumerator()
			{
				ParameterTable.ReadingIterator iterator;
				if (this.state == -2 && this.threadId == Environment.CurrentManagedThreadId)
				{
					this.state = 0;
					iterator = this;
				}
				else
				{
					iterator = new ParameterTable.ReadingIterator(0);
					iterator.owner = this.owner;
				}
				return iterator;
			}

			[System.Diagnostics.DebuggerHiddenAttribute]
			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return ((System.Collections.Generic.IEnumerable<ParameterDefinition>)this).GetEnumerator();
			}
		}
	}

	public partial class ModelEvent : TimedReading
	{
		/// <summary>
		/// The full status is kept here; the base only receives the number derived from it.
		/// </summary>
		private readonly TroubleCodeStatus status;

		/// <summary>
		/// GetTroubleCodeNumber(status) runs before the base constructor, so the base value is that
		/// derived number rather than the status itself.
		/// </summary>
		public ModelEvent(ModelComponent component, DateTime time, TroubleCodeStatus status) : base(component, time, GetTroubleCodeNumber(status))
		{
			this.status = status;
		}

		/// <summary>
		/// Returns alau.alve as it is, with no formatting applied here.
		/// </summary>
		public override string ToString()
		{
			return alau.alve;
		}
	}

	/// <summary>
	/// Subclasses supply two lists of channel records. The byte value is widened to int before it
	/// reaches FormattedReading.
	/// </summary>
	public abstract class ResultBase : FormattedReading
	{
		public abstract List<ChannelInfo> GetPrimaryRecords();

		public abstract List<ChannelInfo> GetSecondaryRecords();

		public ResultBase(ModelComponent component, DateTime time, byte value) : base(component, time, (int)value)
		{
		}
	}

	public partial class SensorPairResult : ResultBase
	{
		/// <summary>
		/// Flags for the first bank; their ToString text becomes the first half of the display.
		/// </summary>
		private readonly FourSensorFlags firstBankSensors;

		private readonly FourSensorFlags secondBankSensors;

		internal SensorPairResult(ModelComponent component, DateTime time, FourSensorFlags firstBank, FourSensorFlags secondBank, byte value) : base(component, time, value)
		{
			this.firstBankSensors = firstBank;
			this.secondBankSensors = secondBank;
		}

		/// <summary>
		/// Each bank's flag text is formatted with its own template, aimw for the first and aimx
		/// for the second. An empty text is replaced by NoneText, so a bank with no sensors set
		/// still shows a line. Both halves are then combined through aaga.
		/// </summary>
		public override string ToString()
		{
			string firstText = alax.ToString();
			string secondText = alay.ToString();
			if (string.IsNullOrEmpty(firstText))
			{
				// An empty string here means no sensor flag in this bank was set.
				firstText = string.Format(Resources2.StringResources.aimw(), WelmeBex.Resources.General.Strings.BankText, WelmeBex.Resources.General.Strings.NoneText);
			}
			else
			{
				firstText = string.Format(Resources2.StringResources.aimw(), WelmeBex.Resources.General.Strings.BankText, firstText);
			}
			if (string.IsNullOrEmpty(secondText))
			{
				secondText = string.Format(Resources2.StringResources.aimx(), WelmeBex.Resources.General.Strings.BankText, WelmeBex.Resources.General.Strings.NoneText);
			}
			else
			{
				secondText = string.Format(Resources2.StringResources.aimx(), WelmeBex.Resources.General.Strings.BankText, secondText);
			}
			return string.Format(Resources2.StringResources.aaga(), firstText, secondText);
		}
	}

	public partial class QuadSensorResult : ResultBase
	{
		/// <summary>
		/// Four banks, each holding two sensor flags, are shown one per line by ToString.
		/// </summary>
		private readonly TwoSensorFlags bank1Sensors;

		private readonly TwoSensorFlags bank2Sensors;

		private readonly TwoSensorFlags bank3Sensors;

		private readonly TwoSensorFlags bank4Sensors;

		internal QuadSensorResult(ModelComponent component, DateTime time, TwoSensorFlags bank1, TwoSensorFlags bank2, TwoSensorFlags bank3, TwoSensorFlags bank4, byte value) : base(component, time, value)
		{
			this.bank1Sensors = bank1;
			this.bank2Sensors = bank2;
			this.bank3Sensors = bank3;
			this.bank4Sensors = bank4;
		}

		/// <summary>
		/// Each bank's text is formatted with its own template, aimw through aimz in bank order. An
		/// empty text falls back to NoneText, the same way SensorPairResult does.
		/// </summary>
		public override string ToString()
		{
			string text1 = alaz.ToString();
			string text2 = alba.ToString();
			string text3 = albb.ToString();
			string text4 = albc.ToString();
			// AppendLine puts each bank on its own line, so the result always has four lines and
			// ends with a line break.
			StringBuilder builder = new StringBuilder();
			if (string.IsNullOrEmpty(text1))
			{
				builder.AppendLine(string.Format(Resources2.StringResources.aimw(), WelmeBex.Resources.General.Strings.BankText, WelmeBex.Resources.General.Strings.NoneText));
			}
			else
			{
				builder.AppendLine(string.Format(Resources2.StringResources.aimw(), WelmeBex.Resources.General.Strings.BankText, text1));
			}
			if (string.IsNullOrEmpty(text2))
			{
				builder.AppendLine(string.Format(Resources2.StringResources.aimx(), WelmeBex.Resources.General.Strings.BankText, WelmeBex.Resources.General.Strings.NoneText));
			}
			else
			{
				builder.AppendLine(string.Format(Resources2.StringResources.aimx(), WelmeBex.Resources.General.Strings.BankText, text2));
			}
			if (string.IsNullOrEmpty(text3))
			{
				builder.AppendLine(string.Format(Resources2.StringResources.aimy(), WelmeBex.Resources.General.Strings.BankText, WelmeBex.Resources.General.Strings.NoneText));
			}
			else
			{
				builder.AppendLine(string.Format(Resources2.StringResources.aimy(), WelmeBex.Resources.General.Strings.BankText, text3));
			}
			if (string.IsNullOrEmpty(text4))
			{
				builder.AppendLine(string.Format(Resources2.StringResources.aimz(), WelmeBex.Resources.General.Strings.BankText, WelmeBex.Resources.General.Strings.NoneText));
			}
			else
			{
				builder.AppendLine(string.Format(Resources2.StringResources.aimz(), WelmeBex.Resources.General.Strings.BankText, text4));
			}
			return builder.ToString();
		}
	}

	public partial class FourSensorFlags
	{
		private readonly bool sensor1;

		private readonly bool sensor2;

		private readonly bool sensor3;

		private readonly bool sensor4;

		internal FourSensorFlags(bool first, bool second, bool third, bool fourth)
		{
			this.sensor1 = first;
			this.sensor2 = second;
			this.sensor3 = third;
			this.sensor4 = fourth;
		}

		/// <summary>
		/// Adds one formatted fragment for each flag that is true, in flag order, each fragment
		/// filled with SensorText. If no flag is true, the result is the empty string, which the
		/// result classes replace with NoneText.
		/// </summary>
		public override string ToString()
		{
			string text = string.Empty;
			if (albd)
			{
				text += string.Format(Resources2.StringResources.aimr(), WelmeBex.Resources.General.Strings.SensorText);
			}
			if (albe)
			{
				text += string.Format(Resources2.StringResources.aimt(), WelmeBex.Resources.General.Strings.SensorText);
			}
			if (albf)
			{
				text += string.Format(Resources2.StringResources.aimu(), WelmeBex.Resources.General.Strings.SensorText);
			}
			if (albg)
			{
				text += string.Format(Resources2.StringResources.aimv(), WelmeBex.Resources.General.Strings.SensorText);
			}
			// Trailing whitespace is removed first so that a trailing comma becomes the last
			// character and is then removed. For example, text ending in ", " loses both the space
			// and the comma.
			return text.TrimEnd().TrimEnd(new char[]
			{
				','
			});
		}
	}

	public partial class TwoSensorFlags
	{
		private readonly bool sensor1;

		private readonly bool sensor2;

		internal TwoSensorFlags(bool first, bool second)
		{
			this.sensor1 = first;
			this.sensor2 = second;
		}

		/// <summary>
		/// Follows the same pattern as FourSensorFlags for two flags, with aims as the template for
		/// the second flag.
		/// </summary>
		public override string ToString()
		{
			string text = string.Empty;
			if (albh)
			{
				text += string.Format(Resources2.StringResources.aimr(), WelmeBex.Resources.General.Strings.SensorText);
			}
			if (albi)
			{
				text += string.Format(Resources2.StringResources.aims(), WelmeBex.Resources.General.Strings.SensorText);
			}
			return text.TrimEnd().TrimEnd(new char[]
			{
				','
			});
		}
	}

	public class StatusChange : FormattedReading
	{
		/// <summary>
		/// The enum is stored here, and its integer value is what the base receives.
		/// </summary>
		private readonly FuelType fuelType;

		/// <summary>
		/// The enum is cast to int for the base value, so the numeric reading equals the enum's
		/// underlying number.
		/// </summary>
		internal StatusChange(ModelComponent component, FuelType fuelType, DateTime time) : base(component, time, (int)fuelType)
		{
			this.fuelType = fuelType;
		}

		public override string ToString()
		{
			// Returns alsk, the text held by FormattedReading.
			return alsk;
		}
	}

	public class StateChange : FormattedReading
	{
		private readonly FuelSystemStatus fuelSystemStatus;

		/// <summary>
		/// This reading is tied to a ParameterDefinition rather than a ModelComponent.
		/// </summary>
		internal StateChange(ParameterDefinition parameter, FuelSystemStatus fuelSystemStatus, DateTime time) : base(parameter, time, (int)fuelSystemStatus)
		{
			this.fuelSystemStatus = fuelSystemStatus;
		}

		public override string ToString()
		{
			return alsk;
		}
	}

	public class LevelChange : FormattedReading
	{
		private readonly SecondaryAirStatus airStatus;

		/// <summary>
		/// The component is fixed to the preset Slot024, so callers supply only the time and the
		/// status.
		/// </summary>
		internal LevelChange(DateTime time, SecondaryAirStatus airStatus) : base(ModelComponent.ModelPresets.Slot024, time, (int)airStatus)
		{
			this.airStatus = airStatus;
		}

		public override string ToString()
		{
			return alsk;
		}
	}

	public class ModeChange : FormattedReading
	{
		private readonly ObdStandard standard;

		/// <summary>
		/// The component is fixed to the preset Slot042; the standard's integer value becomes the
		/// reading value.
		/// </summary>
		internal ModeChange(DateTime time, ObdStandard standard) : base(ModelComponent.ModelPresets.Slot042, time, (int)standard)
		{
			this.standard = standard;
		}

		public override string ToString()
		{
			return alsk;
		}
	}

	public class PhaseEvent : FormattedReading
	{
		private readonly AuxiliaryInputStatus auxiliaryStatus;

		/// <summary>
		/// The component is fixed to the preset Slot044.
		/// </summary>
		internal PhaseEvent(AuxiliaryInputStatus auxiliaryStatus, DateTime time) : base(ModelComponent.ModelPresets.Slot044, time, (int)auxiliaryStatus)
		{
			this.auxiliaryStatus = auxiliaryStatus;
		}

		public override string ToString()
		{
			return alsk;
		}
	}

	public class StageEvent : FormattedReading
	{
		private readonly HeavyDutyEmissionStandard emissionStandard;

		/// <summary>
		/// The component is fixed to the preset Slot129.
		/// </summary>
		internal StageEvent(HeavyDutyEmissionStandard emissionStandard, DateTime time) : base(ModelComponent.ModelPresets.Slot129, time, (int)emissionStandard)
		{
			this.emissionStandard = emissionStandard;
		}

		public override string ToString()
		{
			return alsk;
		}
	}

	public partial class QuadMeasurement : TimedReading
	{
		private readonly double first;

		private readonly double second;

		private readonly double third;

		private readonly double fourth;

		/// <summary>
		/// The four stored parts go through RoundToThousandth, but the separate value passed to the
		/// base is not rounded. The text and the numeric reading can therefore differ in their last
		/// digits.
		/// </summary>
		internal QuadMeasurement(DateTime time, double firstValue, double secondValue, double thirdValue, double fourthValue, double value) : base(ModelComponent.ModelPresets.Slot109, time, value)
		{
			this.first = RoundToThousandth(firstValue);
			this.second = RoundToThousandth(secondValue);
			this.third = RoundToThousandth(thirdValue);
			this.fourth = RoundToThousandth(fourthValue);
		}

		public override string ToString()
		{
			// The four rounded parts fill the aimq template in constructor order.
			return string.Format(Resources2.StringResources.aimq(), alcb, alcc, alcd, alce);
		}
	}

	public partial class Measurement : TimedReading
	{
		private readonly double value;

		/// <summary>
		/// The base receives the raw value, while the copy kept here for display goes through
		/// RoundToHundredth.
		/// </summary>
		internal Measurement(DateTime time, double value) : base(ModelComponent.ModelPresets.Slot110, time, value)
		{
			this.value = RoundToHundredth(value);
		}

		public override string ToString()
		{
			// Displays the rounded copy through the aimp template, not the base's raw value.
			return string.Format(Resources2.StringResources.aimp(), alcf);
		}
	}

	public partial class LookupEvent : TimedReading
	{
		private readonly ReadinessMonitor monitor;

		/// <summary>
		/// The component is fixed to the preset Slot095, and the monitor is stored for display
		/// only.
		/// </summary>
		internal LookupEvent(ReadinessMonitor monitor, DateTime time, double value) : base(ModelComponent.ModelPresets.Slot095, time, value)
		{
			this.monitor = monitor;
		}

		public override string ToString()
		{
			// The text comes entirely from alcg's own ToString.
			return alcg.ToString();
		}
	}

	public partial class TableEvent : TimedReading
	{
		private readonly TroubleCodeEntry entry;

		/// <summary>
		/// The caller picks the component; the entry is kept for the text.
		/// </summary>
		internal TableEvent(ModelComponent component, DateTime time, TroubleCodeEntry entry, double value) : base(component, time, value)
		{
			this.entry = entry;
		}

		public override string ToString()
		{
			return alch.ToString();
		}
	}

	public partial class CompositeEvent : TimedReading
	{
		private readonly ModelComponent[] components;

		/// <summary>
		/// ToArray copies the list, so adding to or removing from the caller's list later does not
		/// change this event.
		/// </summary>
		internal CompositeEvent(ModelComponent component, DateTime time, List<ModelComponent> components, double value) : base(component, time, value)
		{
			this.components = components.ToArray();
		}

		/// <summary>
		/// A separator from aagn goes only between items. One component gives its text alone, and
		/// an empty array gives an empty string.
		/// </summary>
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			for (int index = 0; index < alci.Length; index++)
			{
				if (index > 0)
				{
					builder.Append(Resources2.StringResources.aagn());
				}
				builder.Append(alci[index].ToString());
			}
			return builder.ToString();
		}
	}

	public partial class FlagEvent : FormattedReading
	{
		/// <summary>
		/// SetBitsText is called after the base constructor has stored the value, so the text is
		/// built from the same byte.
		/// </summary>
		internal FlagEvent(ModelComponent component, DateTime time, byte value) : base(component, time, (int)value)
		{
			SetBitsText(value);
		}
	}

	public class ChoiceEvent : FormattedReading
	{
		/// <summary>
		/// The numeric value is 1 for true and 0 for false, and alsk receives the matching
		/// caller-supplied text.
		/// </summary>
		internal ChoiceEvent(ModelComponent component, DateTime time, bool flag, string trueText, string falseText) : base(component, time, flag ? 1 : 0)
		{
			alsk = ((!flag) ? falseText : trueText);
		}
	}

	public partial class EventCollection : IEnumerable<TimedReading>, System.Collections.IEnumerable
	{
		/// <summary>
		/// The list is created once in a constructor; this class itself never adds to or removes
		/// from it afterwards.
		/// </summary>
		private readonly List<TimedReading> readings;

		/// <summary>
		/// A single reading only gets its back-reference; LinkToFirst is not called when there is
		/// just one reading.
		/// </summary>
		internal EventCollection(TimedReading reading)
		{
			this.readings = new List<TimedReading>(1);
			reading.alsi = this;
			this.readings.Add(reading);
		}

		/// <summary>
		/// Readings are kept only if the cached IsNotNull predicate accepts them. When none are
		/// kept, no reading is touched.
		/// </summary>
		internal EventCollection(params TimedReading[] readings)
		{
			this.readings = new List<TimedReading>(readings.Where(EventCollection.DelegateCache.FilterCache ?? (EventCollection.DelegateCache.FilterCache = new Func<TimedReading, bool>(EventCollection.DelegateCache.Instance.IsNotNull))));
			// With exactly one kept reading, it is handled like the single-reading constructor and
			// gets only the back-reference.
			if (this.readings.Count == 1)
			{
				this.readings[0].alsi = this;
			}
			else if (this.readings.Count > 1)
			{
				// The loop includes the first reading, so it also calls LinkToFirst with itself.
				// For three kept readings, A, B and C are all linked to A.
				TimedReading first = this.readings[0];
				foreach (TimedReading current in this.readings)
				{
					current.alsi = this;
					current.LinkToFirst(first);
				}
			}
		}

		/// <summary>
		/// Returns the list's own enumerator, so the readings come back in the order they were
		/// kept.
		/// </summary>
		public IEnumerator<TimedReading> GetEnumerator()
		{
			return this.readings.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.readings.GetEnumerator();
		}

		[Serializable]
		private sealed partial class DelegateCache
		{
			/// <summary>
			/// Created on the first use of the params constructor and reused by every later call.
			/// </summary>
			public static Func<TimedReading, bool> FilterCache;

			/// <summary>
			/// Cached delegates that work on XmlNode-to-reading mappings, kept beside FilterCache.
			/// </summary>
			public static Func<Resources2.NodeMapping<XmlNode, TimedReading>, bool> XmlNodeFilter;

			public static Func<Resources2.NodeMapping<XmlNode, TimedReading>, TimedReading> XmlNodeSelector;

			/// <summary>
			/// The single instance whose IsNotNull method backs FilterCache.
			/// </summary>
			public static readonly EventCollection.DelegateCache Instance = new EventCollection.DelegateCache();
		}
	}

	/// <summary>
	/// Its three constructors forward directly to the matching List constructors, for an empty
	/// list, a capacity or an initial sequence.
	/// </summary>
	public class EventCollectionList : List<EventCollection>
	{
		public EventCollectionList()
		{
		}

		public EventCollectionList(int capacity) : base(capacity)
		{
		}

		public EventCollectionList(IEnumerable<EventCollection> collections) : base(collections)
		{
		}
	}
}
