using Dialogs;

namespace WelmeBex.Mobile.Applications
{
    /// <summary>A screen of the features chosen for the vehicle in use.</summary>
    public abstract class FeatureActivityBase : AndroidX.AppCompat.App.AppCompatActivity
    {
        /// <summary>
        /// Clears the chosen features of the vehicle's connection, so they are asked for again,
        /// and closes the screen.
        /// </summary>
        protected void ClearCodes()
        {
            AppBootstrap.Billing?.GetDiagnosticConnection()?.GetFeatureProvider().ClearCodes();
            Finish();
        }
    }
}
