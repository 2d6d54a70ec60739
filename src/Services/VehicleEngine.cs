using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace __n4a64a107f0cb32536e5bce6c
{
    /// <summary>
    /// A vehicle the app knows: its identification and the folder its data is kept in.
    /// </summary>
    internal partial class Vehicle2
    {
        private readonly string key;
        private readonly string description;

        internal Vehicle2(string key, string description)
        {
            this.key = key;
            this.description = description;
        }

        /// <summary>The vehicle's key (its VIN where known).</summary>
        internal string GetKey() => key;

        /// <summary>The name of the vehicle's data folder.</summary>
        internal string GetFolderName() => key;

        /// <summary>The description shown to the user.</summary>
        internal string __n676ed0bd9956ea0524d443d3() => description;

        internal string GetDeviceName() => description;

        internal string GetDescriptor() => description;

        /// <summary>The build: year, make, model and engine where known, else the description.</summary>
        internal string GetDisplayName()
        {
            string build = string.Join(" ", new[] { Year > 0 ? Year.ToString() : null, Make, Model, Engine }.Where(p => !string.IsNullOrEmpty(p)));
            return build.Length > 0 ? build : description;
        }

        /// <summary>The vehicle's identification number.</summary>
        internal string Vin { get; set; }

        internal string Make { get; set; }

        internal string Model { get; set; }

        internal int Year { get; set; }

        /// <summary>The bus protocol the vehicle was last reached with.</summary>
        internal ConnectionTypes.ObdProtocol Protocol { get; set; }

        /// <summary>The enhanced network the vehicle is reached through, if any.</summary>
        internal ConnectionTypes.ObdProtocol? NetworkProtocol { get; set; }

        internal string NetworkName { get; set; }

        internal string __n27e6a922b4bf03616b53dcd2() => Vin;

        internal string __nf7671084eb62ff2ad534a1bf() => Make;

        internal string __na0c7189438dc159fd3f13bc5() => Model;

        internal string Engine { get; set; }

        internal string __nbe61be3dbdc914bffc80a55b() => Engine;

        internal int __nf28a7ef78b1e6a3d720fff9d() => Year;

        internal ConnectionTypes.ObdProtocol __n3ad5a28273ba4935faaf6fe5() => Protocol;

        /// <summary>The connection profile the vehicle is reached with: its key.</summary>
        internal string __nab039ddca7993866458c2b17() => key;

        internal ConnectionTypes.ObdProtocol? __n0b8e767ff99f5e490d955c76() => NetworkProtocol;

        internal string __n5e0f3303c56631002695b3de() => NetworkName;

        // The vehicle's connection under the names the feature viewer gives it.
        internal string GetDeviceProfile() => key;

        internal bool GetAutoConnect() => NetworkProtocol == null;

        internal string GetDeviceId() => Vin;

        internal string GetDataSource() => NetworkName;

        // The release of the parameter definitions the vehicle's make uses.
        internal string Version { get; set; }
        internal string Release { get; set; }
        internal string Signature { get; set; }
        internal string Comment { get; set; }
        internal DateTime FileDate { get; set; }
        internal string FileTag { get; set; }
    }

    /// <summary>How a vehicle being added is identified: eO, by the VIN the user typed.</summary>
    internal enum VehicleIdSource
    {
        ByVin
    }

    /// <summary>
    /// A vehicle build a VIN may stand for, offered when the VIN matches several: its details and
    /// whether enhanced add-ons cover its make.
    /// </summary>
    internal class Vehicle3
    {
        private readonly Vehicle2 details;

        internal Vehicle3(Vehicle2 details)
        {
            this.details = details;
        }

        internal Vehicle2 GetDetails() => details;

        internal bool IsEnhanced { get; private set; }

        /// <summary>Looks up whether an add-on family covers the make, and returns the build.</summary>
        internal Vehicle2 RetrieveEnhancedCoverageFlag()
        {
            var service = DescriptorService.GetInstance();
            string make = details.Make;
            IsEnhanced = service.__ne2ee9cbda7717001c3d506e4(make) || service.__n44c2bfa7ad82befcf4a38863(make) || service.__n140b5c5f161d4b22f81bf4f1(make);
            return details;
        }
    }

    /// <summary>
    /// The arguments of a finished scan: the message to show.
    /// </summary>
    internal class ScanCompletedEventArgs : EventArgs
    {
        private readonly string message;

        internal ScanCompletedEventArgs(string message)
        {
            this.message = message;
        }

        internal string GetMessage() => message;
    }

    /// <summary>
    /// Keeps track of the vehicles and of the one in use, loads a vehicle's data when it is
    /// selected, and scans the parameters it supports. Its events are handled by the subclass.
    /// </summary>
    internal abstract class VehicleManagerBase
    {
        protected readonly ConnectionTypes.__n42628d1218bfd5b6c3630f97 diagnosticContext;
        protected readonly __n4d7b3ef7300acf70c892d832.BillingService errorLog;
        private Vehicle2 current;
        private bool loading;
        private bool started;
        private EventHandler completed;

        protected VehicleManagerBase(ConnectionTypes.__n42628d1218bfd5b6c3630f97 context,
            __n4d7b3ef7300acf70c892d832.SessionManagerBase storage,
            ConnectionTypes.DistanceFormatter authentication,
            global::__nafd335e41d3bbca938bfd9e1.__n25dfd29c09617dcc9852281c logger,
            __n4d7b3ef7300acf70c892d832.BillingService preferences)
        {
            diagnosticContext = context;
            errorLog = preferences;
        }

        /// <summary>Raised when the vehicle in use has been loaded.</summary>
        internal event EventHandler Reset;

        internal void AddCompletedHandler(EventHandler handler) => completed += handler;

        /// <summary>Starts following the connection with the vehicle in use when the app last ran.</summary>
        internal void Start()
        {
            started = true;
            Vehicle2 stored = DescriptorCatalog.GetInUse();
            if (stored != null)
                SelectVehicle(stored, false);
        }

        /// <summary>
        /// Adds a vehicle by its name and VIN. A VIN whose pattern matches one stored build gives
        /// the vehicle that build; several give no build, and the candidates come out for a choice.
        /// </summary>
        internal Vehicle2 AddVehicle(string name, string vin, VehicleIdSource source, out bool multipleMatches, out List<Vehicle3> possibleVehicles)
        {
            ArgumentException.ThrowIfNullOrWhiteSpace(name);
            vin = vin.ToUpperInvariant();
            possibleVehicles = DescriptorCatalog.Lookup(vin);
            multipleMatches = possibleVehicles.Count > 1;
            var vehicle = new Vehicle2(vin, name.Trim()) { Vin = vin };
            if (possibleVehicles.Count == 1)
                TakeBuild(vehicle, possibleVehicles[0].GetDetails());
            else
                DescriptorCatalog.Store(vehicle);
            return vehicle;
        }

        /// <summary>Gives the vehicle the year, make, model and engine of the build, and stores it.</summary>
        internal void TakeBuild(Vehicle2 vehicle, Vehicle2 build)
        {
            vehicle.Year = build.Year;
            vehicle.Make = build.Make;
            vehicle.Model = build.Model;
            vehicle.Engine = build.Engine;
            DescriptorCatalog.Store(vehicle);
        }

        internal bool IsStarted => started;

        /// <summary>Whether a vehicle is being loaded, so no connection may start.</summary>
        internal bool IsLoadingVehicle() => loading;

        /// <summary>Waits, at most the given milliseconds, until no vehicle is being loaded.</summary>
        internal void WaitUntilVehicleLoaded(int milliseconds)
        {
            SpinWait.SpinUntil(() => !loading, milliseconds);
        }

        /// <summary>The vehicle in use, or null.</summary>
        internal Vehicle2 __nce7e445306329e40294bef5d() => current;

        internal Vehicle2 GetSession() => current;

        internal Vehicle2 GetCurrentVehicle() => current;

        internal Vehicle2 CurrentVehicle() => current;

        internal Vehicle2 GetSelectedVehicle() => current;

        internal Vehicle2 GetActiveVehicle() => current;

        internal Vehicle2 GetInterpreter() => current;

        /// <summary>Makes the vehicle the one in use (null for none) and loads it.</summary>
        internal void SelectVehicle(Vehicle2 vehicle, bool rescan)
        {
            DescriptorCatalog.SetInUse(vehicle);
            current = vehicle;
            loading = vehicle != null;
            OnLoadingChanged(EventArgs.Empty);
            loading = false;
            OnLoadingChanged(EventArgs.Empty);
            Reset?.Invoke(this, EventArgs.Empty);
            completed?.Invoke(this, EventArgs.Empty);
            if (rescan)
                OnRescanRequested(EventArgs.Empty);
        }

        /// <summary>Whether a vehicle is being loaded.</summary>
        protected bool IsLoading() => loading;

        /// <summary>Scans every parameter of the vehicle in use again.</summary>
        protected void RescanAllParameters(Action<ConnectionTypes.ScanProgress> progress, CancellationToken token)
        {
            diagnosticContext.ScanSupported(progress, token, true);
        }

        /// <summary>Scans the parameters of the vehicle in use not scanned yet.</summary>
        protected void ScanNewParameters(Action<ConnectionTypes.ScanProgress> progress, CancellationToken token)
        {
            diagnosticContext.ScanSupported(progress, token, false);
        }

        protected abstract void HandleError(Exception exception);

        /// <summary>Raised when a vehicle starts or ends loading.</summary>
        protected abstract void OnLoadingChanged(EventArgs args);

        /// <summary>Raised when the vehicle in use may want its parameters scanned.</summary>
        protected abstract void OnRescanRequested(EventArgs args);

        protected abstract void OnScanCompleted(ScanCompletedEventArgs args);

        /// <summary>Raised when a vehicle's data cannot be read while its engine runs.</summary>
        protected abstract void OnActivityStopped(EventArgs args);
    }
}

namespace ConnectionTypes
{
    /// <summary>The rules of a vehicle identification number.</summary>
    internal static class VinRules
    {
        /// <summary>Whether the text is a VIN: 17 letters and digits, without I, O and Q.</summary>
        internal static bool IsValidVin(string vin) =>
            vin != null && System.Text.RegularExpressions.Regex.IsMatch(vin, "^[A-HJ-NPR-Z0-9]{17}$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
    }
}
