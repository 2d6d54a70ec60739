namespace App.Fragments
{
    partial class FreezeFrameFragment
    {
        Android.Widget.ProgressBar progressBar;
        Android.Widget.TextView titleView;
        /// <summary>
        /// A reference field, so it starts null until something assigns it.
        /// </summary>
        ConnectionTypes.FreezeFrameCollection loadedFreezeFrames;
    }
}
