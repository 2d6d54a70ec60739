// Callers name this table both Resources.StringResources and Resources2.StringResources.
global using Resources2 = Resources;

namespace Resources
{
	internal partial class StringResources
	{
		/// <summary>
		/// Built on the first read and kept for every later lookup. The base name is this class's
		/// full name, so moving StringResources to another namespace changes which resources it
		/// finds.
		/// </summary>
		internal static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if ( resourceMan == null )
					resourceMan = new System.Resources.ResourceManager( typeof( StringResources ).FullName, typeof( StringResources ).Assembly );
				return resourceMan;
			}
		}

		/// <summary>
		/// Keys here are string literals, not nameof, so renaming a member leaves its key
		/// unchanged. Renaming an entry in the resources instead makes its lookup return null.
		/// </summary>
		internal static string AlternateModalityText()
		{
			// While resourceCulture is null, lookups follow the thread's current UI culture and
			// fall back to the neutral resources.
			return ResourceManager.GetString("AlternateModalityText", resourceCulture);
		}

		/// <summary>
		/// Name and Tooltip texts are properties, while Unit and message texts are methods. Callers
		/// depend on the form each member has, so switching a member from one form to the other
		/// changes every call site.
		/// </summary>
		internal static string AlternatePressureName
		{
			get { return ResourceManager.GetString("AlternatePressureName", resourceCulture); }
		}

		/// <summary>
		/// Each quantity reads two separate keys, one ending in Name and one in Unit. A resource
		/// file that holds only one of them leaves the other lookup null.
		/// </summary>
		internal static string AlternatePressureUnit()
		{
			return ResourceManager.GetString("AlternatePressureUnit", resourceCulture);
		}

		internal static string AltitudeFeetName
		{
			get { return ResourceManager.GetString("AltitudeFeetName", resourceCulture); }
		}

		internal static string AltitudeFeetUnit()
		{
			return ResourceManager.GetString("AltitudeFeetUnit", resourceCulture);
		}

		internal static string AltitudeMetersName
		{
			get { return ResourceManager.GetString("AltitudeMetersName", resourceCulture); }
		}

		internal static string AltitudeMetersUnit()
		{
			return ResourceManager.GetString("AltitudeMetersUnit", resourceCulture);
		}

		internal static string AmpSecondsName
		{
			get { return ResourceManager.GetString("AmpSecondsName", resourceCulture); }
		}

		internal static string AmpSecondsUnit()
		{
			return ResourceManager.GetString("AmpSecondsUnit", resourceCulture);
		}

		internal static string AmpsName
		{
			get { return ResourceManager.GetString("AmpsName", resourceCulture); }
		}

		internal static string AmpsUnit()
		{
			return ResourceManager.GetString("AmpsUnit", resourceCulture);
		}

		internal static string CelsiusName
		{
			get { return ResourceManager.GetString("CelsiusName", resourceCulture); }
		}

		/// <summary>
		/// Keys follow ordinal order: CelsiusPerSecondName falls between CelsiusName and
		/// CelsiusUnit because 'P' sorts between 'N' and 'U'.
		/// </summary>
		internal static string CelsiusPerSecondName
		{
			get { return ResourceManager.GetString("CelsiusPerSecondName", resourceCulture); }
		}

		internal static string CelsiusPerSecondUnit()
		{
			return ResourceManager.GetString("CelsiusPerSecondUnit", resourceCulture);
		}

		internal static string CelsiusUnit()
		{
			return ResourceManager.GetString("CelsiusUnit", resourceCulture);
		}

		/// <summary>
		/// Returned exactly as stored; no formatting happens here.
		/// </summary>
		internal static string CodeKeyFormat()
		{
			return ResourceManager.GetString("CodeKeyFormat", resourceCulture);
		}

		/// <summary>
		/// Ends in Name but is a method, unlike the quantity names.
		/// </summary>
		internal static string CollectionName()
		{
			return ResourceManager.GetString("CollectionName", resourceCulture);
		}

		/// <summary>
		/// No text is stored in this class. Every call asks the manager again, so a change to the
		/// culture takes effect on the next read.
		/// </summary>
		internal static string ConnectionError()
		{
			return ResourceManager.GetString("ConnectionError", resourceCulture);
		}

		internal static string ConnectionStartFailed()
		{
			return ResourceManager.GetString("ConnectionStartFailed", resourceCulture);
		}

		internal static string CountName
		{
			get { return ResourceManager.GetString("CountName", resourceCulture); }
		}

		internal static string CountUnit()
		{
			return ResourceManager.GetString("CountUnit", resourceCulture);
		}

		internal static string CumulativeCurrentAmpHoursPerSecondName
		{
			get { return ResourceManager.GetString("CumulativeCurrentAmpHoursPerSecondName", resourceCulture); }
		}

		internal static string CumulativeCurrentAmpHoursPerSecondUnit()
		{
			return ResourceManager.GetString("CumulativeCurrentAmpHoursPerSecondUnit", resourceCulture);
		}

		internal static string CumulativeCurrentMilliampHoursPerSecondName
		{
			get { return ResourceManager.GetString("CumulativeCurrentMilliampHoursPerSecondName", resourceCulture); }
		}

		internal static string CumulativeCurrentMilliampHoursPerSecondUnit()
		{
			return ResourceManager.GetString("CumulativeCurrentMilliampHoursPerSecondUnit", resourceCulture);
		}

		internal static string CumulativeEnergyPerSecondName
		{
			get { return ResourceManager.GetString("CumulativeEnergyPerSecondName", resourceCulture); }
		}

		internal static string CumulativeEnergyPerSecondUnit()
		{
			return ResourceManager.GetString("CumulativeEnergyPerSecondUnit", resourceCulture);
		}

		internal static string DaysName
		{
			get { return ResourceManager.GetString("DaysName", resourceCulture); }
		}

		internal static string DaysUnit()
		{
			return ResourceManager.GetString("DaysUnit", resourceCulture);
		}

		internal static string DecibelHertzName
		{
			get { return ResourceManager.GetString("DecibelHertzName", resourceCulture); }
		}

		internal static string DecibelHertzUnit()
		{
			return ResourceManager.GetString("DecibelHertzUnit", resourceCulture);
		}

		internal static string DecibelsName
		{
			get { return ResourceManager.GetString("DecibelsName", resourceCulture); }
		}

		internal static string DecibelsUnit()
		{
			return ResourceManager.GetString("DecibelsUnit", resourceCulture);
		}

		internal static string DefaultModalityText()
		{
			return ResourceManager.GetString("DefaultModalityText", resourceCulture);
		}

		internal static string DefaultReadingDescription()
		{
			return ResourceManager.GetString("DefaultReadingDescription", resourceCulture);
		}

		internal static string DegreesName
		{
			get { return ResourceManager.GetString("DegreesName", resourceCulture); }
		}

		internal static string DegreesPerSecondSquaredName
		{
			get { return ResourceManager.GetString("DegreesPerSecondSquaredName", resourceCulture); }
		}

		internal static string DegreesPerSecondSquaredUnit()
		{
			return ResourceManager.GetString("DegreesPerSecondSquaredUnit", resourceCulture);
		}

		internal static string DegreesUnit()
		{
			return ResourceManager.GetString("DegreesUnit", resourceCulture);
		}

		internal static string EmptyName
		{
			get { return ResourceManager.GetString("EmptyName", resourceCulture); }
		}

		internal static string EmptyUnit()
		{
			return ResourceManager.GetString("EmptyUnit", resourceCulture);
		}

		internal static string EnergyPerDistanceName
		{
			get { return ResourceManager.GetString("EnergyPerDistanceName", resourceCulture); }
		}

		internal static string EnergyPerDistanceUnit()
		{
			return ResourceManager.GetString("EnergyPerDistanceUnit", resourceCulture);
		}

		internal static string FahrenheitName
		{
			get { return ResourceManager.GetString("FahrenheitName", resourceCulture); }
		}

		internal static string FahrenheitPerSecondName
		{
			get { return ResourceManager.GetString("FahrenheitPerSecondName", resourceCulture); }
		}

		internal static string FahrenheitPerSecondUnit()
		{
			return ResourceManager.GetString("FahrenheitPerSecondUnit", resourceCulture);
		}

		internal static string FahrenheitUnit()
		{
			return ResourceManager.GetString("FahrenheitUnit", resourceCulture);
		}

		internal static string FluidMillilitersName
		{
			get { return ResourceManager.GetString("FluidMillilitersName", resourceCulture); }
		}

		internal static string FluidMillilitersUnit()
		{
			return ResourceManager.GetString("FluidMillilitersUnit", resourceCulture);
		}

		internal static string FootPoundsName
		{
			get { return ResourceManager.GetString("FootPoundsName", resourceCulture); }
		}

		internal static string FootPoundsUnit()
		{
			return ResourceManager.GetString("FootPoundsUnit", resourceCulture);
		}

		internal static string GaussName
		{
			get { return ResourceManager.GetString("GaussName", resourceCulture); }
		}

		internal static string GaussUnit()
		{
			return ResourceManager.GetString("GaussUnit", resourceCulture);
		}

		internal static string GramsCo2PerKilometerName
		{
			get { return ResourceManager.GetString("GramsCo2PerKilometerName", resourceCulture); }
		}

		internal static string GramsCo2PerKilometerUnit()
		{
			return ResourceManager.GetString("GramsCo2PerKilometerUnit", resourceCulture);
		}

		internal static string GramsCo2PerMileName
		{
			get { return ResourceManager.GetString("GramsCo2PerMileName", resourceCulture); }
		}

		internal static string GramsCo2PerMileUnit()
		{
			return ResourceManager.GetString("GramsCo2PerMileUnit", resourceCulture);
		}

		internal static string GramsName
		{
			get { return ResourceManager.GetString("GramsName", resourceCulture); }
		}

		internal static string GramsPerCpName
		{
			get { return ResourceManager.GetString("GramsPerCpName", resourceCulture); }
		}

		internal static string GramsPerCpUnit()
		{
			return ResourceManager.GetString("GramsPerCpUnit", resourceCulture);
		}

		internal static string GramsPerLiterName
		{
			get { return ResourceManager.GetString("GramsPerLiterName", resourceCulture); }
		}

		internal static string GramsPerLiterUnit()
		{
			return ResourceManager.GetString("GramsPerLiterUnit", resourceCulture);
		}

		internal static string GramsPerRevName
		{
			get { return ResourceManager.GetString("GramsPerRevName", resourceCulture); }
		}

		internal static string GramsPerRevUnit()
		{
			return ResourceManager.GetString("GramsPerRevUnit", resourceCulture);
		}

		internal static string GramsPerSecondName
		{
			get { return ResourceManager.GetString("GramsPerSecondName", resourceCulture); }
		}

		internal static string GramsPerSecondUnit()
		{
			return ResourceManager.GetString("GramsPerSecondUnit", resourceCulture);
		}

		internal static string GramsPerStrokeName
		{
			get { return ResourceManager.GetString("GramsPerStrokeName", resourceCulture); }
		}

		internal static string GramsPerStrokeUnit()
		{
			return ResourceManager.GetString("GramsPerStrokeUnit", resourceCulture);
		}

		internal static string GramsUnit()
		{
			return ResourceManager.GetString("GramsUnit", resourceCulture);
		}

		internal static string HertzName
		{
			get { return ResourceManager.GetString("HertzName", resourceCulture); }
		}

		internal static string HertzUnit()
		{
			return ResourceManager.GetString("HertzUnit", resourceCulture);
		}

		internal static string HoursName
		{
			get { return ResourceManager.GetString("HoursName", resourceCulture); }
		}

		internal static string HoursUnit()
		{
			return ResourceManager.GetString("HoursUnit", resourceCulture);
		}

		internal static string ImperialGallonsName
		{
			get { return ResourceManager.GetString("ImperialGallonsName", resourceCulture); }
		}

		/// <summary>
		/// Only four quantities in this class carry a Tooltip key: ImperialGallons, MpgImperial,
		/// MpgUs and PoundsPerHour.
		/// </summary>
		internal static string ImperialGallonsTooltip
		{
			get { return ResourceManager.GetString("ImperialGallonsTooltip", resourceCulture); }
		}

		internal static string ImperialGallonsUnit()
		{
			return ResourceManager.GetString("ImperialGallonsUnit", resourceCulture);
		}

		internal static string InchesOfMercuryName
		{
			get { return ResourceManager.GetString("InchesOfMercuryName", resourceCulture); }
		}

		internal static string InchesOfMercuryUnit()
		{
			return ResourceManager.GetString("InchesOfMercuryUnit", resourceCulture);
		}

		internal static string KilogramMetersName
		{
			get { return ResourceManager.GetString("KilogramMetersName", resourceCulture); }
		}

		internal static string KilogramMetersUnit()
		{
			return ResourceManager.GetString("KilogramMetersUnit", resourceCulture);
		}

		internal static string KilogramsPerHourName
		{
			get { return ResourceManager.GetString("KilogramsPerHourName", resourceCulture); }
		}

		internal static string KilogramsPerHourUnit()
		{
			return ResourceManager.GetString("KilogramsPerHourUnit", resourceCulture);
		}

		internal static string KilogramsPerLiterName
		{
			get { return ResourceManager.GetString("KilogramsPerLiterName", resourceCulture); }
		}

		internal static string KilogramsPerLiterUnit()
		{
			return ResourceManager.GetString("KilogramsPerLiterUnit", resourceCulture);
		}

		internal static string KilohertzName
		{
			get { return ResourceManager.GetString("KilohertzName", resourceCulture); }
		}

		internal static string KilohertzUnit()
		{
			return ResourceManager.GetString("KilohertzUnit", resourceCulture);
		}

		internal static string KilojoulesName
		{
			get { return ResourceManager.GetString("KilojoulesName", resourceCulture); }
		}

		internal static string KilojoulesUnit()
		{
			return ResourceManager.GetString("KilojoulesUnit", resourceCulture);
		}

		internal static string KilometersName
		{
			get { return ResourceManager.GetString("KilometersName", resourceCulture); }
		}

		internal static string KilometersPerHourName
		{
			get { return ResourceManager.GetString("KilometersPerHourName", resourceCulture); }
		}

		internal static string KilometersPerHourPerSecondName
		{
			get { return ResourceManager.GetString("KilometersPerHourPerSecondName", resourceCulture); }
		}

		internal static string KilometersPerHourPerSecondUnit()
		{
			return ResourceManager.GetString("KilometersPerHourPerSecondUnit", resourceCulture);
		}

		internal static string KilometersPerHourUnit()
		{
			return ResourceManager.GetString("KilometersPerHourUnit", resourceCulture);
		}

		internal static string KilometersPerLiterName
		{
			get { return ResourceManager.GetString("KilometersPerLiterName", resourceCulture); }
		}

		internal static string KilometersPerLiterUnit()
		{
			return ResourceManager.GetString("KilometersPerLiterUnit", resourceCulture);
		}

		internal static string KilometersUnit()
		{
			return ResourceManager.GetString("KilometersUnit", resourceCulture);
		}

		internal static string KiloohmsName
		{
			get { return ResourceManager.GetString("KiloohmsName", resourceCulture); }
		}

		internal static string KiloohmsUnit()
		{
			return ResourceManager.GetString("KiloohmsUnit", resourceCulture);
		}

		internal static string KilopascalsName
		{
			get { return ResourceManager.GetString("KilopascalsName", resourceCulture); }
		}

		internal static string KilopascalsUnit()
		{
			return ResourceManager.GetString("KilopascalsUnit", resourceCulture);
		}

		internal static string KilowattHoursName
		{
			get { return ResourceManager.GetString("KilowattHoursName", resourceCulture); }
		}

		internal static string KilowattHoursUnit()
		{
			return ResourceManager.GetString("KilowattHoursUnit", resourceCulture);
		}

		internal static string KilowattsName
		{
			get { return ResourceManager.GetString("KilowattsName", resourceCulture); }
		}

		internal static string KilowattsUnit()
		{
			return ResourceManager.GetString("KilowattsUnit", resourceCulture);
		}

		internal static string LargeMassflowName
		{
			get { return ResourceManager.GetString("LargeMassflowName", resourceCulture); }
		}

		internal static string LargeMassflowUnit()
		{
			return ResourceManager.GetString("LargeMassflowUnit", resourceCulture);
		}

		internal static string LargePressureName
		{
			get { return ResourceManager.GetString("LargePressureName", resourceCulture); }
		}

		internal static string LargePressureRateName
		{
			get { return ResourceManager.GetString("LargePressureRateName", resourceCulture); }
		}

		internal static string LargePressureRateUnit()
		{
			return ResourceManager.GetString("LargePressureRateUnit", resourceCulture);
		}

		internal static string LargePressureUnit()
		{
			return ResourceManager.GetString("LargePressureUnit", resourceCulture);
		}

		internal static string LitersName
		{
			get { return ResourceManager.GetString("LitersName", resourceCulture); }
		}

		internal static string LitersPer100KilometersName
		{
			get { return ResourceManager.GetString("LitersPer100KilometersName", resourceCulture); }
		}

		internal static string LitersPer100KilometersUnit()
		{
			return ResourceManager.GetString("LitersPer100KilometersUnit", resourceCulture);
		}

		internal static string LitersPerHourName
		{
			get { return ResourceManager.GetString("LitersPerHourName", resourceCulture); }
		}

		internal static string LitersPerHourUnit()
		{
			return ResourceManager.GetString("LitersPerHourUnit", resourceCulture);
		}

		internal static string LitersPerSecondName
		{
			get { return ResourceManager.GetString("LitersPerSecondName", resourceCulture); }
		}

		internal static string LitersPerSecondUnit()
		{
			return ResourceManager.GetString("LitersPerSecondUnit", resourceCulture);
		}

		internal static string LitersUnit()
		{
			return ResourceManager.GetString("LitersUnit", resourceCulture);
		}

		internal static string LuxName
		{
			get { return ResourceManager.GetString("LuxName", resourceCulture); }
		}

		internal static string LuxUnit()
		{
			return ResourceManager.GetString("LuxUnit", resourceCulture);
		}

		internal static string MegahertzName
		{
			get { return ResourceManager.GetString("MegahertzName", resourceCulture); }
		}

		internal static string MegahertzUnit()
		{
			return ResourceManager.GetString("MegahertzUnit", resourceCulture);
		}

		internal static string MetersName
		{
			get { return ResourceManager.GetString("MetersName", resourceCulture); }
		}

		internal static string MetersPerKilowattHourName
		{
			get { return ResourceManager.GetString("MetersPerKilowattHourName", resourceCulture); }
		}

		internal static string MetersPerKilowattHourUnit()
		{
			return ResourceManager.GetString("MetersPerKilowattHourUnit", resourceCulture);
		}

		internal static string MetersPerSecondPerRpmName
		{
			get { return ResourceManager.GetString("MetersPerSecondPerRpmName", resourceCulture); }
		}

		internal static string MetersPerSecondPerRpmUnit()
		{
			return ResourceManager.GetString("MetersPerSecondPerRpmUnit", resourceCulture);
		}

		internal static string MetersUnit()
		{
			return ResourceManager.GetString("MetersUnit", resourceCulture);
		}

		internal static string MetricHorsepowerName
		{
			get { return ResourceManager.GetString("MetricHorsepowerName", resourceCulture); }
		}

		internal static string MetricHorsepowerUnit()
		{
			return ResourceManager.GetString("MetricHorsepowerUnit", resourceCulture);
		}

		/// <summary>
		/// Ordinal order puts MicroWebersName before MicroampsName, since capital W sorts before
		/// lower-case a.
		/// </summary>
		internal static string MicroWebersName
		{
			get { return ResourceManager.GetString("MicroWebersName", resourceCulture); }
		}

		internal static string MicroWebersUnit()
		{
			return ResourceManager.GetString("MicroWebersUnit", resourceCulture);
		}

		internal static string MicroampsName
		{
			get { return ResourceManager.GetString("MicroampsName", resourceCulture); }
		}

		internal static string MicroampsUnit()
		{
			return ResourceManager.GetString("MicroampsUnit", resourceCulture);
		}

		internal static string MicrofaradsName
		{
			get { return ResourceManager.GetString("MicrofaradsName", resourceCulture); }
		}

		internal static string MicrofaradsUnit()
		{
			return ResourceManager.GetString("MicrofaradsUnit", resourceCulture);
		}

		internal static string MicrometersName
		{
			get { return ResourceManager.GetString("MicrometersName", resourceCulture); }
		}

		internal static string MicrometersUnit()
		{
			return ResourceManager.GetString("MicrometersUnit", resourceCulture);
		}

		internal static string MicrosecondsName
		{
			get { return ResourceManager.GetString("MicrosecondsName", resourceCulture); }
		}

		internal static string MicrosecondsUnit()
		{
			return ResourceManager.GetString("MicrosecondsUnit", resourceCulture);
		}

		internal static string MilesName
		{
			get { return ResourceManager.GetString("MilesName", resourceCulture); }
		}

		internal static string MilesPerHourName
		{
			get { return ResourceManager.GetString("MilesPerHourName", resourceCulture); }
		}

		internal static string MilesPerHourPerRpmName
		{
			get { return ResourceManager.GetString("MilesPerHourPerRpmName", resourceCulture); }
		}

		internal static string MilesPerHourPerRpmUnit()
		{
			return ResourceManager.GetString("MilesPerHourPerRpmUnit", resourceCulture);
		}

		internal static string MilesPerHourPerSecondName
		{
			get { return ResourceManager.GetString("MilesPerHourPerSecondName", resourceCulture); }
		}

		internal static string MilesPerHourPerSecondUnit()
		{
			return ResourceManager.GetString("MilesPerHourPerSecondUnit", resourceCulture);
		}

		internal static string MilesPerHourUnit()
		{
			return ResourceManager.GetString("MilesPerHourUnit", resourceCulture);
		}

		internal static string MilesPerKilowattHourName
		{
			get { return ResourceManager.GetString("MilesPerKilowattHourName", resourceCulture); }
		}

		internal static string MilesPerKilowattHourUnit()
		{
			return ResourceManager.GetString("MilesPerKilowattHourUnit", resourceCulture);
		}

		internal static string MilesUnit()
		{
			return ResourceManager.GetString("MilesUnit", resourceCulture);
		}

		/// <summary>
		/// MilliG comes before Milliamp for the same reason: capital G sorts before lower-case a.
		/// </summary>
		internal static string MilliGName
		{
			get { return ResourceManager.GetString("MilliGName", resourceCulture); }
		}

		internal static string MilliGUnit()
		{
			return ResourceManager.GetString("MilliGUnit", resourceCulture);
		}

		internal static string MilliampHoursName
		{
			get { return ResourceManager.GetString("MilliampHoursName", resourceCulture); }
		}

		internal static string MilliampHoursUnit()
		{
			return ResourceManager.GetString("MilliampHoursUnit", resourceCulture);
		}

		internal static string MilliampsName
		{
			get { return ResourceManager.GetString("MilliampsName", resourceCulture); }
		}

		internal static string MilliampsPerSecondName
		{
			get { return ResourceManager.GetString("MilliampsPerSecondName", resourceCulture); }
		}

		internal static string MilliampsPerSecondUnit()
		{
			return ResourceManager.GetString("MilliampsPerSecondUnit", resourceCulture);
		}

		internal static string MilliampsUnit()
		{
			return ResourceManager.GetString("MilliampsUnit", resourceCulture);
		}

		internal static string MillicoulombsName
		{
			get { return ResourceManager.GetString("MillicoulombsName", resourceCulture); }
		}

		internal static string MillicoulombsUnit()
		{
			return ResourceManager.GetString("MillicoulombsUnit", resourceCulture);
		}

		internal static string MilligramsName
		{
			get { return ResourceManager.GetString("MilligramsName", resourceCulture); }
		}

		internal static string MilligramsPerSecondName
		{
			get { return ResourceManager.GetString("MilligramsPerSecondName", resourceCulture); }
		}

		internal static string MilligramsPerSecondUnit()
		{
			return ResourceManager.GetString("MilligramsPerSecondUnit", resourceCulture);
		}

		internal static string MilligramsUnit()
		{
			return ResourceManager.GetString("MilligramsUnit", resourceCulture);
		}

		internal static string MillilitersName
		{
			get { return ResourceManager.GetString("MillilitersName", resourceCulture); }
		}

		internal static string MillilitersPerStrokeName
		{
			get { return ResourceManager.GetString("MillilitersPerStrokeName", resourceCulture); }
		}

		internal static string MillilitersPerStrokeUnit()
		{
			return ResourceManager.GetString("MillilitersPerStrokeUnit", resourceCulture);
		}

		internal static string MillilitersUnit()
		{
			return ResourceManager.GetString("MillilitersUnit", resourceCulture);
		}

		internal static string MillimetersName
		{
			get { return ResourceManager.GetString("MillimetersName", resourceCulture); }
		}

		internal static string MillimetersPerSecondName
		{
			get { return ResourceManager.GetString("MillimetersPerSecondName", resourceCulture); }
		}

		internal static string MillimetersPerSecondUnit()
		{
			return ResourceManager.GetString("MillimetersPerSecondUnit", resourceCulture);
		}

		internal static string MillimetersUnit()
		{
			return ResourceManager.GetString("MillimetersUnit", resourceCulture);
		}

		internal static string MilliohmsName
		{
			get { return ResourceManager.GetString("MilliohmsName", resourceCulture); }
		}

		internal static string MilliohmsUnit()
		{
			return ResourceManager.GetString("MilliohmsUnit", resourceCulture);
		}

		internal static string MillisecondsName
		{
			get { return ResourceManager.GetString("MillisecondsName", resourceCulture); }
		}

		internal static string MillisecondsUnit()
		{
			return ResourceManager.GetString("MillisecondsUnit", resourceCulture);
		}

		internal static string MillivoltsName
		{
			get { return ResourceManager.GetString("MillivoltsName", resourceCulture); }
		}

		internal static string MillivoltsUnit()
		{
			return ResourceManager.GetString("MillivoltsUnit", resourceCulture);
		}

		internal static string MinutesName
		{
			get { return ResourceManager.GetString("MinutesName", resourceCulture); }
		}

		internal static string MinutesUnit()
		{
			return ResourceManager.GetString("MinutesUnit", resourceCulture);
		}

		internal static string MonthsName
		{
			get { return ResourceManager.GetString("MonthsName", resourceCulture); }
		}

		internal static string MonthsUnit()
		{
			return ResourceManager.GetString("MonthsUnit", resourceCulture);
		}

		internal static string MpgImperialName
		{
			get { return ResourceManager.GetString("MpgImperialName", resourceCulture); }
		}

		internal static string MpgImperialTooltip
		{
			get { return ResourceManager.GetString("MpgImperialTooltip", resourceCulture); }
		}

		internal static string MpgImperialUnit()
		{
			return ResourceManager.GetString("MpgImperialUnit", resourceCulture);
		}

		internal static string MpgUsName
		{
			get { return ResourceManager.GetString("MpgUsName", resourceCulture); }
		}

		internal static string MpgUsTooltip
		{
			get { return ResourceManager.GetString("MpgUsTooltip", resourceCulture); }
		}

		internal static string MpgUsUnit()
		{
			return ResourceManager.GetString("MpgUsUnit", resourceCulture);
		}

		internal static string NewtonMetersName
		{
			get { return ResourceManager.GetString("NewtonMetersName", resourceCulture); }
		}

		internal static string NewtonMetersUnit()
		{
			return ResourceManager.GetString("NewtonMetersUnit", resourceCulture);
		}

		internal static string NewtonsName
		{
			get { return ResourceManager.GetString("NewtonsName", resourceCulture); }
		}

		internal static string NewtonsUnit()
		{
			return ResourceManager.GetString("NewtonsUnit", resourceCulture);
		}

		internal static string NormalCubicMetersPerHourName
		{
			get { return ResourceManager.GetString("NormalCubicMetersPerHourName", resourceCulture); }
		}

		internal static string NormalCubicMetersPerHourUnit()
		{
			return ResourceManager.GetString("NormalCubicMetersPerHourUnit", resourceCulture);
		}

		internal static string OhmsName
		{
			get { return ResourceManager.GetString("OhmsName", resourceCulture); }
		}

		internal static string OhmsUnit()
		{
			return ResourceManager.GetString("OhmsUnit", resourceCulture);
		}

		internal static string PartsPerMillionName
		{
			get { return ResourceManager.GetString("PartsPerMillionName", resourceCulture); }
		}

		internal static string PartsPerMillionUnit()
		{
			return ResourceManager.GetString("PartsPerMillionUnit", resourceCulture);
		}

		internal static string PascalsName
		{
			get { return ResourceManager.GetString("PascalsName", resourceCulture); }
		}

		internal static string PascalsPerSecondName
		{
			get { return ResourceManager.GetString("PascalsPerSecondName", resourceCulture); }
		}

		internal static string PascalsPerSecondUnit()
		{
			return ResourceManager.GetString("PascalsPerSecondUnit", resourceCulture);
		}

		internal static string PascalsUnit()
		{
			return ResourceManager.GetString("PascalsUnit", resourceCulture);
		}

		internal static string PerFootName
		{
			get { return ResourceManager.GetString("PerFootName", resourceCulture); }
		}

		internal static string PerFootUnit()
		{
			return ResourceManager.GetString("PerFootUnit", resourceCulture);
		}

		internal static string PerMeterName
		{
			get { return ResourceManager.GetString("PerMeterName", resourceCulture); }
		}

		internal static string PerMeterUnit()
		{
			return ResourceManager.GetString("PerMeterUnit", resourceCulture);
		}

		internal static string PercentName
		{
			get { return ResourceManager.GetString("PercentName", resourceCulture); }
		}

		internal static string PercentUnit()
		{
			return ResourceManager.GetString("PercentUnit", resourceCulture);
		}

		internal static string PicofaradsName
		{
			get { return ResourceManager.GetString("PicofaradsName", resourceCulture); }
		}

		internal static string PicofaradsUnit()
		{
			return ResourceManager.GetString("PicofaradsUnit", resourceCulture);
		}

		internal static string PixelsName
		{
			get { return ResourceManager.GetString("PixelsName", resourceCulture); }
		}

		internal static string PixelsUnit()
		{
			return ResourceManager.GetString("PixelsUnit", resourceCulture);
		}

		internal static string PositiveKineticEnergyName
		{
			get { return ResourceManager.GetString("PositiveKineticEnergyName", resourceCulture); }
		}

		internal static string PositiveKineticEnergyUnit()
		{
			return ResourceManager.GetString("PositiveKineticEnergyUnit", resourceCulture);
		}

		internal static string PoundsName
		{
			get { return ResourceManager.GetString("PoundsName", resourceCulture); }
		}

		internal static string PoundsPerHourName
		{
			get { return ResourceManager.GetString("PoundsPerHourName", resourceCulture); }
		}

		internal static string PoundsPerHourTooltip
		{
			get { return ResourceManager.GetString("PoundsPerHourTooltip", resourceCulture); }
		}

		internal static string PoundsPerHourUnit()
		{
			return ResourceManager.GetString("PoundsPerHourUnit", resourceCulture);
		}

		internal static string PoundsPerMinuteName
		{
			get { return ResourceManager.GetString("PoundsPerMinuteName", resourceCulture); }
		}

		internal static string PoundsPerMinuteUnit()
		{
			return ResourceManager.GetString("PoundsPerMinuteUnit", resourceCulture);
		}

		internal static string PoundsUnit()
		{
			return ResourceManager.GetString("PoundsUnit", resourceCulture);
		}

		internal static string PowerKilowattsName
		{
			get { return ResourceManager.GetString("PowerKilowattsName", resourceCulture); }
		}

		internal static string PowerKilowattsUnit()
		{
			return ResourceManager.GetString("PowerKilowattsUnit", resourceCulture);
		}

		internal static string PowerWattsName
		{
			get { return ResourceManager.GetString("PowerWattsName", resourceCulture); }
		}

		internal static string PowerWattsUnit()
		{
			return ResourceManager.GetString("PowerWattsUnit", resourceCulture);
		}

		/// <summary>
		/// Ends in Name but is a method, like CollectionName.
		/// </summary>
		internal static string PrimaryKeyName()
		{
			return ResourceManager.GetString("PrimaryKeyName", resourceCulture);
		}

		internal static string PrimaryModalityText()
		{
			return ResourceManager.GetString("PrimaryModalityText", resourceCulture);
		}

		internal static string PsiName
		{
			get { return ResourceManager.GetString("PsiName", resourceCulture); }
		}

		internal static string PsiUnit()
		{
			return ResourceManager.GetString("PsiUnit", resourceCulture);
		}

		internal static string RatioName
		{
			get { return ResourceManager.GetString("RatioName", resourceCulture); }
		}

		internal static string RatioUnit()
		{
			return ResourceManager.GetString("RatioUnit", resourceCulture);
		}

		/// <summary>
		/// ResponseDataError and ResponseDataErrorDetail are separate keys, and reading one never
		/// returns the other.
		/// </summary>
		internal static string ResponseDataError()
		{
			return ResourceManager.GetString("ResponseDataError", resourceCulture);
		}

		internal static string ResponseDataErrorDetail()
		{
			return ResourceManager.GetString("ResponseDataErrorDetail", resourceCulture);
		}

		internal static string ResponseTimeout()
		{
			return ResourceManager.GetString("ResponseTimeout", resourceCulture);
		}

		internal static string RevsPerDistanceImperialName
		{
			get { return ResourceManager.GetString("RevsPerDistanceImperialName", resourceCulture); }
		}

		internal static string RevsPerDistanceImperialUnit()
		{
			return ResourceManager.GetString("RevsPerDistanceImperialUnit", resourceCulture);
		}

		internal static string RevsPerDistanceName
		{
			get { return ResourceManager.GetString("RevsPerDistanceName", resourceCulture); }
		}

		internal static string RevsPerDistanceUnit()
		{
			return ResourceManager.GetString("RevsPerDistanceUnit", resourceCulture);
		}

		internal static string RevsPerSecondSquaredName
		{
			get { return ResourceManager.GetString("RevsPerSecondSquaredName", resourceCulture); }
		}

		internal static string RevsPerSecondSquaredUnit()
		{
			return ResourceManager.GetString("RevsPerSecondSquaredUnit", resourceCulture);
		}

		internal static string RotationsPerSecondName
		{
			get { return ResourceManager.GetString("RotationsPerSecondName", resourceCulture); }
		}

		internal static string RotationsPerSecondUnit()
		{
			return ResourceManager.GetString("RotationsPerSecondUnit", resourceCulture);
		}

		internal static string RpmName
		{
			get { return ResourceManager.GetString("RpmName", resourceCulture); }
		}

		internal static string RpmPerKilometersPerHourName
		{
			get { return ResourceManager.GetString("RpmPerKilometersPerHourName", resourceCulture); }
		}

		internal static string RpmPerKilometersPerHourUnit()
		{
			return ResourceManager.GetString("RpmPerKilometersPerHourUnit", resourceCulture);
		}

		internal static string RpmPerMetersPerSecondName
		{
			get { return ResourceManager.GetString("RpmPerMetersPerSecondName", resourceCulture); }
		}

		internal static string RpmPerMetersPerSecondUnit()
		{
			return ResourceManager.GetString("RpmPerMetersPerSecondUnit", resourceCulture);
		}

		internal static string RpmPerSecondName
		{
			get { return ResourceManager.GetString("RpmPerSecondName", resourceCulture); }
		}

		internal static string RpmPerSecondUnit()
		{
			return ResourceManager.GetString("RpmPerSecondUnit", resourceCulture);
		}

		internal static string RpmUnit()
		{
			return ResourceManager.GetString("RpmUnit", resourceCulture);
		}

		internal static string SecondsName
		{
			get { return ResourceManager.GetString("SecondsName", resourceCulture); }
		}

		internal static string SecondsUnit()
		{
			return ResourceManager.GetString("SecondsUnit", resourceCulture);
		}

		internal static string ShortDistanceFeetName
		{
			get { return ResourceManager.GetString("ShortDistanceFeetName", resourceCulture); }
		}

		internal static string ShortDistanceFeetUnit()
		{
			return ResourceManager.GetString("ShortDistanceFeetUnit", resourceCulture);
		}

		internal static string ShortDistanceMetersName
		{
			get { return ResourceManager.GetString("ShortDistanceMetersName", resourceCulture); }
		}

		internal static string ShortDistanceMetersUnit()
		{
			return ResourceManager.GetString("ShortDistanceMetersUnit", resourceCulture);
		}

		internal static string ShortMassflowName
		{
			get { return ResourceManager.GetString("ShortMassflowName", resourceCulture); }
		}

		internal static string ShortMassflowUnit()
		{
			return ResourceManager.GetString("ShortMassflowUnit", resourceCulture);
		}

		internal static string TimingDegreesName
		{
			get { return ResourceManager.GetString("TimingDegreesName", resourceCulture); }
		}

		internal static string UsGallonsName
		{
			get { return ResourceManager.GetString("UsGallonsName", resourceCulture); }
		}

		internal static string UsGallonsUnit()
		{
			return ResourceManager.GetString("UsGallonsUnit", resourceCulture);
		}

		internal static string VaporInchesOfMercuryName
		{
			get { return ResourceManager.GetString("VaporInchesOfMercuryName", resourceCulture); }
		}

		internal static string VaporInchesOfMercuryUnit()
		{
			return ResourceManager.GetString("VaporInchesOfMercuryUnit", resourceCulture);
		}

		internal static string VoltsName
		{
			get { return ResourceManager.GetString("VoltsName", resourceCulture); }
		}

		internal static string VoltsPerSecondName
		{
			get { return ResourceManager.GetString("VoltsPerSecondName", resourceCulture); }
		}

		internal static string VoltsPerSecondUnit()
		{
			return ResourceManager.GetString("VoltsPerSecondUnit", resourceCulture);
		}

		internal static string VoltsUnit()
		{
			return ResourceManager.GetString("VoltsUnit", resourceCulture);
		}

		internal static string WattsName
		{
			get { return ResourceManager.GetString("WattsName", resourceCulture); }
		}

		internal static string WattsPerSquareMeterName
		{
			get { return ResourceManager.GetString("WattsPerSquareMeterName", resourceCulture); }
		}

		internal static string WattsPerSquareMeterUnit()
		{
			return ResourceManager.GetString("WattsPerSquareMeterUnit", resourceCulture);
		}

		internal static string WattsUnit()
		{
			return ResourceManager.GetString("WattsUnit", resourceCulture);
		}

		internal static string YearsName
		{
			get { return ResourceManager.GetString("YearsName", resourceCulture); }
		}

		internal static string YearsUnit()
		{
			return ResourceManager.GetString("YearsUnit", resourceCulture);
		}

		/// <summary>
		/// From here to aimz, each method returns its own name as a literal. Nothing is looked up,
		/// so neither the culture nor the resources affect these, and renaming one changes the text
		/// it returns.
		/// </summary>
		internal static string aaga()
		{
			return "aaga";
		}

		internal static string aagn()
		{
			return "aagn";
		}

		internal static string acqx()
		{
			return "acqx";
		}

		internal static string adds()
		{
			return "adds";
		}

		internal static string addt()
		{
			return "addt";
		}

		internal static string addu()
		{
			return "addu";
		}

		internal static string addv()
		{
			return "addv";
		}

		internal static string addw()
		{
			return "addw";
		}

		internal static string addx()
		{
			return "addx";
		}

		internal static string ahjr()
		{
			return "ahjr";
		}

		internal static string aikn()
		{
			return "aikn";
		}

		internal static string aiko()
		{
			return "aiko";
		}

		internal static string aikp()
		{
			return "aikp";
		}

		internal static string aikq()
		{
			return "aikq";
		}

		internal static string aikr()
		{
			return "aikr";
		}

		internal static string aiks()
		{
			return "aiks";
		}

		internal static string aikt()
		{
			return "aikt";
		}

		internal static string aiku()
		{
			return "aiku";
		}

		internal static string aikw()
		{
			return "aikw";
		}

		internal static string aikx()
		{
			return "aikx";
		}

		internal static string aiky()
		{
			return "aiky";
		}

		internal static string aimg()
		{
			return "aimg";
		}

		internal static string aimp()
		{
			return "aimp";
		}

		internal static string aimq()
		{
			return "aimq";
		}

		internal static string aimr()
		{
			return "aimr";
		}

		internal static string aims()
		{
			return "aims";
		}

		internal static string aimt()
		{
			return "aimt";
		}

		internal static string aimu()
		{
			return "aimu";
		}

		internal static string aimv()
		{
			return "aimv";
		}

		internal static string aimw()
		{
			return "aimw";
		}

		internal static string aimx()
		{
			return "aimx";
		}

		internal static string aimy()
		{
			return "aimy";
		}

		internal static string aimz()
		{
			return "aimz";
		}

		/// <summary>
		/// These two go back to lookups and follow the same rules as the unit texts, though they
		/// sit outside the ordinal order of the rest.
		/// </summary>
		internal static string DeviceErrorMessage
		{
			get { return ResourceManager.GetString("DeviceErrorMessage", resourceCulture); }
		}

		internal static string InternalErrorMessage
		{
			get { return ResourceManager.GetString("InternalErrorMessage", resourceCulture); }
		}
	}
}
