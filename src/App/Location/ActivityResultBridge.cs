/*
 * Lets code start an activity and get its result through a C# delegate instead of a Java callback.
 * The constructor registers the bridge itself as the callback of a StartActivityForResult
 * launcher. StartForResult stores the handler and launches, OnActivityResult hands the result to
 * that handler, and Release unregisters the launcher.
 */
using Android.Content;
using AndroidX.Activity.Result;
using AndroidX.Activity.Result.Contract;
using Java.Lang;
using System;
using Dialogs;

namespace App.Location
{
    [global::UiComponents.ComponentName("arcl")]
    class ActivityResultBridge : Java.Lang.Object, AndroidX.Activity.Result.IActivityResultCallback
    {
        AndroidX.Activity.Result.ActivityResultLauncher launcher;
        AndroidX.Activity.Result.IActivityResultCaller caller;
        Action<ActivityResult> resultHandler;

        internal ActivityResultBridge(AndroidX.Activity.Result.IActivityResultCaller resultCaller)
        {
            caller = resultCaller;
            launcher = caller.RegisterForActivityResult(new ActivityResultContracts.StartActivityForResult(), this);
        }

        internal void StartForResult(Intent intent, Action<ActivityResult> handler)
        {
            // Only one handler is held, so a second launch before the first result arrives
            // replaces the earlier handler.
            resultHandler = handler;
            launcher.Launch(intent);
        }

        public void OnActivityResult(Java.Lang.Object result)
        {
            try
            {
                if (result is ActivityResult r)
                {
                    resultHandler?.Invoke(r);
                }
            }
            catch (System.Exception e)
            {
                // Handler exceptions are reported here rather than thrown back into the Java
                // callback.
                AppBootstrap.ErrorReporter.Report(e);
            }
        }

        internal void Release()
        {
            var l = launcher;
            launcher = null;
            l?.Unregister();
            caller = null;
            resultHandler = null;
        }
    }
}
