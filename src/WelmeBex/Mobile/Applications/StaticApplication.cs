using System;
using Android.App;
using Android.OS;
using Android.Runtime;
using App.Location;
using Dialogs;

namespace WelmeBex.Mobile.Applications
{
    /// <summary>
    /// The application: it starts the app's services and keeps track of the activity the user sees.
    /// </summary>
    [Application]
    public class StaticApplication : Application, Application.IActivityLifecycleCallbacks
    {
        private static Activity currentActivity;
        private static bool inForeground;

        public StaticApplication(IntPtr handle, JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        /// <summary>The activity in front, or null while none is resumed.</summary>
        internal static Activity cZc => currentActivity;

        internal static Activity CurrentActivity => currentActivity;

        internal static Activity DefaultActivity => currentActivity;

        /// <summary>The application context.</summary>
        internal static Android.Content.Context cZb => Context;

        /// <summary>Whether an activity of the app is in front.</summary>
        internal static bool IsInForeground => inForeground;

        public override void OnCreate()
        {
            base.OnCreate();
            RegisterActivityLifecycleCallbacks(this);
            // The app's version (AppPath: the error reports and the debug e-mail) is the package's.
            AppBootstrap.PathPrefix = PackageManager.GetPackageInfo(PackageName, 0).VersionName;
            AppBootstrap.Initialize(FilesDir.AbsolutePath, new PreferenceStore2(this));
        }

        /// <summary>
        /// Closes every activity of the app and stops its services.
        /// </summary>
        internal static void CloseApplication(Activity activity)
        {
            activity.FinishAffinity();
            AppBootstrap.Shutdown();
        }

        public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
        {
        }

        public void OnActivityStarted(Activity activity)
        {
        }

        public void OnActivityResumed(Activity activity)
        {
            currentActivity = activity;
            inForeground = true;
        }

        public void OnActivityPaused(Activity activity)
        {
            inForeground = false;
        }

        public void OnActivityStopped(Activity activity)
        {
        }

        public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
        {
        }

        public void OnActivityDestroyed(Activity activity)
        {
            if (currentActivity == activity)
                currentActivity = null;
        }
    }
}
