/*
 * Wraps an AndroidX activity-result launcher so code can start an activity from an intent and get
 * the result back together with the panel that asked for it. The constructor registers this object
 * as the result callback, LaunchIntent stores the callback and panel before launching, and
 * OnActivityResult forwards only OK results.
 */
using System;

using Android.App;
using Android.Content;
using AndroidX.Activity.Result;
using AndroidX.Activity.Result.Contract;

using App.Location;

namespace i {
    [c.ComponentName("dgeddged")]
    internal class dgeddged : Java.Lang.Object, IActivityResultCallback {
        private ActivityResultLauncher launcher;
        private IActivityResultCaller caller;
        private Action<ActivityResult, PanelBase> callback;
        private PanelBase panel;

        internal dgeddged(IActivityResultCaller resultCaller) {
            caller = resultCaller;
            launcher = caller.RegisterForActivityResult(new ActivityResultContracts.StartActivityForResult(), this);
        }

        /// <summary>
        /// Only one callback and panel are held, so a second launch before a result arrives
        /// replaces them and the earlier result goes to the newer callback.
        /// </summary>
        internal void LaunchIntent(Intent intent, PanelBase requestingPanel, Action<ActivityResult, PanelBase> onResult) {
            callback = onResult;
            panel = requestingPanel;
            launcher.Launch(intent);
        }

        public void OnActivityResult(Java.Lang.Object result) {
            try {
                ActivityResult activityResult = result as ActivityResult;
                // Cancelled or other non-OK results are dropped without calling the callback.
                if (activityResult != null && activityResult.ResultCode == (int)Result.Ok) {
                    callback?.Invoke(activityResult, panel);
                }
            } catch (Exception ex) {
                Dialogs.AppBootstrap.ErrorReporter.Report(ex);
            }
        }

        internal void Unregister() {
            ActivityResultLauncher current = launcher;
            // The field is cleared first, so a repeated Unregister call skips the launcher.
            launcher = null;
            if (current != null) {
                current.Unregister();
            }
            caller = null;
            callback = null;
        }
    }
}
