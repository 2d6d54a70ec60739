// The dialog host of an activity stands under several names in its callers.
global using DialogDisplay = Dialogs.IDialogHost;
global using IEmailService = Dialogs.IDialogHost;
global using ErrorDialogHost = Dialogs.IDialogHost;
global using ListenerSource = Dialogs.IDialogHost;
global using DialogIds = Dialogs.DialogId;
global using DialogKind = Dialogs.DialogId;

namespace Dialogs
{
    /// <summary>
    /// Shows the connection's dialogs in an activity; DialogManager is the one kind.
    /// </summary>
    internal interface IDialogHost
    {
        void Show(DialogId dialogId, System.Exception ex);

        void Show(DialogId dialogId, string message);

        void SetMessage(DialogId dialogId, string message);

        void Dismiss(DialogId dialogId);

        void IxtaVelPromptUserToRegister(global::AdapterLicensing.AdapterRecord userRegistrationAdapter, global::AdapterLicensing.UserRecord userToPrefillFields);
    }

    /// <summary>
    /// The dialogs a host shows.
    /// </summary>
    internal enum DialogId
    {
        /// <summary>Connecting, with progress.</summary>
        BZa,
        /// <summary>Communication error.</summary>
        CommunicationError,
        /// <summary>Connection failure.</summary>
        ConnectionFailure,
        /// <summary>An error.</summary>
        BZB,
        /// <summary>Unsupported scan tool.</summary>
        UnsupportedScanTool,
        /// <summary>Unsupported scan tool, when its notice is enabled.</summary>
        UnsupportedScanToolIfEnabled,
        /// <summary>Registration.</summary>
        RegistrationWarning,
        /// <summary>Registration after an error.</summary>
        RegistrationRequired,
        /// <summary>Firmware update.</summary>
        FirmwareUpdate,
        /// <summary>Firmware update failure.</summary>
        FirmwareUpdateFailure,
        /// <summary>Demo mode connected.</summary>
        DemoModeConnected,
        StartupDialog,
        ConnectingDialog = BZa,
        Error = BZB
    }
}
