using System;
using System.Collections.Generic;

namespace Core
{
	public partial class ModelEvent
	{
		internal TroubleCodeStatus alau
		{
			get { return status; }
		}
	}

	/// <summary>
	/// The oxygen sensors present, bank 1 and bank 2 with four sensors each. The primary records
	/// are the sensors 1 (before the catalyst), the secondary ones the sensors after it.
	/// </summary>
	public partial class SensorPairResult
	{
		internal FourSensorFlags alax
		{
			get { return firstBankSensors; }
		}

		internal FourSensorFlags alay
		{
			get { return secondBankSensors; }
		}

		public override List<ChannelInfo> GetPrimaryRecords()
		{
			return ChannelInfo.Present(1, 1, alax.albd, alay.albd);
		}

		public override List<ChannelInfo> GetSecondaryRecords()
		{
			List<ChannelInfo> records = ChannelInfo.Present(1, 2, alax.albe, alay.albe);
			records.AddRange(ChannelInfo.Present(1, 3, alax.albf, alay.albf));
			records.AddRange(ChannelInfo.Present(1, 4, alax.albg, alay.albg));
			return records;
		}
	}

	/// <summary>
	/// The oxygen sensors present, banks 1 to 4 with two sensors each.
	/// </summary>
	public partial class QuadSensorResult
	{
		internal TwoSensorFlags alaz
		{
			get { return bank1Sensors; }
		}

		internal TwoSensorFlags alba
		{
			get { return bank2Sensors; }
		}

		internal TwoSensorFlags albb
		{
			get { return bank3Sensors; }
		}

		internal TwoSensorFlags albc
		{
			get { return bank4Sensors; }
		}

		public override List<ChannelInfo> GetPrimaryRecords()
		{
			return ChannelInfo.Present(1, 1, alaz.albh, alba.albh, albb.albh, albc.albh);
		}

		public override List<ChannelInfo> GetSecondaryRecords()
		{
			return ChannelInfo.Present(1, 2, alaz.albi, alba.albi, albb.albi, albc.albi);
		}
	}

	public partial class FourSensorFlags
	{
		internal bool albd
		{
			get { return sensor1; }
		}

		internal bool albe
		{
			get { return sensor2; }
		}

		internal bool albf
		{
			get { return sensor3; }
		}

		internal bool albg
		{
			get { return sensor4; }
		}
	}

	public partial class TwoSensorFlags
	{
		internal bool albh
		{
			get { return sensor1; }
		}

		internal bool albi
		{
			get { return sensor2; }
		}
	}

	public partial class QuadMeasurement
	{
		internal double alcb
		{
			get { return first; }
		}

		internal double alcc
		{
			get { return second; }
		}

		internal double alcd
		{
			get { return third; }
		}

		internal double alce
		{
			get { return fourth; }
		}
	}

	public partial class Measurement
	{
		internal double alcf
		{
			get { return value; }
		}
	}

	public partial class LookupEvent
	{
		internal ReadinessMonitor alcg
		{
			get { return monitor; }
		}
	}

	public partial class TableEvent
	{
		internal TroubleCodeEntry alch
		{
			get { return entry; }
		}
	}

	public partial class CompositeEvent
	{
		internal ModelComponent[] alci
		{
			get { return components; }
		}
	}

	public partial class FlagEvent
	{
		/// <summary>
		/// A byte of flags shows its eight bits, the highest first.
		/// </summary>
		private void SetBitsText(byte value)
		{
			alsk = Convert.ToString(value, 2).PadLeft(8, '0');
		}
	}

	public partial class EventCollection
	{
		private sealed partial class DelegateCache
		{
			/// <summary>
			/// Keeps the readings that exist.
			/// </summary>
			internal bool IsNotNull(TimedReading reading)
			{
				return reading != null;
			}
		}
	}

	/// <summary>
	/// One sensor of one bank.
	/// </summary>
	public class ChannelInfo
	{
		internal ChannelInfo(int bank, int sensor)
		{
			Bank = bank;
			Sensor = sensor;
		}

		public int Bank { get; }

		public int Sensor { get; }

		/// <summary>
		/// The given sensor of each bank whose flag is set, banks counted from firstBank.
		/// </summary>
		internal static List<ChannelInfo> Present(int firstBank, int sensor, params bool[] flags)
		{
			List<ChannelInfo> records = new List<ChannelInfo>();
			for (int index = 0; index < flags.Length; index++)
			{
				if (flags[index])
				{
					records.Add(new ChannelInfo(firstBank + index, sensor));
				}
			}
			return records;
		}
	}
}
