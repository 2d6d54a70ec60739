using System;
using Dialogs;
using __nafd335e41d3bbca938bfd9e1;

namespace __nafd335e41d3bbca938bfd9e1
{
    /// <summary>The hub the cloud connection goes through; ConnectionHub is the one kind.</summary>
    internal abstract class __n25dfd29c09617dcc9852281c
    {
    }

    /// <summary>A connection to the user's cloud account.</summary>
    internal class DiagnosticConnection
    {
    }
}

namespace Sync
{
    /// <summary>
    /// The connection to the user's cloud account, for the licensed features; it asks the user
    /// before it connects.
    /// </summary>
    internal class ConnectionHub : __nafd335e41d3bbca938bfd9e1.__n25dfd29c09617dcc9852281c
    {
        private readonly string logDirectory;
        private readonly ILicenseStatusProvider licenses;
        private readonly Action<AdapterPrompt> prompt;
        private __nafd335e41d3bbca938bfd9e1.DiagnosticConnection connection;
        private VehicleCache listener;

        internal ConnectionHub(string logDirectory, ILicenseStatusProvider licenses, Action<AdapterPrompt> prompt, string deviceInfo)
        {
            this.logDirectory = logDirectory;
            this.licenses = licenses;
            this.prompt = prompt;
        }

        internal void SetListener(VehicleCache value) => listener = value;

        /// <summary>The open connection, or null while none is open.</summary>
        internal __nafd335e41d3bbca938bfd9e1.DiagnosticConnection GetConnection() => connection;
    }
}

namespace Dialogs
{
    /// <summary>A question the hub asks the user before it goes on.</summary>
    internal class AdapterPrompt
    {
        private readonly string title;
        private readonly string message;

        internal AdapterPrompt(string title, string message)
        {
            this.title = title;
            this.message = message;
        }

        internal bool? Accepted { get; private set; }

        internal string GetTitle() => title;

        internal string GetMessage() => message;

        internal void SetAccepted(bool value) => Accepted = value;
    }

    /// <summary>A yes/no question in the activity in front.</summary>
    internal static class ConfirmationDialog
    {
        internal static void Show(string title, string message, Action yes, Action no)
        {
            BackgroundRunner.RunOnMainThread(() =>
            {
                var activity = WelmeBex.Mobile.Applications.StaticApplication.cZc;
                if (activity != null)
                    DialogHelper.ShowConfirmDialog(activity, message, title, WelmeBex.Resources.General.Strings.YesText, WelmeBex.Resources.General.Strings.NoText, yes, no);
            });
        }
    }
}
