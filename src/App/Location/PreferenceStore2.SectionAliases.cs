using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Location
{
    /// <summary>
    /// The callers know the sections also under other names.
    /// </summary>
    partial class PreferenceStore2
    {
        internal PreferenceStore cZa => general;

        /// <summary>The vehicle information screen's options (kept for the run: their key is not known).</summary>
        internal VehicleInformationOptions VehicleInformation { get; } = new VehicleInformationOptions();

        internal class VehicleInformationOptions
        {
            /// <summary>Whether the screen warns before it reads.</summary>
            internal bool ShowWarning { get; set; } = true;
        }

        internal ConnectionPreferences cZA => connection;

        internal ConnectionPreferences Account => connection;

        internal DevicePreferences Logging => device;

        internal PreferenceStore Current => general;

        internal PreferenceStore Settings => general;

        internal ConnectionPreferences Connection => connection;

        internal ConnectionPreferences ApplicationSettings => connection;

        internal DevicePreferences Device => device;

        internal ConfigFileStore ConfigFiles => logging;

        internal ConnectionPreferences Display => connection;

        /// <summary>
        /// The releases of parameter definitions the settings refer to: make, version, release.
        /// The settings refer to none.
        /// </summary>
        internal IEnumerable<Tuple<string, string, string>> GetReleaseMap() => Enumerable.Empty<Tuple<string, string, string>>();
    }
}
