/*
 * A progress dialog built on AlertDialog that inflates a simple or detailed layout and keeps
 * references to its progress bar and text views. It runs an optional action when dismissed.
 * DialogManager stores one and updates it through SetStatusMessage.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Dialogs
{
    [global::UiComponents.ComponentNameAttribute("padad")]
    internal class padad : AlertDialog
    {
        private readonly TextView messageText;
        private readonly ProgressBar progressBar;
        private readonly TextView percentText;
        private readonly TextView percentOfText;

        /// <summary>
        /// Constructor the Android binding runtime uses to wrap an existing Java dialog; no layout
        /// is inflated.
        /// </summary>
        protected padad(nint javaReference, Android.Runtime.JniHandleOwnership transfer) :
            base(javaReference, transfer)
        {
        }

        internal padad(Context context) : base(context)
        {
        }

        internal padad(Context context, ProgressStyle type, System.Action dismissAction = null) : base(context)
        {
            LayoutInflater inflater = (LayoutInflater)context.GetSystemService(global::App.StringTable.TextAt44522Len30());

            // Any style other than Detailed gets the simple layout.
            int i = type == ProgressStyle.Detailed
                ? Resource.Layout.progress_detailed
                : Resource.Layout.progress_simple;

            View layout = inflater.Inflate(i, null);
            this.progressBar = layout.FindViewById<ProgressBar>(Resource.Id.progress_bar);
            SetView(layout);
            // Touches outside the dialog do not cancel it.
            SetCanceledOnTouchOutside(false);
            Window.SetFlags(Android.Views.WindowManagerFlags.Fullscreen, Android.Views.WindowManagerFlags.Fullscreen);
            this.messageText = layout.FindViewById<TextView>(Resource.Id.progress_message);
            // Hidden until SetStatusMessage supplies non-empty text.
            this.messageText.Visibility = ViewStates.Gone;
            // Percent labels exist only in the detailed layout. In Simple mode these fields stay
            // null and SetProgressValue skips them.
            if (type == ProgressStyle.Detailed)
            {
                this.percentText = layout.FindViewById<TextView>(Resource.Id.progress_percent);
                this.percentOfText = layout.FindViewById<TextView>(Resource.Id.progress_percent_of);
            }

            if (dismissAction != null)
            {
                // The action runs on each dismissal, from code or from the user, and its
                // exceptions are logged rather than escaping the dismiss callback.
                this.DismissEvent += delegate
                {
                    try
                    {
                        dismissAction?.Invoke();
                    }
                    catch (System.Exception ex)
                    {
                        AppBootstrap.ErrorReporter.LogException(ex);
                    }
                };
            }
        }

        internal int Progress
        {
            get { return this.progressBar.Progress; }
            // Routed through SetProgressValue so the percent labels change together with the bar.
            set { SetProgressValue(value); }
        }

        internal void SetStatusMessage(string message)
        {
            this.messageText.Text = message;
            // Null or empty text collapses the line. For example, SetStatusMessage("") after a
            // message clears the text and removes the row.
            if (string.IsNullOrEmpty(message))
            {
                this.messageText.Visibility = ViewStates.Gone;
            }
            else
            {
                this.messageText.Visibility = ViewStates.Visible;
            }
        }

        internal void SetProgressValue(int value)
        {
            this.progressBar.Progress = value;
            if (this.percentText != null)
            {
                // Both labels are formatted from the same value with string-table formats: for a
                // value of 40 the bar is set to 40 and each label gets 40 substituted.
                this.percentText.Text = string.Format(global::App.StringTable.ewh(), value);
            }

            if (this.percentOfText != null)
            {
                this.percentOfText.Text = string.Format(global::App.StringTable.ewi(), value);
            }
        }

        internal enum ProgressStyle
        {
            Simple = 0,
            Detailed = 1
        }
    }
}
