using System.Globalization;
using System.Resources;

namespace WelmeBex.Resources.IxtaVel;

/// <summary>
/// Strongly typed access to the IxtaVel texts in Strings.resx beside this file.
/// </summary>
public class Strings
{
    private static ResourceManager resourceMan;

    internal Strings()
    {
    }

    public static ResourceManager ResourceManager => resourceMan ??= new ResourceManager(typeof(Strings).FullName, typeof(Strings).Assembly);

    public static CultureInfo Culture { get; set; }

    /// <summary>Looks up the text stored under ConnectionWizardCaption.</summary>
    public static string ConnectionWizardCaption => ResourceManager.GetString("ConnectionWizardCaption", Culture);

    /// <summary>Looks up the text stored under FirmwareUpdatesText.</summary>
    public static string FirmwareUpdatesText => ResourceManager.GetString("FirmwareUpdatesText", Culture);

    /// <summary>Looks up the text stored under FreeAddOnAvailableText.</summary>
    public static string FreeAddOnAvailableText => ResourceManager.GetString("FreeAddOnAvailableText", Culture);

    /// <summary>Looks up the text stored under FreeAddOnCompOnlySelectorDescriptionText.</summary>
    public static string FreeAddOnCompOnlySelectorDescriptionText => ResourceManager.GetString("FreeAddOnCompOnlySelectorDescriptionText", Culture);

    /// <summary>Looks up the text stored under FreeAddOnSelectorDescriptionText.</summary>
    public static string FreeAddOnSelectorDescriptionText => ResourceManager.GetString("FreeAddOnSelectorDescriptionText", Culture);

    /// <summary>Looks up the text stored under GetFreeAddOnText.</summary>
    public static string GetFreeAddOnText => ResourceManager.GetString("GetFreeAddOnText", Culture);

    /// <summary>Looks up the text stored under GetIxtaVelText.</summary>
    public static string GetIxtaVelText => ResourceManager.GetString("GetIxtaVelText", Culture);

    /// <summary>Looks up the text stored under IxtaVelDevicesOnlyText.</summary>
    public static string IxtaVelDevicesOnlyText => ResourceManager.GetString("IxtaVelDevicesOnlyText", Culture);

    /// <summary>Looks up the text stored under IxtaVelFirmwareUpdateAvailablePrompt.</summary>
    public static string IxtaVelFirmwareUpdateAvailablePrompt => ResourceManager.GetString("IxtaVelFirmwareUpdateAvailablePrompt", Culture);

    /// <summary>Looks up the text stored under IxtaVelFirmwareUpdaterLocationInstructions.</summary>
    public static string IxtaVelFirmwareUpdaterLocationInstructions => ResourceManager.GetString("IxtaVelFirmwareUpdaterLocationInstructions", Culture);

    /// <summary>Looks up the text stored under IxtaVelRegistrationFailedCriticalErrorMessage.</summary>
    public static string IxtaVelRegistrationFailedCriticalErrorMessage => ResourceManager.GetString("IxtaVelRegistrationFailedCriticalErrorMessage", Culture);

    /// <summary>Looks up the text stored under IxtaVelRegistrationFailedWarningMessage.</summary>
    public static string IxtaVelRegistrationFailedWarningMessage => ResourceManager.GetString("IxtaVelRegistrationFailedWarningMessage", Culture);

    /// <summary>Looks up the text stored under IxtaVelRegistrationText.</summary>
    public static string IxtaVelRegistrationText => ResourceManager.GetString("IxtaVelRegistrationText", Culture);

    /// <summary>Looks up the text stored under IxtaVelSupportedHardwareMessageText.</summary>
    public static string IxtaVelSupportedHardwareMessageText => ResourceManager.GetString("IxtaVelSupportedHardwareMessageText", Culture);

    /// <summary>Looks up the text stored under IxtaVelUserRegistrationMessageText.</summary>
    public static string IxtaVelUserRegistrationMessageText => ResourceManager.GetString("IxtaVelUserRegistrationMessageText", Culture);

    /// <summary>Looks up the text stored under NoAdaptersAvailableForRegistrationText.</summary>
    public static string NoAdaptersAvailableForRegistrationText => ResourceManager.GetString("NoAdaptersAvailableForRegistrationText", Culture);

    /// <summary>Looks up the text stored under SelectYourIxtaVelText.</summary>
    public static string SelectYourIxtaVelText => ResourceManager.GetString("SelectYourIxtaVelText", Culture);

    /// <summary>Looks up the text stored under ThanksForRegisteringText.</summary>
    public static string ThanksForRegisteringText => ResourceManager.GetString("ThanksForRegisteringText", Culture);
}
