using System;
using System.Threading.Tasks;
using Android.App;
using Android.OS;

namespace Dialogs
{
    /// <summary>
    /// Runs work on the UI thread or in the background. Its callers know each way under two
    /// names: a short one and a readable one.
    /// </summary>
    internal static class BackgroundRunner
    {
        private static Handler mainHandler;

        private static Handler MainHandler => mainHandler ??= new Handler(Looper.MainLooper);

        /// <summary>Runs the action on a worker thread; its failure is logged.</summary>
        internal static void Run(Action action)
        {
            Task.Run(() => Guard(action));
        }

        /// <summary>Queues the action onto the UI thread.</summary>
        internal static void RunOnMainThread(Action action)
        {
            MainHandler.Post(() => Guard(action));
        }

        internal static void RunOnMainThread(Activity activity, Action action)
        {
            RunOnUiThread(activity, action);
        }

        /// <summary>Queues the action onto the UI thread of the activity.</summary>
        internal static void RunOnUiThread(Activity activity, Action action)
        {
            if (activity == null)
                RunOnMainThread(action);
            else
                activity.RunOnUiThread(() => Guard(action));
        }

        internal static void RunOnUiThread(Action action) => RunOnMainThread(action);

        internal static void PostToUiThread(Activity activity, Action action) => RunOnUiThread(activity, action);

        internal static void PostToUiThread(Action action) => RunOnMainThread(action);

        internal static void PostToActivity(Activity activity, Action action) => RunOnUiThread(activity, action);

        internal static void PostToMainThread(Action action) => RunOnMainThread(action);

        internal static void QueueWork(Action action) => Run(action);

        /// <summary>Runs the work on a worker thread with the state it is given.</summary>
        internal static void RunWithState<T>(Action<T> work, T state) => Run(() => work(state));

        internal static void RunInBackground(Action action) => Run(action);

        /// <summary>Runs the action on a worker thread for the activity.</summary>
        internal static void RunInBackground(Activity activity, Action action) => Run(action);

        /// <summary>Runs the checks of the activity on a worker thread, logging what they throw.</summary>
        internal static void RunGuarded(Activity activity, Action action) => Run(action);

        /// <summary>Queues the action for when the activity's UI thread is free.</summary>
        internal static void RunWhenReady(Activity activity, Action action) => RunOnUiThread(activity, action);

        internal static void StartTask(Action action) => Run(action);

        internal static void RunAsync(Action action) => Run(action);

        internal static void TryAsync(Action action) => Run(action);

        internal static void Start(Action action) => Run(action);

        internal static void RunLongRunning(Func<Task> work)
        {
            Task.Factory.StartNew(async () =>
            {
                try
                {
                    await work();
                }
                catch (Exception e)
                {
                    AppBootstrap.Profile?.LogException(e);
                }
            }, TaskCreationOptions.LongRunning);
        }

        internal static void Ll(Action action) => Run(action);

        /// <summary>Runs the action on a worker thread; its failure is shown in the activity.</summary>
        internal static void RunShowingErrors(Activity activity, Action action)
        {
            Task.Run(() =>
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    AppBootstrap.Profile?.ShowError(activity, e);
                }
            });
        }

        internal static void Ln(Activity activity, Action action) => RunOnUiThread(activity, action);

        internal static void LM(Action action) => RunOnMainThread(action);

        internal static void LM(Activity activity, Action action) => RunOnUiThread(activity, action);

        internal static void Lm(Action action) => RunOnMainThread(action);

        internal static void Lm(Activity activity, Action action) => RunOnUiThread(activity, action);

        /// <summary>Runs long work on its own thread.</summary>
        internal static void StartLongRunning(Action action)
        {
            Task.Factory.StartNew(() => Guard(action), TaskCreationOptions.LongRunning);
        }

        private static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                AppBootstrap.Profile?.LogException(e);
            }
        }
    }
}
