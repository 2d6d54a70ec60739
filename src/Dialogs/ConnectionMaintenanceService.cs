/*
 * Android service that gets position fixes either from the Google Play fused location client or,
 * when Play services are not available, from the platform LocationManager, and re-raises each fix
 * as a LocationChanged event carrying a LocationReading. OnCreate subscribes to the GPS and device
 * connection events and OnDestroy unsubscribes them; a connection change puts the service in the
 * foreground with an ongoing notification, and a disconnect takes it out. Callers get the instance
 * through the ServiceBinder returned by OnBind and then call StartLocationUpdates,
 * StopLocationUpdates or StopTracking. Both fix sources end up in the private OnLocationChanged
 * overload that raises the event.
 */
using Android.App;
using Android.Content;
using Android.Locations;
using Android.OS;
using Android.Gms.Location;
using Android.Gms.Common.Apis;
using Android.Runtime;
using System.Linq;
using Location2;

namespace Dialogs
{
    //*************************************************
    //Dialogs.LocationService
    //*************************************************
    [global::Android.App.ServiceAttribute(Label="ConnectionMaintenanceService", Enabled=true, ForegroundServiceType=global::Android.Content.PM.ForegroundService.TypeLocation | global::Android.Content.PM.ForegroundService.TypeConnectedDevice)]
    class LocationService : Service, Android.Locations.ILocationListener, IOnLocationChangedListener
    {
        //-------------------------------------------------
        //private members
        //-------------------------------------------------
        private readonly IBinder m_binder;
        /// <summary>
        /// Platform fallback state: the manager is set only when Play services are unavailable, and
        /// the provider is the name GetBestProvider chose.
        /// </summary>
        private LocationManager m_locationManager;
        private string m_locationProvider;
        /// <summary>
        /// Fused path state: the client and the callback registered with it are kept together so
        /// the same callback can be removed later.
        /// </summary>
        private FusedLocationProviderClient m_fusedLocationProvider;
        private FusedLocationProviderCallback m_fusedLocationProviderCallback;

        //-------------------------------------------------
        //public properties
        //-------------------------------------------------
        internal bool IsActive
        {
            // Reports true when either path has been set up, meaning a fused client exists or a
            // fallback provider name was chosen.
            get => (m_fusedLocationProvider != null) || (m_locationProvider != null);
        }

        //--------------------------------------------------
        //constructor - LocationService
        //--------------------------------------------------
        public LocationService()
        {
            // Created once per service instance; it holds a reference back to this service for
            // bound callers.
            m_binder = new ServiceBinder (this);
        }

        //---------------------------------------------------
        //public methods
        //---------------------------------------------------
        public override void OnCreate () {
            try {
#pragma warning disable BE0001 // It is now possible to pass a method directly where a delegate type and method are compatible
                // Each handler added here is removed in OnDestroy with the same method group, so
                // the connection objects do not keep this service alive after it is destroyed.
                AppBootstrap.Platform2.GetGpsConnection().ConnectionChanged +=OnConnectionChanged;
                AppBootstrap.Platform2.GetGpsConnection().LocationConnectionChanged +=OnLocationConnectionChanged;        
                AppBootstrap.Platform2.GetDeviceConnection().ConnectionChanged +=OnDeviceConnectionChanged;
#pragma warning restore BE0001 // It is now possible to pass a method directly where a delegate type and method are compatible
            }
            catch (System.Exception ex) {
                // Failures are reported rather than thrown, so service creation still completes.
                AppBootstrap.ErrorReporter.HandleException(ex);
            }
        }

        public override IBinder OnBind (Intent intent) {
            // Every bind returns the same binder instance.
            return m_binder;
        }

        public override void OnDestroy () {
            try {
                // Updates stop before the handlers are detached, so no fix or connection event
                // arrives halfway through teardown.
                StopLocationUpdates();
#pragma warning disable BE0001 // It is now possible to pass a method directly where a delegate type and method are compatible
                AppBootstrap.Platform2.GetGpsConnection().ConnectionChanged -=OnConnectionChanged;      
                AppBootstrap.Platform2.GetGpsConnection().LocationConnectionChanged -=OnLocationConnectionChanged;    
                AppBootstrap.Platform2.GetDeviceConnection().ConnectionChanged -=OnDeviceConnectionChanged; 
#pragma warning restore BE0001 // It is now possible to pass a method directly where a delegate type and method are compatible
            }
            catch (System.Exception ex) {
                AppBootstrap.ErrorReporter.HandleException(ex);
            }
        }

        internal void StartLocationUpdates()
        {
            // Play services decide the path: the fused client when available, otherwise the
            // platform manager.
            if (PlayServicesChecker.CheckPlayServices(this).IsAvailable)
            {
				m_fusedLocationProvider = LocationServices.GetFusedLocationProviderClient(this);
                m_fusedLocationProviderCallback = new FusedLocationProviderCallback (this);
				// High accuracy, with a regular interval of 1000 ms and no faster than one fix
				// every 500 ms.
				LocationRequest locationRequest = LocationRequest.Create().SetPriority(LocationRequest.PriorityHighAccuracy).SetInterval(1000).SetFastestInterval(500);
				m_fusedLocationProvider.RequestLocationUpdates(locationRequest, m_fusedLocationProviderCallback, null);            
            }
            else
                if (m_locationManager == null) {
                    // The service name comes from the string table; the as-cast leaves the field
                    // null if the result is not a LocationManager, and then nothing is requested.
                    m_locationManager = Android.App.Application.Context.GetSystemService (global::App.StringTable.LocationServiceName()) as LocationManager;
                    if (m_locationManager != null)
                    {
                        Criteria criteriaForLocationService = new Criteria();
                        criteriaForLocationService.Accuracy = Accuracy.Fine;
                        criteriaForLocationService.AltitudeRequired=false;
                        criteriaForLocationService.BearingRequired=false;
                        criteriaForLocationService.CostAllowed=true;
                        criteriaForLocationService.PowerRequirement=global::Android.Locations.Power.NoRequirement;
                        // Passing true limits the choice to enabled providers; the result is null
                        // when none matches the criteria.
                        m_locationProvider = m_locationManager.GetBestProvider(criteriaForLocationService,true);
                        if (IsActive == true) {
                            // The interval is cast to long because RequestLocationUpdates takes it
                            // in milliseconds as a long.
                            m_locationManager.RequestLocationUpdates(m_locationProvider, (long)LocationSettings.UpdateInterval, LocationSettings.MinUpdateDistance, this);
                        }
                    }
                }
        }

        internal void StopLocationUpdates()
        {
            // The field is cleared before the teardown calls, so IsActive no longer counts the
            // fused client even if removal throws.
            FusedLocationProviderClient fused_provider = m_fusedLocationProvider;
            m_fusedLocationProvider = null;
            if (fused_provider != null)
            {
                // The callback must be the same instance that was registered, or the client keeps
                // delivering to it.
                fused_provider.RemoveLocationUpdates(m_fusedLocationProviderCallback);
                m_fusedLocationProviderCallback = null;
                fused_provider.Dispose();
            }
            else
            {
                // The manager is torn down only when no fused client was active, matching the
                // either-or choice in StartLocationUpdates.
                LocationManager manager = m_locationManager;
                m_locationManager = null;
                if (manager != null)
                {
                    manager.RemoveUpdates(this);
                    manager.Dispose();
                }
            }
        }

        internal void StopTracking()
        {
            StopLocationUpdates();

            // True also removes the ongoing notification; StopSelf then ends the service after
            // updates have stopped.
            StopForeground(true);
            StopSelf();
        
        }

        //-------------------------------------------------
        //event handlers
        //-------------------------------------------------
        private void OnConnectionChanged(object sender, System.EventArgs args) {
            try {
                // The notifier builds the notification and returns the id that StartForeground
                // needs, so every connection change posts the foreground notification again.
                var res = ConnectionNotifier.Instance.BuildOngoingNotification(this, out Notification notification);
                StartForeground(res, notification);
            }
            catch (System.Exception ex) {
                AppBootstrap.ErrorReporter.HandleException(ex);
            }
        }

        private void OnLocationConnectionChanged(object sender, ConnectionTypes.LocationConnectionEventArgs args) {
            try {
                // Only a disconnect changes state here; a reconnect is handled through
                // OnConnectionChanged.
                if (!args.Connected) {
                    StopForeground(true);
                }
            }
            catch (System.Exception ex) {
                AppBootstrap.ErrorReporter.HandleException(ex);
            }
        }

        private void OnDeviceConnectionChanged(object sender, ConnectionTypes.ConnectionChangedEventArgs args) {
            try {
                // A device disconnect likewise removes the foreground notification and keeps the
                // service running.
                if (!args.Connected) {
                    StopForeground(true);
                }
            }
            catch (System.Exception ex) {
                AppBootstrap.ErrorReporter.HandleException(ex);
            }
        }
        //--------------------------------------------------
        //member class - FusedLocationProviderCallback
        //--------------------------------------------------
        private class FusedLocationProviderCallback: LocationCallback
        {
            /// <summary>
            /// Receives each converted fix; the service passes itself, so fixes reach its
            /// LocationChanged event.
            /// </summary>
            readonly IOnLocationChangedListener locationChangedListener;

            public FusedLocationProviderCallback(IOnLocationChangedListener listener) {
                locationChangedListener = listener;
            }

            /// <summary>
            /// Availability changes are ignored; only actual results are forwarded.
            /// </summary>
            public override void OnLocationAvailability (LocationAvailability locationAvailability) {
            }

            public override void OnLocationResult (LocationResult result) {
                // Only the first location of a batch is used, so later ones in the same result are
                // dropped, and an empty batch raises nothing.
                Android.Locations.Location location = result.Locations.FirstOrDefault ();
                if (location != null)
                {
                    // Copies the six position fields into the app's own reading type, the same
                    // mapping the platform listener uses.
                    Location2.LocationReading args  = new Location2.LocationReading ();
                    args.Longitude = location.Longitude;
                    args.Latitude = location.Latitude;
                    args.Altitude = location.Altitude;
                    args.Bearing = location.Bearing;
                    args.Speed = location.Speed;
                    args.Accuracy=
                       location.Accuracy;
                    locationChangedListener.OnLocationChanged(args);
                }
            }
        }

        //----------------------------------------------------
        //ILocationListener interface implementation
        //----------------------------------------------------
        public void OnLocationChanged (Android.Locations.Location location)
        {
            try {
                // Platform LocationManager fixes come in here and are converted the same way as
                // fused fixes.
                Location2.LocationReading args  = new Location2.LocationReading ();
                args.Longitude = location.Longitude;
                args.Latitude = location.Latitude;
                args.Altitude = location.Altitude;
                args.Bearing = location.Bearing;
                args.Speed = location.Speed;
                args.Accuracy= location.Accuracy;
                OnLocationChanged(new Location2.LocationEventArgs(args));
            }
            catch (System.Exception ex) {
                // Exceptions are reported rather than thrown back to the platform listener
                // callback.
                AppBootstrap.ErrorReporter.HandleException(ex);
            }
        }

        /// <summary>
        /// Provider status changes are ignored, so a provider that is later disabled is not
        /// replaced.
        /// </summary>
        public void OnProviderDisabled (string provider) {}
        public void OnProviderEnabled (string provider) {}
        public void OnStatusChanged (string provider, Android.Locations.Availability status, Android.OS.Bundle extras) {}

        //----------------------------------------------------
        //IOnLocationChangedListener interface implementation
        //----------------------------------------------------
        public event System.EventHandler<Location2.LocationEventArgs> LocationChanged;
        /// <summary>
        /// Entry point used by FusedLocationProviderCallback; it wraps the reading and joins the
        /// common raising path.
        /// </summary>
        public void OnLocationChanged (Location2.LocationReading location) 
        {
            OnLocationChanged(new Location2.LocationEventArgs(location));
        }

        private void OnLocationChanged (Location2.LocationEventArgs location)
        {
            // Copying to a local means a handler removed between the null check and the call
            // cannot cause a null invocation.
            System.EventHandler<Location2.LocationEventArgs> LocationChanged = this.LocationChanged;
            if (LocationChanged != null) LocationChanged(this,location);
        }



    }
    //*******************************************************
    //Dialogs.ServiceBinder
    //*******************************************************
    class ServiceBinder : Binder
    {
        /// <summary>
        /// Keeps the service that OnBind hands to bound callers.
        /// </summary>
        internal ServiceBinder (LocationService service) {
            Service = service;
        }
        /// <summary>
        /// Set only by the constructor, so a binder always points at the service that created it.
        /// </summary>
        internal LocationService Service { private set; get; }
    }

}
