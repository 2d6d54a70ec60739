namespace App.Vehicle
{
    partial class ReadinessFragment
    {
        Android.Widget.ProgressBar progressBar;
        /// <summary>
        /// global:: makes the name resolve from the root namespace, not from one nested under App.
        /// </summary>
        global::ConnectionTypes.MonitorStatus currentStatus;
    }
}
