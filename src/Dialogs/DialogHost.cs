// The dialog host of an activity stands under several names in its callers.
global using DialogDisplay = Dialogs.B;
global using IEmailService = Dialogs.B;
global using ErrorDialogHost = Dialogs.B;
global using ListenerSource = Dialogs.B;
global using DialogIds = Dialogs.b;
global using DialogKind = Dialogs.b;

namespace Dialogs
{
    /// <summary>
    /// Shows the connection's dialogs in an activity; DialogManager is the one kind.
    /// </summary>
    internal interface B
    {
        void Show(b dialogId, System.Exception ex);

        void Show(b dialogId, string message);

        void SetMessage(b dialogId, string message);

        void Dismiss(b dialogId);

        void IxtaVelPromptUserToRegister(global::AdapterLicensing.AdapterRecord userRegistrationAdapter, global::AdapterLicensing.UserRecord userToPrefillFields);
    }

    /// <summary>
    /// The dialogs a host shows.
    /// </summary>
    internal enum b
    {
        /// <summary>Connecting, with progress.</summary>
        BZa,
        /// <summary>Communication error.</summary>
        BZA,
        /// <summary>Connection failure.</summary>
        BZb,
        /// <summary>An error.</summary>
        BZB,
        /// <summary>Unsupported scan tool.</summary>
        BZc,
        /// <summary>Unsupported scan tool, when its notice is enabled.</summary>
        BZC,
        /// <summary>Registration.</summary>
        BZd,
        /// <summary>Registration after an error.</summary>
        BZD,
        /// <summary>Firmware update.</summary>
        BZe,
        /// <summary>Firmware update failure.</summary>
        BZE,
        /// <summary>Demo mode connected.</summary>
        BZf,
        StartupDialog,
        ConnectingDialog = BZa,
        Error = BZB
    }
}
