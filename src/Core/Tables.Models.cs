using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;

namespace Core
{
	public partial class ProfileDefinition : zb
	{
		/// <summary>
		/// Every position field starts at -1, meaning not found yet, and Count starts at 0.
		/// </summary>
		private class ParseState
		{
			internal bool IsDone;

			internal int Count;

			internal int StartIndex = -1;

			internal int EndIndex = -1;

			internal int OpenIndex = -1;

			internal int CloseIndex = -1;

			internal int KeyIndex = -1;

			internal int ValueIndex = -1;

			internal int LineIndex = -1;

			internal int ColumnIndex = -1;
		}

		[Serializable]
		private sealed partial class ComparerCache
		{
			public static Comparison<ProfileEntry> ProfileComparer;

			internal static readonly ProfileDefinition.ComparerCache Instance = new ProfileDefinition.ComparerCache();
		}

		private string firstText;

		private string secondText;

		private string thirdText;

		private string fourthText;

		private string fifthText;

		private ProfileSet profileSet;

		private double firstValue;

		private double secondValue;

		private bool enabled;

		private Packets.CommandMessage commandMessage;

		private static readonly Dictionary<string, Func<string>> keyHandlers;

		private ProfileDefinition() : base(string.Empty, string.Empty, 0, SignalLevel.Unknown, null)
		{
		}

		public ProfileDefinition(string name, string code, string firstText, string secondText, int index, TextPair unitPair, Interval range, double firstValue, double secondValue, string thirdText, string fourthText, string fifthText, ProfileSet profileSet, string sixthText, ModelDescriptor descriptor, SignalLevel level) : base(name, code, index, level, descriptor)
		{
			// A null profile set is rejected with ArgumentException before any field is assigned.
			if (profileSet == null)
			{
				throw new ArgumentException(Resources2.StringResources.aimg());
			}
			alfm = firstText;
			alcp = secondText;
			alcv = firstValue;
			alcw = secondValue;
			alcq = thirdText;
			alcr = fourthText;
			alcu = profileSet;
			alcs = fifthText;
			alct = sixthText;
			alet = iis(unitPair);
			base.aleu = new PercentScale(range, new UnitConverter(iiu));
		}

		/// <summary>
		/// Both keys come from resource strings. If they ever resolve to the same text, the
		/// collection initializer throws on the duplicate and the type fails to initialize.
		/// </summary>
		static ProfileDefinition()
		{
			ProfileDefinition.keyHandlers = new Dictionary<string, Func<string>>
			{
				{
					Resources2.StringResources.acqx(),
					new Func<string>(ProfileDefinition.ComparerCache.Instance.xht)
				},
				{
					Resources2.StringResources.ahjr(),
					new Func<string>(ProfileDefinition.ComparerCache.Instance.xhu)
				}
			};
		}
	}

	public partial class ProfileSet
	{
		private readonly Stack<ze> itemStack;

		private readonly string name;

		private ModelComponent[] components;

		private bool flag;

		private ProfileSet(string name, Stack<ze> items, ModelComponent[] components, bool flag)
		{
			this.name = name;
			this.itemStack = items;
			this.aldd = components;
			this.alde = flag;
		}
	}

	public partial class ProfileEntry
	{
		private string first;

		private string second;

		private string third;

		private string fourth;

		public ProfileEntry(string first, string second, string third, string fourth)
		{
			this.aldf = first;
			this.aldg = second;
			this.aldh = third;
			this.aldi = fourth;
		}
	}

	public class ExtendedVehicle : ModelComponent
	{
		internal ExtendedVehicle(string name, int index, int secondaryIndex, bool flag, PacketBase packet, SignalLevel level, MeasureUnit unit, PercentScale scale, ModelDescriptor descriptor) : base(name, index, flag, packet, level, unit, scale, descriptor)
		{
		}
	}

	public abstract class ModelBase : ModelComponent
	{
		protected static WifiManager SharedConfig;

		protected static ModelCoefficients SharedTable;

		protected abstract void Initialize();

		public abstract ModelComponent[] GetComponents();

		protected abstract FormattedReading Apply(FormattedReading reading);

		/// <summary>
		/// Holds -1 until an index has been cached.
		/// </summary>
		private int cachedIndex = -1;

		/// <summary>
		/// Every model is created with the flag set to true, no packet and an Unknown signal level.
		/// </summary>
		internal ModelBase(string name, int index, MeasureUnit unit, PercentScale scale, ModelDescriptor descriptor) : base(name, index, true, null, SignalLevel.Unknown, unit, scale, descriptor)
		{
		}
	}

	public class ModelSet
	{
		private GasolineAirFuelModel gasolineAirFuel;

		private DieselAirFuelModel dieselAirFuel;

		private BoostModel boost;

		private AccelerationModel acceleration;

		private AverageAccelerationModel averageAcceleration;

		private EnginePowerModel enginePower;

		private EngineTorqueModel engineTorque;

		private CommandedAfModel commandedAf;

		private ActualAfModel actualAf;

		private FuelRemainingModel fuelRemaining;

		private RangeToEmptyModel rangeToEmpty;

		internal ModelSet()
		{
		}
	}

	public partial class ModelCoefficients
	{
		private double coefficientA;

		private double coefficientB;

		private double coefficientC;

		private FuelProperties fuelProperties;

		public ModelCoefficients(double coefficientA, double coefficientB, double coefficientC, FuelProperties fuelProperties)
		{
			this.alea = coefficientA;
			this.aleb = coefficientB;
			this.alec = coefficientC;
			this.aled = fuelProperties;
		}
	}

	public partial class GasolineAirFuelModel : ModelBase
	{
		private Dictionary<ModelComponent, double> values;

		private readonly object syncRoot;

		/// <summary>
		/// Borrows the unit and scale of Slot017, so this derived value displays on the same terms.
		/// Initialize runs in the body, after ModelBase is fully built.
		/// </summary>
		internal GasolineAirFuelModel(int index) : base(Descriptions.DescriptionResources.arvv, index, ModelComponent.ModelPresets.Slot017.alet.alwr, ModelComponent.ModelPresets.Slot017.aleu, new ModelDescriptor(Resources2.StringResources.aiky()))
		{
			this.Initialize();
		}

		/// <summary>
		/// The universal gas constant, in J/(mol·K).
		/// </summary>
		private static readonly double gasConstant = 8.314;

		/// <summary>
		/// The mean molar mass of dry air, in g/mol.
		/// </summary>
		private static readonly double airMolarMass = 28.97;
	}

	public partial class DieselAirFuelModel : ModelBase
	{
		private Dictionary<ModelComponent, double> values;

		private readonly object syncRoot;

		/// <summary>
		/// Borrows the unit and scale of Slot022, then initializes in the body as the gasoline
		/// model does.
		/// </summary>
		internal DieselAirFuelModel(int index) : base(Descriptions.DescriptionResources.arwl, index, ModelComponent.ModelPresets.Slot022.alet.alwr, ModelComponent.ModelPresets.Slot022.aleu, new ModelDescriptor(Resources2.StringResources.aikx()))
		{
			this.Initialize();
		}

		private static readonly double gasConstant = 8.314;

		private static readonly double airMolarMass = 28.97;
	}

	public partial class BoostModel : ModelBase
	{
		private double lastValue;

		private double? baseline;

		private BoostModel.BoostState boostState;

		private BoostModel.BoostStage boostStage;

		/// <summary>
		/// The display range is symmetric, from -255 to 255, so readings below zero fall inside it.
		/// </summary>
		internal BoostModel(int index) : base(WelmeBex.Resources.General.Strings.BoostText, index, MeasureUnit.Boost, new PercentScale(new Interval(-255.0, 255.0), MeasureUnit.Boost), new ModelDescriptor(Resources2.StringResources.aikw()))
		{
		}

		private static readonly double scale = 100.0;

		private class BoostState
		{
			private bool firstFlag;

			private bool secondFlag;

			private double? firstValue;

			private double? secondValue;
		}

		public enum BoostStage
		{
			Idle,
			Low,
			Medium,
			High,
			Full
		}
	}

	public partial class AccelerationModel : ModelBase
	{
		private Tuple<DateTime, double> lastSample;

		private RollingBuffer buffer;

		internal AccelerationModel(int index) : this(WelmeBex.Resources.General.Strings.AccelerationText, index, new ModelDescriptor(Resources2.StringResources.aiku()))
		{
		}

		/// <summary>
		/// AverageAccelerationModel shares this unit and the -10 to 10 range, and differs only in
		/// name and descriptor.
		/// </summary>
		internal AccelerationModel(string name, int index, ModelDescriptor descriptor) : base(name, index, MeasureUnit.Acceleration, new PercentScale(new Interval(-10.0, 10.0), MeasureUnit.Acceleration), descriptor)
		{
		}
	}

	public class AverageAccelerationModel : AccelerationModel
	{
		internal AverageAccelerationModel(int index) : base(WelmeBex.Resources.General.Strings.AccelerationAverageText, index, new ModelDescriptor(Resources2.StringResources.aikt()))
		{
		}
	}

	public partial class EnginePowerModel : ModelBase
	{
		internal EnginePowerModel(int index) : base(WelmeBex.Resources.General.Strings.EnginePowerText, index, MeasureUnit.Power, new PercentScale(new Interval(0.0, UnitConversions.kvr(1000.0)), MeasureUnit.Power), new ModelDescriptor(Resources2.StringResources.aiks()))
		{
			this.Initialize();
		}
	}

	public partial class EngineTorqueModel : ModelBase
	{
		private Dictionary<ModelComponent, double> values;

		private readonly object syncRoot;

		internal EngineTorqueModel(int index) : base(WelmeBex.Resources.General.Strings.EngineTorqueText, index, MeasureUnit.Torque, new PercentScale(new Interval(0.0, UnitConversions.kvl(1000.0)), MeasureUnit.Torque), new ModelDescriptor(Resources2.StringResources.aikr()))
		{
			this.Initialize();
		}

		private static readonly double scale = 1000.0;
	}

	public partial class CommandedAfModel : RatioModel
	{
		internal CommandedAfModel(int index) : base(WelmeBex.Resources.General.Strings.AFCommandedText, index, new ModelDescriptor(Resources2.StringResources.aikq()))
		{
		}
	}

	public partial class ActualAfModel : RatioModel
	{
		private ModelComponent sourceComponent;

		internal ActualAfModel(int index) : base(WelmeBex.Resources.General.Strings.AFActualText, index, new ModelDescriptor(Resources2.StringResources.aikp()))
		{
		}
	}

	public abstract class RatioModel : ModelBase
	{
		/// <summary>
		/// Initialize runs here, before the constructor bodies of CommandedAfModel and
		/// ActualAfModel, so it can't see anything those bodies set. The display range is 0 to 30.
		/// </summary>
		internal RatioModel(string name, int index, ModelDescriptor descriptor) : base(name, index, MeasureUnit.Ratio, new PercentScale(new Interval(0.0, 30.0), MeasureUnit.Ratio), descriptor)
		{
			this.Initialize();
		}
	}

	public partial class FuelRemainingModel : ModelBase
	{
		internal FuelRemainingModel(int index) : base(WelmeBex.Resources.General.Strings.FuelRemainingText, index, MeasureUnit.FluidVolume, new PercentScale(new Interval(0.0, 100.0), MeasureUnit.FluidVolume), new ModelDescriptor(Resources2.StringResources.aiko()))
		{
		}
	}

	public partial class RangeToEmptyModel : ModelBase
	{
		private double? lastRange;

		internal RangeToEmptyModel(int index) : base(WelmeBex.Resources.General.Strings.DistanceToEmptyText, index, MeasureUnit.Distance, new PercentScale(new Interval(0.0, 1000.0), MeasureUnit.Distance), new ModelDescriptor(Resources2.StringResources.aikn()))
		{
		}
	}

	internal class RollingBuffer
	{
		private readonly int capacity;

		private double sum;

		private readonly double[] values;

		private int position;

		/// <summary>
		/// Capacity fixes the array size for the buffer's whole life. A capacity of 0 gives an
		/// empty buffer, and a negative one throws OverflowException.
		/// </summary>
		public RollingBuffer(int capacity)
		{
			this.capacity = capacity;
			this.values = new double[capacity];
		}
	}

	internal class ModelHelper
	{
		public ModelHelper()
		{
		}
	}

	public partial class FuelProperties
	{
		private double density;

		private FuelBlend fuelBlend;

		public FuelProperties()
		{
			this.alej = FuelProperties.DefaultDensity;
			this.alek = FuelProperties.DefaultFuel;
		}

		public FuelProperties(double density, FuelBlend fuelBlend)
		{
			// A zero or negative density falls back to 0.45. NaN is not <= 0, so it passes through
			// unchanged.
			this.alej = ((density <= 0.0) ? FuelProperties.DefaultDensity : density);
			this.alek = fuelBlend;
		}

		public static readonly double DefaultDensity = 0.45;

		public static readonly FuelBlend DefaultFuel = FuelBlend.Gasoline;

		private static readonly double gasolineWeight = 6.17;

		private static readonly double dieselWeight = 7.079;

		private static readonly double ethanolWeight = 6.59;

		/// <summary>
		/// Static fields are set in declaration order, so the three weights must stay above this
		/// table. If the table is moved above them, it reads each weight as 0. E85 is weighted
		/// 85/15: 0.85 × 6.59 + 0.15 × 6.17 = 5.6015 + 0.9255 = 6.527. Only these four blends have
		/// entries.
		/// </summary>
		private static readonly Dictionary<FuelBlend, double> fuelWeights = new Dictionary<FuelBlend, double>
		{
			{
				FuelBlend.Gasoline,
				FuelProperties.gasolineWeight
			},
			{
				FuelBlend.E100,
				FuelProperties.ethanolWeight
			},
			{
				FuelBlend.E85,
				0.85 * FuelProperties.ethanolWeight + 0.15 * FuelProperties.gasolineWeight
			},
			{
				FuelBlend.Diesel,
				FuelProperties.dieselWeight
			}
		};
	}
}
