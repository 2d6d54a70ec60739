using Android.Graphics;
using Android.Widget;
using Android.App;
using Android.OS;
using Android.Views;
using App;
using App.Location;
using Dialogs;

namespace WelmeBex.Mobile.Applications.Settings
{
    [Activity(Label = "Selected Vehicle Features")]
    public partial class VehicleFeatureViewerActivity : FeatureActivityBase
    {
        private LinearLayout m_DataLayout;
        private Button m_ClearButton;

        #region Initialization

        /// <summary>
        /// An inherited method that gets called when the activity is created
        /// </summary>
        /// <param name="savedInstanceState">App state information if this activity was reloaded</param>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Call base member
            base.OnCreate(savedInstanceState);

            // Set layout for this view
            SetContentView(Resource.Layout.vehicle_feature_viewer);

            // Store local reference to the layout and button for easier referencing
            m_DataLayout = FindViewById<LinearLayout>(Resource.Id.vehicleFeatures_LinearLayout);

            // The clear button starts disabled and is enabled only when the connected vehicle
            // reports features and no clear is running, so any path that skips those checks leaves
            // it off.
            m_ClearButton = FindViewById<Button>(Resource.Id.vehicleFeatures_clearButton);
            m_ClearButton.Enabled = false;
            m_ClearButton.Click += delegate
            {
                ClearCodes();
            };

            // Make sure the selected vehicle is still connected
            var vehicle = AppBootstrap.Engine.GetSelectedVehicle();
            // Every condition must hold before features are listed; if the vehicle, billing object
            // or connection is missing or disconnected, the screen stays empty with the button
            // disabled.
            if (vehicle != null && AppBootstrap.Billing != null)
            {
                var connection = AppBootstrap.Billing.GetDiagnosticConnection();
                if (connection != null && connection.IsConnected(vehicle.GetDeviceProfile(),
                    vehicle.GetAutoConnect(),
                    vehicle.GetDeviceId(),
                    vehicle.GetDataSource()))
                {
                    // Check for existing vehicle features
                    var vehicleFeature = connection.GetFeatureProvider();
                    // Features are listed only when no clear is in progress, so the list is left
                    // empty while a clear is running.
                    if (vehicleFeature.HasFeatures() && !vehicleFeature.IsClearInProgress()) {

                        // Update UI
                        m_ClearButton.Enabled = true;


                        var layoutInflater = (LayoutInflater)GetSystemService(StringTable.TextAt44522Len30());

                        // Read new values
                        foreach (string feature in vehicleFeature.GetFeatures()) {
                            // Each feature gets its own inflated row with no parent, and the row
                            // is attached to the data layout afterward.
                            var data = layoutInflater.Inflate(Resource.Layout.list_item_definition, null);

                            var featureTextView = data.FindViewById<TextView>(Resource.Id.definitionTextView);
                            featureTextView.Text = feature;

                            // Rows are appended in the order the provider returns features; an
                            // empty feature list adds nothing.
                            m_DataLayout.AddView(data);
                        }
                    }
                }
            }
        }
        #endregion Initialization
    }
}
