using System;

namespace Dialogs
{
    /// <summary>Messages and questions in the activity in front.</summary>
    internal static class Prompts
    {
        /// <summary>Shows a message; the action runs when it is closed.</summary>
        internal static void ShowMessage(string title, string text, Action closed)
        {
            BackgroundRunner.RunOnMainThread(() =>
            {
                var activity = WelmeBex.Mobile.Applications.StaticApplication.CurrentActivity;
                if (activity != null)
                    DialogHelper.ShowMessage(activity, text, title, closed);
            });
        }

        /// <summary>Asks a yes/no question.</summary>
        internal static void AskYesNo(string title, string text, Action yes, Action no)
        {
            BackgroundRunner.RunOnMainThread(() =>
            {
                var activity = WelmeBex.Mobile.Applications.StaticApplication.CurrentActivity;
                if (activity != null)
                    DialogHelper.ShowConfirmDialog(activity, text, title, WelmeBex.Resources.General.Strings.YesText, WelmeBex.Resources.General.Strings.NoText, yes, no);
            });
        }
    }
}
