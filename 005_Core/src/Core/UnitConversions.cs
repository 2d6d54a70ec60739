namespace Core
{
    /// <summary>
    /// Conversion utility class.
    /// </summary>
    public static class UnitConversions
    {
        private static readonly double litersPerGallon = 3.785412;
        private static readonly double litersPerImperialGallon = 4.54609;
        private static readonly double kilometersPerLiterPerMilePerGallon = 0.425144;
        private static readonly double kilometersPerStatute_mile = 1.609344;
        /// <summary>
        /// Equals 1 / 1.609344, the reciprocal of kilometersPerStatute_mile.
        /// </summary>
        internal static readonly double milesPerKilometer = 0.621371192237334;
        private static readonly double feetPerStatuteMile = 5280d;
        private static readonly double kilowattsPerMetricHorsepower = 0.73549875;
        private static readonly double kilowattsPerHorsepower = 0.74569987158227;
        /// <summary>
        /// Horsepower per metric horsepower, about 0.98632 from 0.73549875 divided by 0.74569987.
        /// </summary>
        private static readonly double horsepowerPerMetricHorsepower = kilowattsPerMetricHorsepower / kilowattsPerHorsepower;
        private static readonly double poundFeetPerNewtonMeter = 0.737562149277;
        private static readonly double kilogramMetersPerNewtonMeter = 0.10197162129779283;
    }
}
