using System.Globalization;
using System.Resources;

namespace WelmeBex.Resources.OBDLink;

/// <summary>
/// Strongly typed access to the OBDLink texts in Strings.resx beside this file.
/// </summary>
public class Strings
{
    private static ResourceManager resourceMan;

    internal Strings()
    {
    }

    public static ResourceManager ResourceManager => resourceMan ??= new ResourceManager(typeof(Strings).FullName, typeof(Strings).Assembly);

    public static CultureInfo Culture { get; set; }

    /// <summary>Looks up the text stored under AddOnNoLongerForSaleText.</summary>
    public static string AddOnNoLongerForSaleText => ResourceManager.GetString("AddOnNoLongerForSaleText", Culture);

    /// <summary>Looks up the text stored under AddOnUnavailableText.</summary>
    public static string AddOnUnavailableText => ResourceManager.GetString("AddOnUnavailableText", Culture);

    /// <summary>Looks up the text stored under CheckPowerText.</summary>
    public static string CheckPowerText => ResourceManager.GetString("CheckPowerText", Culture);

    /// <summary>Looks up the text stored under ConnecWizardLocationPermissionDeniedText.</summary>
    public static string ConnecWizardLocationPermissionDeniedText => ResourceManager.GetString("ConnecWizardLocationPermissionDeniedText", Culture);

    /// <summary>Looks up the text stored under ConnectToOBDLinkDeviceAndVehicleToPurchaseAddOn.</summary>
    public static string ConnectToOBDLinkDeviceAndVehicleToPurchaseAddOn => ResourceManager.GetString("ConnectToOBDLinkDeviceAndVehicleToPurchaseAddOn", Culture);

    /// <summary>Looks up the text stored under ConnectionWizardFullExplanationForLocationPermissionText.</summary>
    public static string ConnectionWizardFullExplanationForLocationPermissionText => ResourceManager.GetString("ConnectionWizardFullExplanationForLocationPermissionText", Culture);

    /// <summary>Looks up the text stored under EnhancedTroubleCodesExplanationMessage.</summary>
    public static string EnhancedTroubleCodesExplanationMessage => ResourceManager.GetString("EnhancedTroubleCodesExplanationMessage", Culture);

    /// <summary>Looks up the text stored under MakeSurePowerLEDIsOnText.</summary>
    public static string MakeSurePowerLEDIsOnText => ResourceManager.GetString("MakeSurePowerLEDIsOnText", Culture);

    /// <summary>Looks up the text stored under OBDLinkMxPlusRequiredText.</summary>
    public static string OBDLinkMxPlusRequiredText => ResourceManager.GetString("OBDLinkMxPlusRequiredText", Culture);

    /// <summary>Looks up the text stored under PairWithPhoneText.</summary>
    public static string PairWithPhoneText => ResourceManager.GetString("PairWithPhoneText", Culture);

    /// <summary>Looks up the text stored under PlugInText.</summary>
    public static string PlugInText => ResourceManager.GetString("PlugInText", Culture);

    /// <summary>Looks up the text stored under PlugOBDLinkIntoOBDPort.</summary>
    public static string PlugOBDLinkIntoOBDPort => ResourceManager.GetString("PlugOBDLinkIntoOBDPort", Culture);

    /// <summary>Looks up the text stored under PowerIsOffMessageText.</summary>
    public static string PowerIsOffMessageText => ResourceManager.GetString("PowerIsOffMessageText", Culture);

    /// <summary>Looks up the text stored under PowerLEDIsOffAllCapsText.</summary>
    public static string PowerLEDIsOffAllCapsText => ResourceManager.GetString("PowerLEDIsOffAllCapsText", Culture);

    /// <summary>Looks up the text stored under PressThePairButtonText.</summary>
    public static string PressThePairButtonText => ResourceManager.GetString("PressThePairButtonText", Culture);

    /// <summary>Looks up the text stored under ProductCannotBePurchasedWithoutConnectingMxPlusText.</summary>
    public static string ProductCannotBePurchasedWithoutConnectingMxPlusText => ResourceManager.GetString("ProductCannotBePurchasedWithoutConnectingMxPlusText", Culture);

    /// <summary>Looks up the text stored under SelectOBDLinkToCompletePairingFormatText.</summary>
    public static string SelectOBDLinkToCompletePairingFormatText => ResourceManager.GetString("SelectOBDLinkToCompletePairingFormatText", Culture);

    /// <summary>Looks up the text stored under StartTheEngineText.</summary>
    public static string StartTheEngineText => ResourceManager.GetString("StartTheEngineText", Culture);

    /// <summary>Looks up the text stored under TapCheckBoxPowerLEDOnText.</summary>
    public static string TapCheckBoxPowerLEDOnText => ResourceManager.GetString("TapCheckBoxPowerLEDOnText", Culture);

    /// <summary>Looks up the text stored under ThisAddOnWorksWithFollowingAdaptersText.</summary>
    public static string ThisAddOnWorksWithFollowingAdaptersText => ResourceManager.GetString("ThisAddOnWorksWithFollowingAdaptersText", Culture);

    /// <summary>Looks up the text stored under UnableToGetFreeAddOnText.</summary>
    public static string UnableToGetFreeAddOnText => ResourceManager.GetString("UnableToGetFreeAddOnText", Culture);
}
