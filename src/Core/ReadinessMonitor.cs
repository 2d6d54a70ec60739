using System.Collections.Generic;
using System.Linq;
using Dialogs;

namespace Core
{
	/// <summary>
	/// The readiness monitors of a monitor status (service 01, PIDs 01 and 41): which monitors
	/// the vehicle runs and which of them have not completed. Bytes B, C and D of the status word
	/// hold them; bit 3 of B tells a compression ignition engine, whose byte C and D bits name
	/// other monitors than a spark ignition engine's.
	/// </summary>
	public class ReadinessMonitor
	{
		/// <summary>
		/// The monitors by bit: the continuous ones of byte B, then bits 0 to 7 of bytes C and D.
		/// </summary>
		public enum Test
		{
			[CodeKey(DiagnosticCode.MonitorStatus_Misfire)]
			Misfire,
			[CodeKey(DiagnosticCode.MonitorStatus_FuelSystem)]
			FuelSystem,
			[CodeKey(DiagnosticCode.MonitorStatus_ComprehensiveComponent)]
			ComprehensiveComponent,
			[CodeKey(DiagnosticCode.MonitorStatus_Catalyst)]
			Catalyst,
			[CodeKey(DiagnosticCode.MonitorStatus_HeatedCatalyst)]
			HeatedCatalyst,
			[CodeKey(DiagnosticCode.MonitorStatus_EvapSystem)]
			EvapSystem,
			[CodeKey(DiagnosticCode.MonitorStatus_SecondaryAirSystem)]
			SecondaryAirSystem,
			[CodeKey(DiagnosticCode.MonitorStatus_GasolineParticulateFilter)]
			GasolineParticulateFilter,
			[CodeKey(DiagnosticCode.MonitorStatus_OxygenSensor)]
			OxygenSensor,
			[CodeKey(DiagnosticCode.MonitorStatus_OxygenSensorHeater)]
			OxygenSensorHeater,
			[CodeKey(DiagnosticCode.MonitorStatus_EGRVVTSystem)]
			EGRVVTSystem,
			[CodeKey(DiagnosticCode.MonitorStatus_NMHCCatalyst)]
			NMHCCatalyst,
			[CodeKey(DiagnosticCode.MonitorStatus_NOxAftertreatment)]
			NOxAftertreatment,
			[CodeKey(DiagnosticCode.MonitorStatus_BoostPressure)]
			BoostPressure,
			[CodeKey(DiagnosticCode.MonitorStatus_ExhaustGasSensor)]
			ExhaustGasSensor,
			[CodeKey(DiagnosticCode.MonitorStatus_PMFilter)]
			PMFilter,
			[CodeKey(DiagnosticCode.MonitorStatus_EGRSystem)]
			EGRSystem
		}

		/// <summary>Bits 0 to 7 of bytes C and D; a gap is a reserved bit.</summary>
		private static readonly Test?[] SparkTests = { Test.Catalyst, Test.HeatedCatalyst, Test.EvapSystem, Test.SecondaryAirSystem, Test.GasolineParticulateFilter, Test.OxygenSensor, Test.OxygenSensorHeater, Test.EGRVVTSystem };
		private static readonly Test?[] CompressionTests = { Test.NMHCCatalyst, Test.NOxAftertreatment, null, Test.BoostPressure, null, Test.ExhaustGasSensor, Test.PMFilter, Test.EGRSystem };

		private readonly Dictionary<Test, bool> complete = new Dictionary<Test, bool>();

		internal ReadinessMonitor(uint word)
		{
			byte b = (byte)(word >> 16), c = (byte)(word >> 8), d = (byte)word;
			CompressionIgnition = (b & 0x08) != 0;
			for (int bit = 0; bit < 3; bit++)
			{
				if ((b & (1 << bit)) != 0)
				{
					complete[(Test)bit] = (b & (0x10 << bit)) == 0;
				}
			}
			Test?[] tests = CompressionIgnition ? CompressionTests : SparkTests;
			for (int bit = 0; bit < 8; bit++)
			{
				if (tests[bit] != null && (c & (1 << bit)) != 0)
				{
					complete[tests[bit].Value] = (d & (1 << bit)) == 0;
				}
			}
		}

		/// <summary>True for a compression ignition (diesel) engine.</summary>
		public bool CompressionIgnition { get; }

		/// <summary>The monitors the vehicle runs, each with whether it has completed.</summary>
		public IReadOnlyDictionary<Test, bool> Complete
		{
			get { return complete; }
		}

		/// <summary>
		/// Ready when every monitor the vehicle runs has completed; otherwise the not-ready text
		/// followed by the monitors that have not.
		/// </summary>
		public override string ToString()
		{
			List<string> incomplete = complete.Where(pair => !pair.Value).Select(pair => EnumDisplay.GetDisplayName(pair.Key)).ToList();
			if (incomplete.Count == 0)
			{
				return WelmeBex.Resources.General.Strings.ReadinessVehicleReady;
			}
			return WelmeBex.Resources.General.Strings.ReadinessVehicleNotReady + ": " + string.Join(", ", incomplete);
		}
	}

	/// <summary>
	/// The monitor status since trouble codes were cleared (service 01, PID 01): the warning lamp,
	/// the number of stored emission codes and the readiness monitors.
	/// </summary>
	public class TroubleCodeEntry
	{
		internal TroubleCodeEntry(uint word)
		{
			MilOn = (word & 0x80000000u) != 0;
			CodeCount = (int)(word >> 24) & 0x7F;
			Monitors = new ReadinessMonitor(word);
		}

		/// <summary>True when the malfunction indicator lamp is commanded on.</summary>
		public bool MilOn { get; }

		/// <summary>The number of emission-related trouble codes stored.</summary>
		public int CodeCount { get; }

		public ReadinessMonitor Monitors { get; }

		public override string ToString()
		{
			string lamp = MilOn ? WelmeBex.Resources.General.Strings.MILOnText : WelmeBex.Resources.General.Strings.MILOffText;
			return lamp + ", " + WelmeBex.Resources.General.Strings.NumberOfTroubleCodesText + ": " + CodeCount;
		}
	}
}
