using System;
using System.Globalization;
using ErrorEventArgs = Reporting.ErrorEventArgs;
using WelmeBex.Services;

namespace __n4d7b3ef7300acf70c892d832
{
    /// <summary>The store of the values a session reads; SessionManager is the one kind.</summary>
    internal abstract class __n7c2f2290b282a9630f38a244
    {
    }
}

namespace Sensors
{
    /// <summary>
    /// The session that reads values from the vehicle for the screens that show them.
    /// </summary>
    internal class SessionManager : __n4d7b3ef7300acf70c892d832.__n7c2f2290b282a9630f38a244
    {
        private static bool sharedMode;
        private readonly ConnectionTypes.__n42628d1218bfd5b6c3630f97 context;
        private bool sessionMode;
        private CultureInfo culture;
        private EventHandler<ErrorEventArgs> errorHandlers;

        internal SessionManager(ConnectionTypes.__n42628d1218bfd5b6c3630f97 context, WelmeBexWCFServiceClient client, bool sessionMode)
        {
            this.context = context;
            this.sessionMode = sessionMode;
        }

        internal static bool SharedMode => sharedMode;

        /// <summary>Whether the screens share one set of requested values.</summary>
        internal static void SetSharedMode(bool value) => sharedMode = value;

        internal void SetSessionMode(bool value) => sessionMode = value;

        internal void SetCulture(CultureInfo value) => culture = value;

        internal void AddErrorHandler(EventHandler<ErrorEventArgs> handler) => errorHandlers += handler;

        protected void OnError(Exception exception) => errorHandlers?.Invoke(this, new ErrorEventArgs(exception));

        private bool polling = true;

        internal bool IsPolling => polling;

        /// <summary>Stops every reading screens asked for.</summary>
        internal void StopAllActivities()
        {
        }

        internal void Stop() => StopAllActivities();

        /// <summary>Stops the readings before a connection starts.</summary>
        internal void __n56a920d9f2bdb7f5b65774ee() => StopAllActivities();

        /// <summary>Pauses (false) or resumes (true) the readings.</summary>
        internal void __n463a7af7dea7a6c0f520218d(bool value) => polling = value;

        /// <summary>Starts the readings once the vehicle is connected.</summary>
        internal void __na58e8cbaf1be5ac7817c63b3() => polling = true;
    }
}

namespace ConnectionTypes
{
    /// <summary>
    /// Turns the distances and fuel the session reads into trip figures.
    /// </summary>
    internal class DistanceFormatter
    {
        private EventHandler<ErrorEventArgs> failureHandlers;

        internal DistanceFormatter(Sensors.SessionManager session, __n42628d1218bfd5b6c3630f97 context)
        {
        }

        internal void AddFailureHandler(EventHandler<ErrorEventArgs> handler) => failureHandlers += handler;

        /// <summary>A distance in kilometres in the unit system's distance unit.</summary>
        internal static double Convert(double kilometers, Core.UnitSystem unit) =>
            unit == Core.UnitSystem.Alternate ? Core.UnitConversions.KilometersToMiles(kilometers) : kilometers;

        internal static string GetUnitName(Core.UnitSystem unit) =>
            unit == Core.UnitSystem.Alternate ? Resources2.StringResources.MilesUnit() : Resources2.StringResources.KilometersUnit();
    }
}
