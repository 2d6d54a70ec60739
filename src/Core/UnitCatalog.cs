/*
 * Builds a fixed table of measurement groups. Each ValueGroup ties a MeasureUnit to one or more
 * ChannelSettings, and each ChannelSettings pairs a conversion function with a display unit string
 * and a name callback. In every group built here the first entry uses UnitConversions.Identity, so
 * values are held in that base unit and each later entry converts from it into an alternative
 * unit. All groups are static readonly fields created once during type initialization. Their
 * initializers run in textual order before the static constructor body, which then assigns
 * NoneUnit. Unit strings are fetched once at that point, while names and tooltips are read through
 * lambdas on every request.
 */
namespace Core {
    /// <summary>
    /// Contains unit conversions 
    /// </summary>
    public static partial class UnitCatalog {

        /// <summary>
        /// Runs only after every field initializer below has completed, so NoneUnit is the last
        /// group created. If any resource call in this class throws during initialization, the type
        /// fails to initialize and every later access to UnitCatalog raises
        /// TypeInitializationException, not only the access that touches the faulty group.
        /// </summary>
        static UnitCatalog() {
            // NoneUnit has a single Identity entry, so values with MeasureUnit.None are shown
            // unchanged with the empty unit text. As in every group here, DisplayUnit calls its
            // resource method once, now, whereas FnGetName wraps its resource property in a lambda
            // that re-reads it on each call. A later change in what the resource methods return
            // therefore reaches names and tooltips but not DisplayUnit.
            NoneUnit = new ValueGroup( MeasureUnit.None, new ChannelSettings {
                FnConvert = UnitConversions.Identity,
                DisplayUnit = Resources2.StringResources.EmptyUnit(),
                FnGetName = () => Resources2.StringResources.EmptyName,
            } );
        }

        /// <summary>
        /// Speed is stored in km/h, and mph is its only alternative. A stored 100 is shown as 100
        /// by the first entry, while the second passes 100 through KilometersPerHourToMilesPerHour.
        /// The per-rpm speed group further down reuses that same function after scaling its own
        /// base value.
        /// </summary>
        private static readonly ValueGroup speed = new ValueGroup( MeasureUnit.Speed, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.KilometersPerHourUnit(),
            FnGetName = () => Resources2.StringResources.KilometersPerHourName,
        },
            new ChannelSettings {
            FnConvert = UnitConversions.KilometersPerHourToMilesPerHour,
            DisplayUnit = Resources2.StringResources.MilesPerHourUnit(),
            FnGetName = () => Resources2.StringResources.MilesPerHourName,
        } );

        /// <summary>
        /// Distance is stored in kilometres, with miles and metres as alternatives. The metres
        /// entry converts from the kilometre base like the others, so a stored 2.5 reaches
        /// KilometersToMeters as 2.5 and is not rescaled anywhere else. The energy-economy group
        /// later reuses KilometersToMiles.
        /// </summary>
        private static readonly ValueGroup distance = new ValueGroup( MeasureUnit.Distance, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.KilometersUnit(),
            FnGetName = () => Resources2.StringResources.KilometersName,
        },
            new ChannelSettings {
            FnConvert = UnitConversions.KilometersToMiles,
            DisplayUnit = Resources2.StringResources.MilesUnit(),
            FnGetName = () => Resources2.StringResources.MilesName,
        },
            new ChannelSettings {
            FnConvert = UnitConversions.KilometersToMeters,
            DisplayUnit = Resources2.StringResources.MetersUnit(),
            FnGetName = () => Resources2.StringResources.MetersName,
        } );

        /// <summary>
        /// Acceleration is stored in km/h per second. Both alternatives, mph per second and
        /// milli-g, are computed directly from that base value by their own function, not chained
        /// through one another. A stored value of 0 reaches all three entries as 0.
        /// </summary>
        private static readonly ValueGroup acceleration = new ValueGroup( MeasureUnit.Acceleration, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.KilometersPerHourPerSecondUnit(),
            FnGetName = () => Resources2.StringResources.KilometersPerHourPerSecondName,
        },
         new ChannelSettings {
            FnConvert = UnitConversions.KilometersPerHourPerSecondToMilesPerHourPerSecond,
            DisplayUnit = Resources2.StringResources.MilesPerHourPerSecondUnit(),
            FnGetName = () => Resources2.StringResources.MilesPerHourPerSecondName,
        },
        new ChannelSettings {
            FnConvert = UnitConversions.KilometersPerHourPerSecondToMilliG,
            DisplayUnit = Resources2.StringResources.MilliGUnit(),
            FnGetName = () => Resources2.StringResources.MilliGName,
        } );

        /// <summary>
        /// Celsius is the base and Fahrenheit the only alternative. This conversion shifts the zero
        /// point as well as the scale, so applying it to a rate or difference would add that
        /// offset. The temperature-rate group further down removes it by subtracting the converted
        /// value at zero.
        /// </summary>
        private static readonly ValueGroup temperature = new ValueGroup( MeasureUnit.Temperature, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.CelsiusUnit(),
            FnGetName = () => Resources2.StringResources.CelsiusName,
        },
            new ChannelSettings {
            FnConvert = UnitConversions.CelsiusToFahrenheit,
            DisplayUnit = Resources2.StringResources.FahrenheitUnit(),
            FnGetName = () => Resources2.StringResources.FahrenheitName,
        } );

        /// <summary>
        /// Groups with a single Identity entry, such as this one, offer no alternative unit. The
        /// stored number is always what is displayed, under the one unit string and name given
        /// here.
        /// </summary>
        private static readonly ValueGroup percentage = new ValueGroup( MeasureUnit.Percentage, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.PercentUnit(),
            FnGetName = () => Resources2.StringResources.PercentName,
        } );

        /// <summary>
        /// Engine speed stays in the stored unit. Rates of change of rpm and rpm per road speed
        /// have their own groups further down.
        /// </summary>
        private static readonly ValueGroup rpm = new ValueGroup( MeasureUnit.RPM, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.RpmUnit(),
            FnGetName = () => Resources2.StringResources.RpmName,
        } );

        /// <summary>
        /// Volts have no alternative here. Millivolts and volts per second are separate groups
        /// further down, with no conversion linking them to this one.
        /// </summary>
        private static readonly ValueGroup volts = new ValueGroup( MeasureUnit.Volts, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.VoltsUnit(),
            FnGetName = () => Resources2.StringResources.VoltsName,
        } );

        /// <summary>
        /// A dimensionless ratio is passed through unchanged and labelled only by the ratio unit
        /// string and name.
        /// </summary>
        private static readonly ValueGroup ratio = new ValueGroup( MeasureUnit.Ratio, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.RatioUnit(),
            FnGetName = () => Resources2.StringResources.RatioName,
        } );

        /// <summary>
        /// The current groups (microamps, milliamps, amps and milliamps per second) are kept apart
        /// with no conversions between them. The value's MeasureUnit, not its size, decides which
        /// label applies.
        /// </summary>
        private static readonly ValueGroup microamps = new ValueGroup( MeasureUnit.Microamps, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.MicroampsUnit(),
            FnGetName = () => Resources2.StringResources.MicroampsName,
        } );

        /// <summary>
        /// Milliamps form their own group with a single entry, independent of the microamp and amp
        /// groups around it.
        /// </summary>
        private static readonly ValueGroup milliamps = new ValueGroup( MeasureUnit.Milliamps, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.MilliampsUnit(),
            FnGetName = () => Resources2.StringResources.MilliampsName,
        } );

        /// <summary>
        /// Amps are shown as stored. A value already in milliamps must carry MeasureUnit.Milliamps
        /// to get that label.
        /// </summary>
        private static readonly ValueGroup amps = new ValueGroup( MeasureUnit.Amps, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.AmpsUnit(),
            FnGetName = () => Resources2.StringResources.AmpsName,
        } );

        /// <summary>
        /// A rate of change of current in milliamps per second, shown as stored with no
        /// alternative.
        /// </summary>
        private static readonly ValueGroup milliampsPerSecond = new ValueGroup( MeasureUnit.MilliampsPerSecond, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.MilliampsPerSecondUnit(),
            FnGetName = () => Resources2.StringResources.MilliampsPerSecondName,
        } );

        /// <summary>
        /// Pressure has the most entries of any group here: a kilopascal base plus three
        /// alternatives, each with its own function from kPa. A stored 100 reaches
        /// KilopascalsToAlternatePressure, KilopascalsToPsi and KilopascalsToInchesOfMercury as 100
        /// in every case.
        /// </summary>
        private static readonly ValueGroup pressure = new ValueGroup( MeasureUnit.Pressure, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.KilopascalsUnit(),
            FnGetName = () => Resources2.StringResources.KilopascalsName,
        },
            new ChannelSettings {
            FnConvert = UnitConversions.KilopascalsToAlternatePressure,
            DisplayUnit = Resources2.StringResources.AlternatePressureUnit(),
            FnGetName = () => Resources2.StringResources.AlternatePressureName,
        },
            new ChannelSettings {
            FnConvert = UnitConversions.KilopascalsToPsi,
            DisplayUnit = Resources2.StringResources.PsiUnit(),
            FnGetName = () => Resources2.StringResources.PsiName,
        },
        new ChannelSettings {
            FnConvert = UnitConversions.KilopascalsToInchesOfMercury,
            DisplayUnit = Resources2.StringResources.InchesOfMercuryUnit(),
            FnGetName = () => Resources2.StringResources.InchesOfMercuryName,
        } );
        /// <summary>
        /// Fluid pressure reuses the kilopascal strings and KilopascalsToPsi from the pressure
        /// group but offers only two choices. The alternate-pressure and inches-of-mercury entries
        /// are left out.
        /// </summary>
        private static readonly ValueGroup fluidPressure = new ValueGroup( MeasureUnit.FluidPressure, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.KilopascalsUnit(),
            FnGetName = () => Resources2.StringResources.KilopascalsName,
        },
            new ChannelSettings {
            FnConvert = UnitConversions.KilopascalsToPsi,
            DisplayUnit = Resources2.StringResources.PsiUnit(),
            FnGetName = () => Resources2.StringResources.PsiName,
        } );

        /// <summary>
        /// Vapour pressure is stored in pascals, not kilopascals. Its third entry shows the same
        /// kPa strings as the pressure group but reaches them through PascalsToKilopascals, so a
        /// stored 2500 is converted rather than shown as-is. Its inches-of-mercury entry uses a
        /// pascal-based function and its own vapour-specific strings.
        /// </summary>
        private static readonly ValueGroup vaporPressure = new ValueGroup( MeasureUnit.VaporPressure, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.PascalsUnit(),
            FnGetName = () => Resources2.StringResources.PascalsName,
        },
            new ChannelSettings {
            FnConvert = UnitConversions.PascalsToInchesOfMercury,
            DisplayUnit = Resources2.StringResources.VaporInchesOfMercuryUnit(),
            FnGetName = () => Resources2.StringResources.VaporInchesOfMercuryName,
        },
         new ChannelSettings {
            FnConvert = UnitConversions.PascalsToKilopascals,
            DisplayUnit = Resources2.StringResources.KilopascalsUnit(),
            FnGetName = () => Resources2.StringResources.KilopascalsName,
        } );

        /// <summary>
        /// Fluid volume is stored in litres, with US and imperial gallons as alternatives. Only the
        /// imperial entry sets FnGetTooltip, as a lambda re-read on each call. The other entries
        /// leave the tooltip at its default.
        /// </summary>
        private static readonly ValueGroup fluidVolume = new ValueGroup( MeasureUnit.FluidVolume, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.LitersUnit(),
            FnGetName = () => Resources2.StringResources.LitersName,
        },
        new ChannelSettings {
            FnConvert = UnitConversions.LitersToUsGallons,
            DisplayUnit = Resources2.StringResources.UsGallonsUnit(),
            FnGetName = () => Resources2.StringResources.UsGallonsName,
        },
        new ChannelSettings {
            FnConvert = UnitConversions.LitersToImperialGallons,
            DisplayUnit = Resources2.StringResources.ImperialGallonsUnit(),
            FnGetName = () => Resources2.StringResources.ImperialGallonsName,
            FnGetTooltip = () => Resources2.StringResources.ImperialGallonsTooltip,
        } );

        /// <summary>
        /// Seconds are shown as stored. Minutes, hours, days, months, years, milliseconds and
        /// microseconds each have their own single-entry group with no conversion between them.
        /// </summary>
        private static readonly ValueGroup seconds = new ValueGroup( MeasureUnit.Seconds, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.SecondsUnit(),
            FnGetName = () => Resources2.StringResources.SecondsName,
        } );

        /// <summary>
        /// Minutes are a separate group from seconds, so a value stored in seconds is never
        /// re-expressed as minutes by this table.
        /// </summary>
        private static readonly ValueGroup minutes = new ValueGroup( MeasureUnit.Minutes, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.MinutesUnit(),
            FnGetName = () => Resources2.StringResources.MinutesName,
        } );

        /// <summary>
        /// A plain count is shown unchanged under the count unit and name.
        /// </summary>
        private static readonly ValueGroup quantity = new ValueGroup( MeasureUnit.Quantity, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.CountUnit(),
            FnGetName = () => Resources2.StringResources.CountName,
        } );

        /// <summary>
        /// Fuel economy is stored in litres per 100 km, where a smaller number means less fuel
        /// used. The mpg and km/L alternatives read the other way round, with larger meaning
        /// better, and each is produced by its own function from the L/100 km base. Both mpg
        /// entries carry tooltips. The km/L entry, like the base, has none.
        /// </summary>
        private static readonly ValueGroup fuelEconomy = new ValueGroup( MeasureUnit.FuelEconomy, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.LitersPer100KilometersUnit(),
            FnGetName = () => Resources2.StringResources.LitersPer100KilometersName,
        },
            new ChannelSettings {
            FnConvert = UnitConversions.LitersPer100KilometersToMpgUs,
            DisplayUnit = Resources2.StringResources.MpgUsUnit(),
            FnGetName = () => Resources2.StringResources.MpgUsName,
            FnGetTooltip = () => Resources2.StringResources.MpgUsTooltip
        },
             new ChannelSettings {
            FnConvert = UnitConversions.LitersPer100KilometersToMpgImperial,
            DisplayUnit = Resources2.StringResources.MpgImperialUnit(),
            FnGetName = () => Resources2.StringResources.MpgImperialName,
            FnGetTooltip = () => Resources2.StringResources.MpgImperialTooltip,
        },
        new ChannelSettings {
            FnConvert = UnitConversions.LitersPer100KilometersToKilometersPerLiter,
            DisplayUnit = Resources2.StringResources.KilometersPerLiterUnit(),
            FnGetName = () => Resources2.StringResources.KilometersPerLiterName,
        } );

        /// <summary>
        /// Fuel rate is stored in litres per hour. The kilogram and pound alternatives turn a
        /// volume rate into mass rates, so any density they rely on is not set by this table. Only
        /// the pounds entry carries a tooltip.
        /// </summary>
        private static readonly ValueGroup fuelRate = new ValueGroup( MeasureUnit.FuelRate, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.LitersPerHourUnit(),
            FnGetName = () => Resources2.StringResources.LitersPerHourName,
        },
            new ChannelSettings {
            FnConvert = UnitConversions.LitersPerHourToKilogramsPerHour,
            DisplayUnit = Resources2.StringResources.KilogramsPerHourUnit(),
            FnGetName = () => Resources2.StringResources.KilogramsPerHourName,
        },
            new ChannelSettings {
            FnConvert = UnitConversions.LitersPerHourToPoundsPerHour,
            DisplayUnit = Resources2.StringResources.PoundsPerHourUnit(),
            FnGetName = () => Resources2.StringResources.PoundsPerHourName,
            FnGetTooltip = () => Resources2.StringResources.PoundsPerHourTooltip
        } );

        /// <summary>
        /// Timing angle shares the degrees unit string with the plain angle group further down but
        /// uses a different name. The two stay distinguishable by name even though their unit text
        /// is identical.
        /// </summary>
        private static readonly ValueGroup timingAngle = new ValueGroup( MeasureUnit.TimingAngle, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.DegreesUnit(),
            FnGetName = () => Resources2.StringResources.TimingDegreesName,
        } );

        /// <summary>
        /// Airflow is stored in grams per second. The single alternative changes both the mass unit
        /// and the time base in one function, giving pounds per minute.
        /// </summary>
        private static readonly ValueGroup airflow = new ValueGroup( MeasureUnit.Airflow, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.GramsPerSecondUnit(),
            FnGetName = () => Resources2.StringResources.GramsPerSecondName,
        },
            new ChannelSettings {
            FnConvert = UnitConversions.GramsPerSecondToPoundsPerMinute,
            DisplayUnit = Resources2.StringResources.PoundsPerMinuteUnit(),
            FnGetName = () => Resources2.StringResources.PoundsPerMinuteName,
        } );

        /// <summary>
        /// Boost offers kilopascals, psi and inches of mercury through the same functions and
        /// strings as the pressure group. It leaves out the alternate-pressure entry, so it has
        /// three choices instead of four.
        /// </summary>
        private static readonly ValueGroup boost = new ValueGroup( MeasureUnit.Boost, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.KilopascalsUnit(),
            FnGetName = () => Resources2.StringResources.KilopascalsName,
        },
            new ChannelSettings {
            FnConvert = UnitConversions.KilopascalsToPsi,
            DisplayUnit = Resources2.StringResources.PsiUnit(),
            FnGetName = () => Resources2.StringResources.PsiName,
        },
        new ChannelSettings {
            FnConvert = UnitConversions.KilopascalsToInchesOfMercury,
            DisplayUnit = Resources2.StringResources.InchesOfMercuryUnit(),
            FnGetName = () => Resources2.StringResources.InchesOfMercuryName,
        } );

        /// <summary>
        /// Rotation rate in rotations per second is shown as stored and is not converted to or from
        /// the rpm group.
        /// </summary>
        private static readonly ValueGroup rotationRate = new ValueGroup( MeasureUnit.RotationRate, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.RotationsPerSecondUnit(),
            FnGetName = () => Resources2.StringResources.RotationsPerSecondName,
        } );

        /// <summary>
        /// Angle uses the same degrees unit string as timing angle but its own name.
        /// </summary>
        private static readonly ValueGroup angle = new ValueGroup( MeasureUnit.Angle, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.DegreesUnit(),
            FnGetName = () => Resources2.StringResources.DegreesName,
        } );

        /// <summary>
        /// Ohms, kilo-ohms and milliohms are three separate groups, each a single Identity entry. A
        /// value is labelled by whichever MeasureUnit it carries, with no scaling between them.
        /// </summary>
        private static readonly ValueGroup resistance = new ValueGroup( MeasureUnit.Resistance, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.OhmsUnit(),
            FnGetName = () => Resources2.StringResources.OhmsName,
        } );
        /// <summary>
        /// Kilo-ohm resistance group, separate from the ohm group above.
        /// </summary>
        private static readonly ValueGroup resistanceKiloohms = new ValueGroup( MeasureUnit.ResistancekOhms, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.KiloohmsUnit(),
            FnGetName = () => Resources2.StringResources.KiloohmsName,
        } );
        /// <summary>
        /// Milliohm resistance group for small values, also separate from the ohm group.
        /// </summary>
        private static readonly ValueGroup smallResistance = new ValueGroup( MeasureUnit.SmallResistance, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.MilliohmsUnit(),
            FnGetName = () => Resources2.StringResources.MilliohmsName,
        } );
        /// <summary>
        /// Charge in millicoulombs is shown as stored. The milliamp-hour charge group below is a
        /// separate unit with no conversion between the two.
        /// </summary>
        private static readonly ValueGroup electricCharge = new ValueGroup( MeasureUnit.ElectricCharge, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.MillicoulombsUnit(),
            FnGetName = () => Resources2.StringResources.MillicoulombsName,
        } );
        /// <summary>
        /// Charge in milliamp-hours, kept apart from the millicoulomb group even though both
        /// measure charge.
        /// </summary>
        private static readonly ValueGroup electricChargeAh = new ValueGroup( MeasureUnit.ElectricChargeAh, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.MilliampHoursUnit(),
            FnGetName = () => Resources2.StringResources.MilliampHoursName,
        } );

        /// <summary>
        /// Small speed in millimetres per second is independent of the km/h speed group, so no mph
        /// alternative applies to it.
        /// </summary>
        private static readonly ValueGroup smallSpeed = new ValueGroup( MeasureUnit.SmallSpeed, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.MillimetersPerSecondUnit(),
            FnGetName = () => Resources2.StringResources.MillimetersPerSecondName,
        } );

        /// <summary>
        /// Hertz are shown as stored. Kilohertz and megahertz have their own groups further down
        /// with no conversion linking them.
        /// </summary>
        private static readonly ValueGroup frequency = new ValueGroup( MeasureUnit.Frequency, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.HertzUnit(),
            FnGetName = () => Resources2.StringResources.HertzName,
        } );

        /// <summary>
        /// Mass is stored in grams, with pounds as the only alternative. GramsToPounds receives the
        /// gram value directly, so a stored 1000 is passed as 1000.
        /// </summary>
        private static readonly ValueGroup mass = new ValueGroup( MeasureUnit.Mass, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.GramsUnit(),
            FnGetName = () => Resources2.StringResources.GramsName,
        },
            new ChannelSettings {
            FnConvert = UnitConversions.GramsToPounds,
            DisplayUnit = Resources2.StringResources.PoundsUnit(),
            FnGetName = () => Resources2.StringResources.PoundsName,
        } );

        /// <summary>
        /// Milligrams form a separate group without the pound alternative that the gram-based mass
        /// group offers.
        /// </summary>
        private static readonly ValueGroup smallMass = new ValueGroup( MeasureUnit.SmallMass, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.MilligramsUnit(),
            FnGetName = () => Resources2.StringResources.MilligramsName,
        } );

        /// <summary>
        /// Electric power is stored in watts with a kilowatt alternative. It uses
        /// ElectricWattsToKilowatts and its own strings, distinct from the mechanical power group
        /// below that also starts in watts.
        /// </summary>
        private static readonly ValueGroup electricPower = new ValueGroup( MeasureUnit.ElectricPower, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.WattsUnit(),
            FnGetName = () => Resources2.StringResources.WattsName,
        },
            new ChannelSettings {
            FnConvert = UnitConversions.ElectricWattsToKilowatts,
            DisplayUnit = Resources2.StringResources.KilowattsUnit(),
            FnGetName = () => Resources2.StringResources.KilowattsName,
        } );

        /// <summary>
        /// Power is stored in watts, with kilowatts and metric horsepower as alternatives. Its
        /// kilowatt entry uses WattsToKilowatts and the Power-prefixed strings rather than the
        /// electric-power ones, so the two groups can be labelled differently.
        /// </summary>
        private static readonly ValueGroup power = new ValueGroup( MeasureUnit.Power, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.PowerWattsUnit(),
            FnGetName = () => Resources2.StringResources.PowerWattsName,
        },
            new ChannelSettings {
            FnConvert = UnitConversions.WattsToKilowatts,
            DisplayUnit = Resources2.StringResources.PowerKilowattsUnit(),
            FnGetName = () => Resources2.StringResources.PowerKilowattsName,
        },
            new ChannelSettings {
            FnConvert = UnitConversions.WattsToMetricHorsepower,
            DisplayUnit = Resources2.StringResources.MetricHorsepowerUnit(),
            FnGetName = () => Resources2.StringResources.MetricHorsepowerName,
        } );

        /// <summary>
        /// Torque is stored in newton-metres. Foot-pounds and kilogram-metres are each converted
        /// directly from that base by their own function.
        /// </summary>
        private static readonly ValueGroup torque = new ValueGroup( MeasureUnit.Torque, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.NewtonMetersUnit(),
            FnGetName = () => Resources2.StringResources.NewtonMetersName,
        },
            new ChannelSettings {
            FnConvert = UnitConversions.NewtonMetersToFootPounds,
            DisplayUnit = Resources2.StringResources.FootPoundsUnit(),
            FnGetName = () => Resources2.StringResources.FootPoundsName,
        },
            new ChannelSettings {
            FnConvert = UnitConversions.NewtonMetersToKilogramMeters,
            DisplayUnit = Resources2.StringResources.KilogramMetersUnit(),
            FnGetName = () => Resources2.StringResources.KilogramMetersName,
        } );

        /// <summary>
        /// Millilitres are shown as stored, with no link to the litre-based fluid volume group.
        /// </summary>
        private static readonly ValueGroup smallVolume = new ValueGroup( MeasureUnit.SmallVolume, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.MillilitersUnit(),
            FnGetName = () => Resources2.StringResources.MillilitersName,
        } );

        /// <summary>
        /// Millimetres form a separate group from kilometre distance and metre short distance, with
        /// no alternatives.
        /// </summary>
        private static readonly ValueGroup smallDistance = new ValueGroup( MeasureUnit.SmallDistance, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.MillimetersUnit(),
            FnGetName = () => Resources2.StringResources.MillimetersName,
        } );

        /// <summary>
        /// Micrometres are shown as stored, without conversion to the millimetre group.
        /// </summary>
        private static readonly ValueGroup microDistance = new ValueGroup( MeasureUnit.MicroDistance, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.MicrometersUnit(),
            FnGetName = () => Resources2.StringResources.MicrometersName,
        } );

        /// <summary>
        /// Revolutions per distance is stored in its metric form with one imperial alternative.
        /// RevsPerDistanceToImperial receives the stored value directly.
        /// </summary>
        private static readonly ValueGroup revsPerDistance = new ValueGroup( MeasureUnit.RevsPerDistance, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.RevsPerDistanceUnit(),
            FnGetName = () => Resources2.StringResources.RevsPerDistanceName,
        },
            new ChannelSettings {
            FnConvert = UnitConversions.RevsPerDistanceToImperial,
            DisplayUnit = Resources2.StringResources.RevsPerDistanceImperialUnit(),
            FnGetName = () => Resources2.StringResources.RevsPerDistanceImperialName,
        } );

        /// <summary>
        /// Force in newtons is shown as stored.
        /// </summary>
        private static readonly ValueGroup force = new ValueGroup( MeasureUnit.Force, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.NewtonsUnit(),
            FnGetName = () => Resources2.StringResources.NewtonsName,
        } );
        /// <summary>
        /// Illuminance in lux is shown as stored.
        /// </summary>
        private static readonly ValueGroup illuminance = new ValueGroup( MeasureUnit.Illuminance, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.LuxUnit(),
            FnGetName = () => Resources2.StringResources.LuxName,
        } );

        /// <summary>
        /// Parts per million are shown as stored, separate from the percentage group.
        /// </summary>
        private static readonly ValueGroup partsPerMillion = new ValueGroup( MeasureUnit.PartsPerMillion, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.PartsPerMillionUnit(),
            FnGetName = () => Resources2.StringResources.PartsPerMillionName,
        } );

        /// <summary>
        /// Years are shown as stored, without conversion to or from the other time groups.
        /// </summary>
        private static readonly ValueGroup years = new ValueGroup( MeasureUnit.Years, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.YearsUnit(),
            FnGetName = () => Resources2.StringResources.YearsName,
        } );
        /// <summary>
        /// Days are shown as stored.
        /// </summary>
        private static readonly ValueGroup days = new ValueGroup( MeasureUnit.Days, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.DaysUnit(),
            FnGetName = () => Resources2.StringResources.DaysName,
        } );
        /// <summary>
        /// Hours are shown as stored.
        /// </summary>
        private static readonly ValueGroup hours = new ValueGroup( MeasureUnit.Hours, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.HoursUnit(),
            FnGetName = () => Resources2.StringResources.HoursName,
        } );
        /// <summary>
        /// Milliseconds are shown as stored, independent of the seconds group.
        /// </summary>
        private static readonly ValueGroup milliseconds = new ValueGroup( MeasureUnit.Milliseconds, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.MillisecondsUnit(),
            FnGetName = () => Resources2.StringResources.MillisecondsName,
        } );
        /// <summary>
        /// Microseconds are shown as stored.
        /// </summary>
        private static readonly ValueGroup microseconds = new ValueGroup( MeasureUnit.Microseconds, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.MicrosecondsUnit(),
            FnGetName = () => Resources2.StringResources.MicrosecondsName,
        } );
        /// <summary>
        /// Millivolts are shown as stored, separate from volts.
        /// </summary>
        private static readonly ValueGroup millivolts = new ValueGroup( MeasureUnit.Millivolts, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.MillivoltsUnit(),
            FnGetName = () => Resources2.StringResources.MillivoltsName,
        } );
        /// <summary>
        /// Altitude is stored in metres with a feet alternative via MetersToFeet. The
        /// short-distance group further down uses the same function but its own altitude-free
        /// strings, so the two read differently while converting alike.
        /// </summary>
        private static readonly ValueGroup altitude = new ValueGroup( MeasureUnit.Altitude, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.AltitudeMetersUnit(),
            FnGetName = () => Resources2.StringResources.AltitudeMetersName,
        },
        new ChannelSettings {
            FnConvert = UnitConversions.MetersToFeet,
            DisplayUnit = Resources2.StringResources.AltitudeFeetUnit(),
            FnGetName = () => Resources2.StringResources.AltitudeFeetName,
        } );
        /// <summary>
        /// Magnetic field in gauss is shown as stored.
        /// </summary>
        private static readonly ValueGroup magneticField = new ValueGroup( MeasureUnit.MagneticField, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.GaussUnit(),
            FnGetName = () => Resources2.StringResources.GaussName,
        } );

        /// <summary>
        /// Grams per revolution are shown as stored with no imperial alternative.
        /// </summary>
        private static readonly ValueGroup massPerRev = new ValueGroup( MeasureUnit.MassPerRev, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.GramsPerRevUnit(),
            FnGetName = () => Resources2.StringResources.GramsPerRevName,
        } );

        /// <summary>
        /// Millilitres per stroke are shown as stored.
        /// </summary>
        private static readonly ValueGroup volumePerStroke = new ValueGroup( MeasureUnit.VolumePerStroke, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.MillilitersPerStrokeUnit(),
            FnGetName = () => Resources2.StringResources.MillilitersPerStrokeName,
        } );

        /// <summary>
        /// Large pressure has one entry with its own unit string and name, unrelated to the
        /// kilopascal-based pressure groups.
        /// </summary>
        private static readonly ValueGroup largePressure = new ValueGroup( MeasureUnit.LargePressure, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.LargePressureUnit(),
            FnGetName = () => Resources2.StringResources.LargePressureName,
        } );

        /// <summary>
        /// Rate of change of large pressure, shown as stored under its own strings.
        /// </summary>
        private static readonly ValueGroup largePressureRate = new ValueGroup( MeasureUnit.LargePressureRate, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.LargePressureRateUnit(),
            FnGetName = () => Resources2.StringResources.LargePressureRateName,
        } );

        /// <summary>
        /// Kilohertz group, separate from hertz and megahertz.
        /// </summary>
        private static readonly ValueGroup frequencyKilohertz = new ValueGroup( MeasureUnit.FrequencykHz, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.KilohertzUnit(),
            FnGetName = () => Resources2.StringResources.KilohertzName,
        } );
        /// <summary>
        /// Megahertz group, separate from hertz and kilohertz.
        /// </summary>
        private static readonly ValueGroup frequencyMegahertz = new ValueGroup( MeasureUnit.FrequencyMHz, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.MegahertzUnit(),
            FnGetName = () => Resources2.StringResources.MegahertzName,
        } );

        /// <summary>
        /// Energy in kilowatt-hours is shown as stored and not converted to the kilojoule group.
        /// </summary>
        private static readonly ValueGroup energyKilowattHours = new ValueGroup( MeasureUnit.EnergykWh, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.KilowattHoursUnit(),
            FnGetName = () => Resources2.StringResources.KilowattHoursName,
        } );

        /// <summary>
        /// Energy in kilojoules is kept as a separate group from kilowatt-hours.
        /// </summary>
        private static readonly ValueGroup energyKilojoules = new ValueGroup( MeasureUnit.EnergykJ, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.KilojoulesUnit(),
            FnGetName = () => Resources2.StringResources.KilojoulesName,
        } );

        /// <summary>
        /// Volumetric flow in litres per second is shown as stored, independent of the
        /// litre-per-hour fuel rate group.
        /// </summary>
        private static readonly ValueGroup volumetricFlowRate = new ValueGroup( MeasureUnit.VolumetricFlowRate, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.LitersPerSecondUnit(),
            FnGetName = () => Resources2.StringResources.LitersPerSecondName,
        } );

        /// <summary>
        /// Fluid millilitres use their own strings, separate from the plain millilitre small-volume
        /// group.
        /// </summary>
        private static readonly ValueGroup smallFluidVolume = new ValueGroup( MeasureUnit.SmallFluidVolume, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.FluidMillilitersUnit(),
            FnGetName = () => Resources2.StringResources.FluidMillilitersName,
        } );

        /// <summary>
        /// Normal cubic metres per hour are shown as stored, independent of the gram-based airflow
        /// group.
        /// </summary>
        private static readonly ValueGroup normalAirflow = new ValueGroup( MeasureUnit.NormalAirflow, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.NormalCubicMetersPerHourUnit(),
            FnGetName = () => Resources2.StringResources.NormalCubicMetersPerHourName,
        } );

        /// <summary>
        /// Irradiance in watts per square metre is shown as stored.
        /// </summary>
        private static readonly ValueGroup irradiance = new ValueGroup( MeasureUnit.Irradiance, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.WattsPerSquareMeterUnit(),
            FnGetName = () => Resources2.StringResources.WattsPerSquareMeterName,
        } );

        /// <summary>
        /// Amp-seconds are shown as stored, separate from the other charge groups.
        /// </summary>
        private static readonly ValueGroup ampSeconds = new ValueGroup( MeasureUnit.AmpSeconds, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.AmpSecondsUnit(),
            FnGetName = () => Resources2.StringResources.AmpSecondsName,
        } );

        /// <summary>
        /// Short distance is stored in metres with a feet alternative via MetersToFeet, the same
        /// function the altitude group uses. A stored 10 reaches MetersToFeet as 10 in both groups,
        /// and only the strings differ.
        /// </summary>
        private static readonly ValueGroup shortDistance = new ValueGroup( MeasureUnit.ShortDistance, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.ShortDistanceMetersUnit(),
            FnGetName = () => Resources2.StringResources.ShortDistanceMetersName,
        },
            new ChannelSettings {
            FnConvert = UnitConversions.MetersToFeet,
            DisplayUnit = Resources2.StringResources.ShortDistanceFeetUnit(),
            FnGetName = () => Resources2.StringResources.ShortDistanceFeetName,
        } );

        /// <summary>
        /// Decibels are shown as stored.
        /// </summary>
        private static readonly ValueGroup decibels = new ValueGroup( MeasureUnit.Decibels, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.DecibelsUnit(),
            FnGetName = () => Resources2.StringResources.DecibelsName,
        } );

        /// <summary>
        /// Decibel-hertz is shown as stored, under its own strings.
        /// </summary>
        private static readonly ValueGroup decibelHertz = new ValueGroup( MeasureUnit.DecibelHertz, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.DecibelHertzUnit(),
            FnGetName = () => Resources2.StringResources.DecibelHertzName,
        } );

        /// <summary>
        /// Pixels are shown as stored.
        /// </summary>
        private static readonly ValueGroup pixels = new ValueGroup( MeasureUnit.Pixels, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.PixelsUnit(),
            FnGetName = () => Resources2.StringResources.PixelsName,
        } );

        /// <summary>
        /// Revolutions per second squared are shown as stored, separate from the degree-based
        /// angular acceleration group further down.
        /// </summary>
        private static readonly ValueGroup revsPerSecondSquared = new ValueGroup( MeasureUnit.RevsPerSecondSquared, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.RevsPerSecondSquaredUnit(),
            FnGetName = () => Resources2.StringResources.RevsPerSecondSquaredName,
        } );

        /// <summary>
        /// The second entry scales m/s to km/h and then reuses the km/h-to-mph conversion from the
        /// speed group. It does not use a conversion of its own.
        /// </summary>
        private static readonly ValueGroup speedPerRpm = new ValueGroup( MeasureUnit.SpeedPerRPM, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.MetersPerSecondPerRpmUnit(),
            FnGetName = () => Resources2.StringResources.MetersPerSecondPerRpmName,
        },
            new ChannelSettings {
            FnConvert = v => UnitConversions.KilometersPerHourToMilesPerHour( v * 3.6 ),
            DisplayUnit = Resources2.StringResources.MilesPerHourPerRpmUnit(),
            FnGetName = () => Resources2.StringResources.MilesPerHourPerRpmName,
        } );

        /// <summary>
        /// Inverse short distance is stored per metre, with a per-foot alternative from
        /// PerMeterToPerFoot. Because the unit is a reciprocal, this alternative cannot reuse
        /// MetersToFeet the way the short-distance group does.
        /// </summary>
        private static readonly ValueGroup inverseShortDistance = new ValueGroup( MeasureUnit.InverseShortDistance, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.PerMeterUnit(),
            FnGetName = () => Resources2.StringResources.PerMeterName,
        },
            new ChannelSettings {
            FnConvert = UnitConversions.PerMeterToPerFoot,
            DisplayUnit = Resources2.StringResources.PerFootUnit(),
            FnGetName = () => Resources2.StringResources.PerFootName,
        } );

        /// <summary>
        /// The second entry reuses the kilometre-to-mile conversion from the distance group and
        /// scales the result from metres. It does not use a conversion of its own.
        /// </summary>
        private static readonly ValueGroup energyEconomyDistancePerKilowattHour = new ValueGroup( MeasureUnit.EnergyEconomyDistancePerkWh, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.MetersPerKilowattHourUnit(),
            FnGetName = () => Resources2.StringResources.MetersPerKilowattHourName,
        },
                   new ChannelSettings {
            FnConvert = v => UnitConversions.KilometersToMiles( v ) / 1000,
            DisplayUnit = Resources2.StringResources.MilesPerKilowattHourUnit(),
            FnGetName = () => Resources2.StringResources.MilesPerKilowattHourName,
        } );

        /// <summary>
        /// Magnetic flux in microwebers is shown as stored.
        /// </summary>
        private static readonly ValueGroup magneticFluxMicroWebers = new ValueGroup( MeasureUnit.MagneticFluxMicroWebers, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.MicroWebersUnit(),
            FnGetName = () => Resources2.StringResources.MicroWebersName,
        } );

        /// <summary>
        /// Grams per cp are shown as stored, separate from the per-revolution and per-stroke mass
        /// groups.
        /// </summary>
        private static readonly ValueGroup massPerCp = new ValueGroup( MeasureUnit.MassPerCp, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.GramsPerCpUnit(),
            FnGetName = () => Resources2.StringResources.GramsPerCpName,
        } );

        /// <summary>
        /// Grams per stroke are shown as stored.
        /// </summary>
        private static readonly ValueGroup massPerStroke = new ValueGroup( MeasureUnit.MassPerStroke, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.GramsPerStrokeUnit(),
            FnGetName = () => Resources2.StringResources.GramsPerStrokeName,
        } );

        /// <summary>
        /// Positive kinetic energy has one entry with its own unit string and name.
        /// </summary>
        private static readonly ValueGroup positiveKineticEnergy = new ValueGroup( MeasureUnit.PositiveKineticEnergy, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.PositiveKineticEnergyUnit(),
            FnGetName = () => Resources2.StringResources.PositiveKineticEnergyName,
        } );


        /// <summary>
        /// Angular acceleration in degrees per second squared, kept apart from the
        /// revolutions-per-second-squared group with no conversion between them.
        /// </summary>
        private static readonly ValueGroup angularAcceleration = new ValueGroup( MeasureUnit.AngularAcceleration, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.DegreesPerSecondSquaredUnit(),
            FnGetName = () => Resources2.StringResources.DegreesPerSecondSquaredName,
        } );


        /// <summary>
        /// Pascals per second are shown as stored, separate from the large-pressure rate group.
        /// </summary>
        private static readonly ValueGroup smallPressureRate = new ValueGroup( MeasureUnit.SmallPressureRate, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.PascalsPerSecondUnit(),
            FnGetName = () => Resources2.StringResources.PascalsPerSecondName,
        } );

        /// <summary>
        /// Months are shown as stored, independent of the day and year groups.
        /// </summary>
        private static readonly ValueGroup months = new ValueGroup( MeasureUnit.Months, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.MonthsUnit(),
            FnGetName = () => Resources2.StringResources.MonthsName,
        } );

        /// <summary>
        /// The second entry reuses CelsiusToFahrenheit from the temperature group and subtracts the
        /// value at zero, so only the scale is applied to a rate.
        /// </summary>
        private static readonly ValueGroup temperatureRate = new ValueGroup( MeasureUnit.TemperatureRate, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.CelsiusPerSecondUnit(),
            FnGetName = () => Resources2.StringResources.CelsiusPerSecondName,
        },
         new ChannelSettings {
            FnConvert = v => UnitConversions.CelsiusToFahrenheit( v ) - UnitConversions.CelsiusToFahrenheit( 0 ),
            DisplayUnit = Resources2.StringResources.FahrenheitPerSecondUnit(),
            FnGetName = () => Resources2.StringResources.FahrenheitPerSecondName,
        } );

        /// <summary>
        /// Volts per second are shown as stored, separate from the volts group.
        /// </summary>
        private static readonly ValueGroup voltsPerSecond = new ValueGroup( MeasureUnit.VoltsPerSecond, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.VoltsPerSecondUnit(),
            FnGetName = () => Resources2.StringResources.VoltsPerSecondName,
        } );

        /// <summary>
        /// Picofarads form their own group with no conversion to the microfarad group below.
        /// </summary>
        private static readonly ValueGroup capacitancePicofarads = new ValueGroup( MeasureUnit.CapacitancepF, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.PicofaradsUnit(),
            FnGetName = () => Resources2.StringResources.PicofaradsName,
        } );

        /// <summary>
        /// Microfarads are shown as stored, separate from picofarads.
        /// </summary>
        private static readonly ValueGroup capacitanceMicrofarads = new ValueGroup( MeasureUnit.CapacitanceuF, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.MicrofaradsUnit(),
            FnGetName = () => Resources2.StringResources.MicrofaradsName,
        } );

        /// <summary>
        /// Rpm per second is shown as stored, a rate kept apart from the plain rpm group.
        /// </summary>
        private static readonly ValueGroup rpmRate = new ValueGroup( MeasureUnit.RPMRate, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.RpmPerSecondUnit(),
            FnGetName = () => Resources2.StringResources.RpmPerSecondName,
        } );

        /// <summary>
        /// Rpm per speed is stored per metre per second. Its alternative changes only the speed
        /// unit, to km/h, through its own function rather than by reusing the speed group's
        /// conversion.
        /// </summary>
        private static readonly ValueGroup rpmPerSpeed = new ValueGroup( MeasureUnit.RPMPerSpeed, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.RpmPerMetersPerSecondUnit(),
            FnGetName = () => Resources2.StringResources.RpmPerMetersPerSecondName,
        },
            new ChannelSettings {
            FnConvert = UnitConversions.RpmPerMetersPerSecondToRpmPerKilometersPerHour,
            DisplayUnit = Resources2.StringResources.RpmPerKilometersPerHourUnit(),
            FnGetName = () => Resources2.StringResources.RpmPerKilometersPerHourName,
        } );

        /// <summary>
        /// Density in kilograms per litre is shown as stored.
        /// </summary>
        private static readonly ValueGroup density = new ValueGroup( MeasureUnit.Density, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.KilogramsPerLiterUnit(),
            FnGetName = () => Resources2.StringResources.KilogramsPerLiterName,
        } );

        /// <summary>
        /// CO2 rate is stored in grams per kilometre with a grams-per-mile alternative.
        /// GramsPerKilometerToGramsPerMile receives the stored value directly.
        /// </summary>
        private static readonly ValueGroup co2Rate = new ValueGroup( MeasureUnit.CO2Rate, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.GramsCo2PerKilometerUnit(),
            FnGetName = () => Resources2.StringResources.GramsCo2PerKilometerName,
        },
        new ChannelSettings {
            FnConvert = UnitConversions.GramsPerKilometerToGramsPerMile,
            DisplayUnit = Resources2.StringResources.GramsCo2PerMileUnit(),
            FnGetName = () => Resources2.StringResources.GramsCo2PerMileName,
        } );

        /// <summary>
        /// Milligrams per second are shown as stored.
        /// </summary>
        private static readonly ValueGroup massflow = new ValueGroup( MeasureUnit.Massflow, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.MilligramsPerSecondUnit(),
            FnGetName = () => Resources2.StringResources.MilligramsPerSecondName,
        } );

        /// <summary>
        /// Large mass flow has a single entry with its own strings, unrelated to the milligram
        /// group above.
        /// </summary>
        private static readonly ValueGroup largeMassflow = new ValueGroup( MeasureUnit.LargeMassflow, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.LargeMassflowUnit(),
            FnGetName = () => Resources2.StringResources.LargeMassflowName,
        } );

        /// <summary>
        /// Short mass flow has a single entry with its own strings.
        /// </summary>
        private static readonly ValueGroup shortMassflow = new ValueGroup( MeasureUnit.ShortMassflow, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.ShortMassflowUnit(),
            FnGetName = () => Resources2.StringResources.ShortMassflowName,
        } );

        /// <summary>
        /// Grams per litre are shown as stored.
        /// </summary>
        private static readonly ValueGroup massConcentration = new ValueGroup( MeasureUnit.MassConcentration, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.GramsPerLiterUnit(),
            FnGetName = () => Resources2.StringResources.GramsPerLiterName,
        } );

        /// <summary>
        /// Cumulative energy per second is shown as stored under its own strings.
        /// </summary>
        private static readonly ValueGroup cumulativeEnergyPerSecond = new ValueGroup( MeasureUnit.CumulativeEnergyPerSecond, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.CumulativeEnergyPerSecondUnit(),
            FnGetName = () => Resources2.StringResources.CumulativeEnergyPerSecondName,
        } );

        /// <summary>
        /// Cumulative current in milliamp-hours per second, kept apart from the amp-hour version
        /// below.
        /// </summary>
        private static readonly ValueGroup cumulativeCurrentMilliampHoursPerSecond = new ValueGroup( MeasureUnit.CumulativeCurrentmAhPerSecond, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.CumulativeCurrentMilliampHoursPerSecondUnit(),
            FnGetName = () => Resources2.StringResources.CumulativeCurrentMilliampHoursPerSecondName,
        } );

        /// <summary>
        /// Cumulative current in amp-hours per second, separate from the milliamp-hour version
        /// above with no scaling between them.
        /// </summary>
        private static readonly ValueGroup cumulativeCurrentAmpHoursPerSecond = new ValueGroup( MeasureUnit.CumulativeCurrentAhPerSecond, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.CumulativeCurrentAmpHoursPerSecondUnit(),
            FnGetName = () => Resources2.StringResources.CumulativeCurrentAmpHoursPerSecondName,
        } );
        /// <summary>
        /// Energy per distance in watt-hours is the last group initialized, after which the static
        /// constructor assigns NoneUnit. It has a single Identity entry.
        /// </summary>
        private static readonly ValueGroup energyWhPerDistance = new ValueGroup( MeasureUnit.EnergyWhPerDistance, new ChannelSettings {
            FnConvert = UnitConversions.Identity,
            DisplayUnit = Resources2.StringResources.EnergyPerDistanceUnit(),
            FnGetName = () => Resources2.StringResources.EnergyPerDistanceName,
        } );
    }
}
