/*
 * Keeps a description string for each MeasureUnit plus one combined text, which ToString returns.
 * The static constructor sets up two shared instances. The primary one describes each unit with
 * its catalog entry's UI converter, and the alternate one with the alternate converter.
 * MeasureUnit.Other takes ValueGroup.KeyPrefix in the first case and ValueGroup.KeySuffix in the
 * second. The public constructor builds a fresh map from UnitCatalog on every call and hands it to
 * the private constructor, which copies it and sets the default text. Further instances start with
 * UI-converter descriptions and the default text.
 */
using System;
using System.Collections.Generic;
using WelmeBex.Resources.General;

namespace Core
{
	/// <summary>
	/// Maintains text descriptions of various modalities.
	/// </summary>
	public partial class UnitSystem
	{
		/// <summary>
		/// The C# literal "([\\s])" is the regex ([\s]): one capture group holding a single
		/// whitespace character. As a static readonly field with an initializer, it is set before
		/// the static constructor body runs.
		/// </summary>
		static readonly string replaceFirstWhitespace = "([\\s])";

		/// <summary>
		/// Shared instance whose descriptions come from each unit's UIUnitsConverter; the static
		/// constructor assigns it first.
		/// </summary>
		static readonly UnitSystem _primary;

		/// <summary>
		/// Shared instance whose descriptions come from each unit's AlternateUnitsConverter, except
		/// Other; it is assigned only after the primary instance is complete.
		/// </summary>
		static readonly UnitSystem _alternate;

		/// <summary>
		/// Left at its default, false, by the public, private and static constructors.
		/// </summary>
		private bool _usesPlaceholderDescription;

		/// <summary>
		/// Maps each MeasureUnit to its description. The private constructor gives every instance
		/// its own dictionary, and the static constructor replaces the alternate instance's map as
		/// a whole instead of editing entries in it.
		/// </summary>
		Dictionary<MeasureUnit, string> _descriptions;

		/// <summary>
		/// The text ToString returns. The private constructor sets the default modality text, and
		/// the static constructor then replaces it with the primary or alternate text for the two
		/// shared instances.
		/// </summary>
		private string _combinedDescriptionText;

		/// <summary>
		/// Runs once, before UnitSystem is first used, so both shared instances are complete before
		/// any caller can reach them. Order matters here: the public constructor first fills each
		/// map with UI-converter descriptions, and the alternate instance then has its map rebuilt
		/// from those same keys.
		/// </summary>
		static UnitSystem()
		{
			// Built with the public constructor, so its map already holds the UI-converter
			// descriptions and is not changed afterwards.
			_primary = new UnitSystem();
			// Overwrites the default text set by the private constructor; Refresh is called only
			// after this.
			Primary._combinedDescriptionText = Resources2.StringResources.PrimaryModalityText();
			// Called once the map and the text hold their final values for this instance.
			Primary.Refresh();
			// Starts with the same map as the primary instance because every UnitCatalog.ForUnit
			// lookup in the public constructor runs again; the map is then rebuilt below.
			_alternate = new UnitSystem();
			// Presized to the old map's count, so adding one entry per key never makes the
			// dictionary grow.
			var alternateDescriptions = new Dictionary<MeasureUnit, string>( Alternate._descriptions.Count );
			// Walks the keys produced by the public constructor, so the alternate map ends up
			// covering the same set of units.
			foreach (var pair in Alternate._descriptions)
			{
				// Other has no catalog lookup and takes ValueGroup.KeySuffix where the public
				// constructor gave it ValueGroup.KeyPrefix. Every other unit, for example
				// MeasureUnit.Speed, gets
				// UnitCatalog.ForUnit(MeasureUnit.Speed).AlternateUnitsConverter.ModalityDescription
				// in place of its UIUnitsConverter description.
				if ( pair.Key == MeasureUnit.Other )
					alternateDescriptions.Add( pair.Key, ValueGroup.KeySuffix );
				else
					alternateDescriptions.Add( pair.Key, UnitCatalog.ForUnit( pair.Key ).AlternateUnitsConverter.ModalityDescription );
			}
			// The rebuilt map replaces the constructor's map whole.
			Alternate._descriptions = alternateDescriptions;
			// Replaces the default text, as for the primary instance.
			Alternate._combinedDescriptionText = Resources2.StringResources.AlternateModalityText();
			// Runs once the alternate map and text are both final.
			Alternate.Refresh();
		}

		/// <summary>
		/// Returns a collection holding the description of every unit.
		/// </summary>
		public UnitSystem() : this(
			new Dictionary<MeasureUnit, String> {
					{ MeasureUnit.Speed, UnitCatalog.ForUnit( MeasureUnit.Speed ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.Distance, UnitCatalog.ForUnit( MeasureUnit.Distance ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.Acceleration, UnitCatalog.ForUnit( MeasureUnit.Acceleration ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.Temperature, UnitCatalog.ForUnit( MeasureUnit.Temperature ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.Percentage, UnitCatalog.ForUnit( MeasureUnit.Percentage ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.RPM, UnitCatalog.ForUnit( MeasureUnit.RPM ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.Volts, UnitCatalog.ForUnit( MeasureUnit.Volts ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.Ratio, UnitCatalog.ForUnit( MeasureUnit.Ratio ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.Microamps, UnitCatalog.ForUnit( MeasureUnit.Microamps ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.Milliamps, UnitCatalog.ForUnit( MeasureUnit.Milliamps ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.Amps, UnitCatalog.ForUnit( MeasureUnit.Amps ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.MilliampsPerSecond, UnitCatalog.ForUnit( MeasureUnit.MilliampsPerSecond ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.Seconds, UnitCatalog.ForUnit( MeasureUnit.Seconds ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.Minutes, UnitCatalog.ForUnit( MeasureUnit.Minutes ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.Quantity, UnitCatalog.ForUnit( MeasureUnit.Quantity ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.Pressure, UnitCatalog.ForUnit( MeasureUnit.Pressure ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.FluidPressure, UnitCatalog.ForUnit( MeasureUnit.FluidPressure ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.VaporPressure, UnitCatalog.ForUnit( MeasureUnit.VaporPressure ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.FluidVolume, UnitCatalog.ForUnit( MeasureUnit.FluidVolume ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.FuelEconomy, UnitCatalog.ForUnit( MeasureUnit.FuelEconomy ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.FuelRate, UnitCatalog.ForUnit( MeasureUnit.FuelRate ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.TimingAngle, UnitCatalog.ForUnit( MeasureUnit.TimingAngle ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.Airflow, UnitCatalog.ForUnit( MeasureUnit.Airflow ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.Boost, UnitCatalog.ForUnit( MeasureUnit.Boost ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.None, UnitCatalog.ForUnit( MeasureUnit.None ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.RotationRate, UnitCatalog.ForUnit( MeasureUnit.RotationRate ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.Angle, UnitCatalog.ForUnit( MeasureUnit.Angle ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.Resistance, UnitCatalog.ForUnit( MeasureUnit.Resistance ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.SmallResistance, UnitCatalog.ForUnit( MeasureUnit.SmallResistance ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.ElectricCharge, UnitCatalog.ForUnit( MeasureUnit.ElectricCharge ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.SmallSpeed, UnitCatalog.ForUnit( MeasureUnit.SmallSpeed ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.Frequency, UnitCatalog.ForUnit( MeasureUnit.Frequency ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.Mass, UnitCatalog.ForUnit( MeasureUnit.Mass ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.SmallMass, UnitCatalog.ForUnit( MeasureUnit.SmallMass ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.ElectricPower, UnitCatalog.ForUnit( MeasureUnit.ElectricPower ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.Torque, UnitCatalog.ForUnit( MeasureUnit.Torque ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.SmallVolume, UnitCatalog.ForUnit( MeasureUnit.SmallVolume ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.SmallDistance, UnitCatalog.ForUnit( MeasureUnit.SmallDistance ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.MicroDistance, UnitCatalog.ForUnit( MeasureUnit.MicroDistance ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.RevsPerDistance, UnitCatalog.ForUnit( MeasureUnit.RevsPerDistance ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.Power, UnitCatalog.ForUnit( MeasureUnit.Power ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.Force, UnitCatalog.ForUnit( MeasureUnit.Force ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.Illuminance, UnitCatalog.ForUnit( MeasureUnit.Illuminance ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.PartsPerMillion, UnitCatalog.ForUnit( MeasureUnit.PartsPerMillion ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.Days, UnitCatalog.ForUnit( MeasureUnit.Days ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.Hours, UnitCatalog.ForUnit( MeasureUnit.Hours ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.Milliseconds, UnitCatalog.ForUnit( MeasureUnit.Milliseconds ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.Microseconds, UnitCatalog.ForUnit( MeasureUnit.Microseconds ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.Millivolts, UnitCatalog.ForUnit( MeasureUnit.Millivolts ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.Altitude, UnitCatalog.ForUnit( MeasureUnit.Altitude ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.MagneticField, UnitCatalog.ForUnit( MeasureUnit.MagneticField ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.MassPerRev, UnitCatalog.ForUnit( MeasureUnit.MassPerRev ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.VolumePerStroke, UnitCatalog.ForUnit( MeasureUnit.VolumePerStroke ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.LargePressure, UnitCatalog.ForUnit( MeasureUnit.LargePressure ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.LargePressureRate, UnitCatalog.ForUnit( MeasureUnit.LargePressureRate ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.FrequencykHz, UnitCatalog.ForUnit( MeasureUnit.FrequencykHz ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.EnergykWh, UnitCatalog.ForUnit( MeasureUnit.EnergykWh ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.EnergykJ, UnitCatalog.ForUnit( MeasureUnit.EnergykJ ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.VolumetricFlowRate, UnitCatalog.ForUnit( MeasureUnit.VolumetricFlowRate ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.SmallFluidVolume, UnitCatalog.ForUnit( MeasureUnit.SmallFluidVolume ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.NormalAirflow, UnitCatalog.ForUnit( MeasureUnit.NormalAirflow ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.Irradiance, UnitCatalog.ForUnit( MeasureUnit.Irradiance ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.AmpSeconds, UnitCatalog.ForUnit( MeasureUnit.AmpSeconds ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.ShortDistance, UnitCatalog.ForUnit( MeasureUnit.ShortDistance ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.Years, UnitCatalog.ForUnit( MeasureUnit.Years ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.Decibels, UnitCatalog.ForUnit( MeasureUnit.Decibels ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.DecibelHertz, UnitCatalog.ForUnit( MeasureUnit.DecibelHertz ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.Pixels, UnitCatalog.ForUnit( MeasureUnit.Pixels ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.RevsPerSecondSquared, UnitCatalog.ForUnit( MeasureUnit.RevsPerSecondSquared ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.SpeedPerRPM, UnitCatalog.ForUnit( MeasureUnit.SpeedPerRPM ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.InverseShortDistance, UnitCatalog.ForUnit( MeasureUnit.InverseShortDistance ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.EnergyEconomyDistancePerkWh, UnitCatalog.ForUnit( MeasureUnit.EnergyEconomyDistancePerkWh ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.MagneticFluxMicroWebers, UnitCatalog.ForUnit( MeasureUnit.MagneticFluxMicroWebers ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.MassPerCp, UnitCatalog.ForUnit( MeasureUnit.MassPerCp ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.MassPerStroke, UnitCatalog.ForUnit( MeasureUnit.MassPerStroke ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.PositiveKineticEnergy, UnitCatalog.ForUnit( MeasureUnit.PositiveKineticEnergy ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.AngularAcceleration, UnitCatalog.ForUnit( MeasureUnit.AngularAcceleration ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.SmallPressureRate, UnitCatalog.ForUnit( MeasureUnit.SmallPressureRate ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.Months, UnitCatalog.ForUnit( MeasureUnit.Months ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.TemperatureRate, UnitCatalog.ForUnit( MeasureUnit.TemperatureRate ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.VoltsPerSecond, UnitCatalog.ForUnit( MeasureUnit.VoltsPerSecond ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.CapacitancepF, UnitCatalog.ForUnit( MeasureUnit.CapacitancepF ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.CapacitanceuF, UnitCatalog.ForUnit( MeasureUnit.CapacitanceuF ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.RPMRate, UnitCatalog.ForUnit( MeasureUnit.RPMRate ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.RPMPerSpeed, UnitCatalog.ForUnit( MeasureUnit.RPMPerSpeed ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.Density, UnitCatalog.ForUnit( MeasureUnit.Density ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.CO2Rate, UnitCatalog.ForUnit( MeasureUnit.CO2Rate ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.Massflow, UnitCatalog.ForUnit( MeasureUnit.Massflow ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.LargeMassflow, UnitCatalog.ForUnit( MeasureUnit.LargeMassflow ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.ShortMassflow, UnitCatalog.ForUnit( MeasureUnit.ShortMassflow ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.MassConcentration, UnitCatalog.ForUnit( MeasureUnit.MassConcentration ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.ResistancekOhms, UnitCatalog.ForUnit( MeasureUnit.ResistancekOhms ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.CumulativeEnergyPerSecond, UnitCatalog.ForUnit( MeasureUnit.CumulativeEnergyPerSecond ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.CumulativeCurrentmAhPerSecond, UnitCatalog.ForUnit( MeasureUnit.CumulativeCurrentmAhPerSecond ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.CumulativeCurrentAhPerSecond, UnitCatalog.ForUnit( MeasureUnit.CumulativeCurrentAhPerSecond ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.ElectricChargeAh, UnitCatalog.ForUnit( MeasureUnit.ElectricChargeAh ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.EnergyWhPerDistance, UnitCatalog.ForUnit( MeasureUnit.EnergyWhPerDistance ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.FrequencyMHz, UnitCatalog.ForUnit( MeasureUnit.FrequencyMHz ).UIUnitsConverter.ModalityDescription },
					{ MeasureUnit.Other, ValueGroup.KeyPrefix }
				}
		)
		{
		}

		/// <summary>
		/// Returns a collection of descriptions.
		/// </summary>
		/// <param name="descriptions">Dictionary of <see cref="MeasureUnit"/>-to-descriptions that is copied.</param>
		private UnitSystem(Dictionary<MeasureUnit, String> descriptions)
		{
			// Every instance starts with the default text; the static constructor later replaces
			// it for the two shared instances.
			_combinedDescriptionText = Resources2.StringResources.DefaultModalityText();
			// A null argument throws NullReferenceException here when Count is read. Presizing
			// avoids growth while copying.
			_descriptions = new Dictionary<MeasureUnit, string>(descriptions.Count);
			// Copies entry by entry into a new dictionary, so each instance owns its map and later
			// changes to the caller's dictionary do not reach it. The source's keys are already
			// unique, so Add cannot fail on a duplicate.
			foreach (var pair in descriptions)
			{
				_descriptions.Add(pair.Key, pair.Value);
			}
		}

		/// <summary>
		/// Gets the modality description as a string.
		/// </summary>
		public override string ToString()
		{
			// Returns the last text assigned to _combinedDescriptionText: the default text from
			// the constructors, or the primary or alternate text set by the static constructor.
			return _combinedDescriptionText;
		}
	}
}
