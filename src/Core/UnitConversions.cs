/*
 * Converts readings from the units a vehicle reports into display units, each method scaling its
 * argument by the read-only constants declared at the top and keeping no other state. Static
 * initializers run in textual order, so a derived constant such as horsepowerPerMetricHorsepower
 * must stay below the fields it is computed from. Divisions are done in double, so a zero argument
 * to a method that divides by it gives infinity rather than throwing.
 */
namespace Core
{
    /// <summary>
    /// Conversion utility class.
    /// </summary>
    public static class UnitConversions
    {
        private static readonly double litersPerGallon = 3.785412;
        private static readonly double litersPerImperialGallon = 4.54609;
        /// <summary>
        /// Equals 1.609344 / 3.785412, kilometers per mile over liters per US gallon, so
        /// multiplying L/100 km by it lets one division yield mpg.
        /// </summary>
        private static readonly double kilometersPerLiterPerMilePerGallon = 0.425144;
        private static readonly double kilometersPerStatute_mile = 1.609344;
        /// <summary>
        /// Equals 1 / 1.609344, the reciprocal of kilometersPerStatute_mile.
        /// </summary>
        internal static readonly double milesPerKilometer = 0.621371192237334;
        /// <summary>
        /// Together with kilometersPerStatute_mile this gives feet per meter: 5280 / 1609.344,
        /// about 3.28084.
        /// </summary>
        private static readonly double feetPerStatuteMile = 5280d;
        private static readonly double kilowattsPerMetricHorsepower = 0.73549875;
        private static readonly double kilowattsPerHorsepower = 0.74569987158227;
        /// <summary>
        /// Horsepower per metric horsepower, about 0.98632 from 0.73549875 divided by 0.74569987.
        /// </summary>
        private static readonly double horsepowerPerMetricHorsepower = kilowattsPerMetricHorsepower / kilowattsPerHorsepower;
        private static readonly double poundFeetPerNewtonMeter = 0.737562149277;
        private static readonly double kilogramMetersPerNewtonMeter = 0.10197162129779283;
        /// <summary>
        /// Meters per second squared in one g, the divisor that turns an acceleration into g.
        /// </summary>
        private static readonly double standardGravity = 9.80665;
        private static readonly double kilopascalsPerBar = 100d;
        private static readonly double psiPerKilopascal = 0.1450377;
        private static readonly double inchesOfMercuryPerKilopascal = 0.2952998;
        private static readonly double kilogramsPerPound = 0.45359237;
        /// <summary>
        /// The density of petrol, by which a fuel volume rate becomes a mass rate.
        /// </summary>
        private static readonly double fuelDensityKilogramsPerLiter = 0.745;

        /// <summary>
        /// Returns the value unchanged: the entry in the unit a reading already arrives in.
        /// </summary>
        public static double Identity(double value)
        {
            return value;
        }

        public static double KilometersPerHourToMilesPerHour(double value)
        {
            // 100 km/h gives about 62.14 mph.
            return value * milesPerKilometer;
        }

        public static double KilometersToMiles(double value)
        {
            return value * milesPerKilometer;
        }

        public static double KilometersToMeters(double value)
        {
            return value * 1000d;
        }

        /// <summary>
        /// Feet per mile over meters per mile: 1 m gives about 3.28084 ft.
        /// </summary>
        public static double MetersToFeet(double value)
        {
            return value * feetPerStatuteMile / (kilometersPerStatute_mile * 1000d);
        }

        /// <summary>
        /// The inverse of MetersToFeet, so a value per meter is multiplied by about 0.3048 meters
        /// per foot.
        /// </summary>
        public static double PerMeterToPerFoot(double value)
        {
            return value * kilometersPerStatute_mile * 1000d / feetPerStatuteMile;
        }

        public static double KilometersPerHourPerSecondToMilesPerHourPerSecond(double value)
        {
            return value * milesPerKilometer;
        }

        public static double KilometersPerHourPerSecondToMilliG(double value)
        {
            // Dividing by 3.6 turns km/h per second into m/s², then by g and times 1000: 1 km/h/s
            // gives about 0.2778 m/s², 0.02833 g, 28.3 mG.
            return value / 3.6d / standardGravity * 1000d;
        }

        public static double CelsiusToFahrenheit(double value)
        {
            // 100 °C gives 212 °F, and -40 maps to -40.
            return value * 9d / 5d + 32d;
        }

        public static double KilopascalsToAlternatePressure(double value)
        {
            // 101.325 kPa gives 1.01325 bar.
            return value / kilopascalsPerBar;
        }

        public static double KilopascalsToPsi(double value)
        {
            return value * psiPerKilopascal;
        }

        public static double KilopascalsToInchesOfMercury(double value)
        {
            return value * inchesOfMercuryPerKilopascal;
        }

        public static double PascalsToInchesOfMercury(double value)
        {
            // Pascals are first brought to kilopascals so the kilopascal factor applies.
            return value / 1000d * inchesOfMercuryPerKilopascal;
        }

        public static double PascalsToKilopascals(double value)
        {
            return value / 1000d;
        }

        public static double LitersToUsGallons(double value)
        {
            return value / litersPerGallon;
        }

        public static double LitersToImperialGallons(double value)
        {
            return value / litersPerImperialGallon;
        }

        /// <summary>
        /// L/100 km and mpg are reciprocal: 8 L/100 km gives about 29.4 mpg (US).
        /// </summary>
        public static double LitersPer100KilometersToMpgUs(double value)
        {
            return 100d / (value * kilometersPerLiterPerMilePerGallon);
        }

        public static double LitersPer100KilometersToMpgImperial(double value)
        {
            // 8 L/100 km gives 454.609 / 12.875, about 35.31 mpg (imperial).
            return 100d * litersPerImperialGallon / (value * kilometersPerStatute_mile);
        }

        public static double LitersPer100KilometersToKilometersPerLiter(double value)
        {
            // 8 L/100 km gives 12.5 km/L.
            return 100d / value;
        }

        public static double LitersPerHourToKilogramsPerHour(double value)
        {
            // A volume rate becomes a mass rate through the petrol density: 10 L/h gives 7.45
            // kg/h.
            return value * fuelDensityKilogramsPerLiter;
        }

        public static double LitersPerHourToPoundsPerHour(double value)
        {
            // 10 L/h gives 7.45 kg/h, then divided by 0.45359237 gives about 16.42 lb/h.
            return value * fuelDensityKilogramsPerLiter / kilogramsPerPound;
        }

        public static double GramsPerSecondToPoundsPerMinute(double value)
        {
            // Seconds to minutes, then grams to kilograms, then kilograms to pounds: 10 g/s gives
            // 0.6 kg/min, about 1.323 lb/min.
            return value * 60d / 1000d / kilogramsPerPound;
        }

        public static double GramsToPounds(double value)
        {
            return value / 1000d / kilogramsPerPound;
        }

        public static double WattsToKilowatts(double value)
        {
            return value / 1000d;
        }

        public static double ElectricWattsToKilowatts(double value)
        {
            return value / 1000d;
        }

        public static double WattsToMetricHorsepower(double value)
        {
            // 1000 W gives 1 kW, then about 1.3596 metric horsepower.
            return value / 1000d / kilowattsPerMetricHorsepower;
        }

        public static double NewtonMetersToFootPounds(double value)
        {
            return value * poundFeetPerNewtonMeter;
        }

        public static double NewtonMetersToKilogramMeters(double value)
        {
            return value * kilogramMetersPerNewtonMeter;
        }

        public static double GramsPerKilometerToGramsPerMile(double value)
        {
            // Grams per kilometer times kilometers per mile: 100 g/km gives about 160.93 g/mile.
            return value * kilometersPerStatute_mile;
        }

        public static double RevsPerDistanceToImperial(double value)
        {
            return value * kilometersPerStatute_mile;
        }

        public static double RpmPerMetersPerSecondToRpmPerKilometersPerHour(double value)
        {
            // One m/s equals 3.6 km/h, so a rate per m/s is divided by 3.6: 36 gives 10.
            return value / 3.6d;
        }
    }
}
