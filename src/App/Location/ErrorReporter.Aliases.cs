using System;
using Android.Content;
using Dialogs;

namespace App.Location
{
    /// <summary>
    /// The callers know the reporter's jobs under several names each.
    /// </summary>
    internal partial class ErrorReporter
    {
        /// <summary>The dialog host errors are shown in.</summary>
        internal ErrorDialogHost cZb => Host;

        /// <summary>
        /// Every overload that takes only an exception logs it. Every one that also takes a Context
        /// shows it, so the same name can do either, depending on the arguments.
        /// </summary>
        internal void HandleException(Exception exception) => LogException(exception);

        internal void HandleExceptions(Exception exception) => LogException(exception);

        /// <summary>
        /// Shows the error, unlike Error(Exception), which only logs.
        /// </summary>
        internal void Error(Context context, Exception exception) => ShowError(context, exception);

        /// <summary>
        /// Only logs, unlike Report(Context, Exception), which shows the error.
        /// </summary>
        internal void Report(Exception exception) => LogException(exception);

        internal void Exception(Exception exception) => LogException(exception);

        /// <summary>
        /// A context that is not an Activity reaches ShowAlertInActivity as null.
        /// </summary>
        internal void AlertException(Context context, Exception exception) => ShowAlertInActivity(context as Android.App.Activity, exception);

        internal void Log(Exception exception) => LogException(exception);

        internal void LogError(Exception exception) => LogException(exception);

        internal void ReportError(Exception exception) => LogException(exception);

        internal void ReportException(Exception exception) => LogException(exception);

        internal void ReportException(Exception exception, string context) => LogExceptionWithContext(exception, context);

        internal void Error(Exception exception) => LogException(exception);

        internal void Error(Exception exception, string context) => LogExceptionWithContext(exception, context);

        /// <summary>
        /// Forwards to LogExceptionWithContext, the same as ReportWithMessage.
        /// </summary>
        internal void jq(Exception exception, string context) => LogExceptionWithContext(exception, context);

        internal void ReportWithMessage(Exception exception, string context) => LogExceptionWithContext(exception, context);

        internal void LogMessage(string message) => LogInfo(message);

        /// <summary>Logs the error and shows it to the user as a short message.</summary>
        internal void ShowError(Context context, Exception exception) => ShowErrorInActivity(context as Android.App.Activity, exception);

        /// <summary>
        /// Forwards to ShowError, so a non-Activity context arrives as null.
        /// </summary>
        internal void jO(Context context, Exception exception) => ShowError(context, exception);

        internal void ShowMessage(Context context, Exception exception) => ShowError(context, exception);

        /// <summary>
        /// Shows the error, unlike Report(Exception), which only logs.
        /// </summary>
        internal void Report(Context context, Exception exception) => ShowError(context, exception);

        internal void ReportError(Context context, Exception exception) => ShowError(context, exception);

        internal void Display(Context context, Exception exception) => ShowError(context, exception);

        /// <summary>Logs the error and shows it in a dialog.</summary>
        internal void ReportWithDialog(Context context, Exception exception) => ShowAlertInActivity(context as Android.App.Activity, exception);

        /// <summary>
        /// AttachDialogManager and jR both forward to SetHost. DetachDialogManager and js both
        /// forward to ClearHost.
        /// </summary>
        internal void AttachDialogManager(ErrorDialogHost host) => SetHost(host);

        internal void jR(ErrorDialogHost host) => SetHost(host);

        internal void DetachDialogManager(ErrorDialogHost host) => ClearHost(host);

        internal void js(ErrorDialogHost host) => ClearHost(host);

        /// <summary>The message log: the entries logged so far, then the conversation with the adapter.</summary>
        internal System.Collections.Generic.IList<WelmeBex.Services.ListEntry> GetMessageLog()
        {
            // Copies the logged entries first, so the file lines always come after them.
            var messages = new System.Collections.Generic.List<WelmeBex.Services.ListEntry>(GetMessages());
            // Null when no logger is set. Then only the logged entries are returned.
            string path = CommunicationLogFilePath();
            // Reads the whole file on every call. Each line becomes its own verbose entry.
            if (path != null && System.IO.File.Exists(path))
                foreach (string line in System.IO.File.ReadLines(path))
                    messages.Add(new WelmeBex.Services.ListEntry(WelmeBex.Services.Common_ResponseType.LogAction_Verbose, line));
            return messages;
        }

        internal void jn() => Refresh();

        /// <summary>The file the conversation with the adapter is logged to.</summary>
        internal string CommunicationLogFilePath() => AppBootstrap.Logger?.LogFilePath;
    }
}
