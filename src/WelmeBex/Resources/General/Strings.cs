using System.Globalization;
using System.Resources;

namespace WelmeBex.Resources.General;

/// <summary>
/// Strongly typed access to the General texts in Strings.resx beside this file.
/// </summary>
public class Strings
{
    private static ResourceManager resourceMan;

    internal Strings()
    {
    }

    public static ResourceManager ResourceManager => resourceMan ??= new ResourceManager(typeof(Strings).FullName, typeof(Strings).Assembly);

    public static CultureInfo Culture { get; set; }

    /// <summary>Looks up the text stored under AFActualText.</summary>
    public static string AFActualText => ResourceManager.GetString("AFActualText", Culture);

    /// <summary>Looks up the text stored under AFCommandedText.</summary>
    public static string AFCommandedText => ResourceManager.GetString("AFCommandedText", Culture);

    /// <summary>Looks up the text stored under AccelerationAverageText.</summary>
    public static string AccelerationAverageText => ResourceManager.GetString("AccelerationAverageText", Culture);

    /// <summary>Looks up the text stored under AccelerationText.</summary>
    public static string AccelerationText => ResourceManager.GetString("AccelerationText", Culture);

    /// <summary>Looks up the text stored under AcceptText.</summary>
    public static string AcceptText => ResourceManager.GetString("AcceptText", Culture);

    /// <summary>Looks up the text stored under AddText.</summary>
    public static string AddText => ResourceManager.GetString("AddText", Culture);

    /// <summary>Looks up the text stored under AddVehicleCaption.</summary>
    public static string AddVehicleCaption => ResourceManager.GetString("AddVehicleCaption", Culture);

    /// <summary>Looks up the text stored under AdvancedSettingsWarningText.</summary>
    public static string AdvancedSettingsWarningText => ResourceManager.GetString("AdvancedSettingsWarningText", Culture);

    /// <summary>Looks up the text stored under AllModelYearsAddOnsAlreadyPurchasedText.</summary>
    public static string AllModelYearsAddOnsAlreadyPurchasedText => ResourceManager.GetString("AllModelYearsAddOnsAlreadyPurchasedText", Culture);

    /// <summary>Looks up the text stored under AllowText.</summary>
    public static string AllowText => ResourceManager.GetString("AllowText", Culture);

    /// <summary>Looks up the text stored under AlreadyPurchasedAllAddOnThisAddOnNotRequiredText.</summary>
    public static string AlreadyPurchasedAllAddOnThisAddOnNotRequiredText => ResourceManager.GetString("AlreadyPurchasedAllAddOnThisAddOnNotRequiredText", Culture);

    /// <summary>Looks up the text stored under AutoDetectionCanceledMessage.</summary>
    public static string AutoDetectionCanceledMessage => ResourceManager.GetString("AutoDetectionCanceledMessage", Culture);

    /// <summary>Looks up the text stored under BankText.</summary>
    public static string BankText => ResourceManager.GetString("BankText", Culture);

    /// <summary>Looks up the text stored under BluetoothPermissionRequiredCaption.</summary>
    public static string BluetoothPermissionRequiredCaption => ResourceManager.GetString("BluetoothPermissionRequiredCaption", Culture);

    /// <summary>Looks up the text stored under BluetoothPermissionRequiredToPairAndConnectBluetoothDevicesText.</summary>
    public static string BluetoothPermissionRequiredToPairAndConnectBluetoothDevicesText => ResourceManager.GetString("BluetoothPermissionRequiredToPairAndConnectBluetoothDevicesText", Culture);

    /// <summary>Looks up the text stored under BoostText.</summary>
    public static string BoostText => ResourceManager.GetString("BoostText", Culture);

    /// <summary>Looks up the text stored under BuyText.</summary>
    public static string BuyText => ResourceManager.GetString("BuyText", Culture);

    /// <summary>Looks up the text stored under CalculatedPidsText.</summary>
    public static string CalculatedPidsText => ResourceManager.GetString("CalculatedPidsText", Culture);

    /// <summary>Looks up the text stored under CalibrationIDText.</summary>
    public static string CalibrationIDText => ResourceManager.GetString("CalibrationIDText", Culture);

    /// <summary>Looks up the text stored under CalibrationVerificationNumberText.</summary>
    public static string CalibrationVerificationNumberText => ResourceManager.GetString("CalibrationVerificationNumberText", Culture);

    /// <summary>Looks up the text stored under CancelText.</summary>
    public static string CancelText => ResourceManager.GetString("CancelText", Culture);

    /// <summary>Looks up the text stored under CannotExportSettingsWhileConnectedText.</summary>
    public static string CannotExportSettingsWhileConnectedText => ResourceManager.GetString("CannotExportSettingsWhileConnectedText", Culture);

    /// <summary>Looks up the text stored under CannotImportSettingsWhileConnectedText.</summary>
    public static string CannotImportSettingsWhileConnectedText => ResourceManager.GetString("CannotImportSettingsWhileConnectedText", Culture);

    /// <summary>Looks up the text stored under ClearExistingDashboardsCaption.</summary>
    public static string ClearExistingDashboardsCaption => ResourceManager.GetString("ClearExistingDashboardsCaption", Culture);

    /// <summary>Looks up the text stored under ClearExistingDashboardsOnImportWarningMessageText.</summary>
    public static string ClearExistingDashboardsOnImportWarningMessageText => ResourceManager.GetString("ClearExistingDashboardsOnImportWarningMessageText", Culture);

    /// <summary>Looks up the text stored under ClearExistingUserDefinedPIDsCaption.</summary>
    public static string ClearExistingUserDefinedPIDsCaption => ResourceManager.GetString("ClearExistingUserDefinedPIDsCaption", Culture);

    /// <summary>Looks up the text stored under ClearingEnhancedCodesGatewayModuleNotPossibleWarningText.</summary>
    public static string ClearingEnhancedCodesGatewayModuleNotPossibleWarningText => ResourceManager.GetString("ClearingEnhancedCodesGatewayModuleNotPossibleWarningText", Culture);

    /// <summary>Looks up the text stored under ColorText.</summary>
    public static string ColorText => ResourceManager.GetString("ColorText", Culture);

    /// <summary>Looks up the text stored under CommunicationErrorText.</summary>
    public static string CommunicationErrorText => ResourceManager.GetString("CommunicationErrorText", Culture);

    /// <summary>Looks up the text stored under ComparisonText.</summary>
    public static string ComparisonText => ResourceManager.GetString("ComparisonText", Culture);

    /// <summary>Looks up the text stored under CompleteRegistrationText.</summary>
    public static string CompleteRegistrationText => ResourceManager.GetString("CompleteRegistrationText", Culture);

    /// <summary>Looks up the text stored under ConfigurationLoadingPleaseWaitText.</summary>
    public static string ConfigurationLoadingPleaseWaitText => ResourceManager.GetString("ConfigurationLoadingPleaseWaitText", Culture);

    /// <summary>Looks up the text stored under ConfirmDeleteItemFormatString.</summary>
    public static string ConfirmDeleteItemFormatString => ResourceManager.GetString("ConfirmDeleteItemFormatString", Culture);

    /// <summary>Looks up the text stored under ConfirmResetTripMeterText.</summary>
    public static string ConfirmResetTripMeterText => ResourceManager.GetString("ConfirmResetTripMeterText", Culture);

    /// <summary>Looks up the text stored under ConfirmResetTripMeterTitle.</summary>
    public static string ConfirmResetTripMeterTitle => ResourceManager.GetString("ConfirmResetTripMeterTitle", Culture);

    /// <summary>Looks up the text stored under ConnectText.</summary>
    public static string ConnectText => ResourceManager.GetString("ConnectText", Culture);

    /// <summary>Looks up the text stored under ConnectedText.</summary>
    public static string ConnectedText => ResourceManager.GetString("ConnectedText", Culture);

    /// <summary>Looks up the text stored under ConnectingCanceledMessage.</summary>
    public static string ConnectingCanceledMessage => ResourceManager.GetString("ConnectingCanceledMessage", Culture);

    /// <summary>Looks up the text stored under ConnectingText.</summary>
    public static string ConnectingText => ResourceManager.GetString("ConnectingText", Culture);

    /// <summary>Looks up the text stored under ConnectingToEnhancedNetworkElevatedDiagnosticSessionWarning.</summary>
    public static string ConnectingToEnhancedNetworkElevatedDiagnosticSessionWarning => ResourceManager.GetString("ConnectingToEnhancedNetworkElevatedDiagnosticSessionWarning", Culture);

    /// <summary>Looks up the text stored under ConnectingToEnhancedNetworkWarning.</summary>
    public static string ConnectingToEnhancedNetworkWarning => ResourceManager.GetString("ConnectingToEnhancedNetworkWarning", Culture);

    /// <summary>Looks up the text stored under ConnectingToVehicleWithMultipleDiagnosticNetworksMessage.</summary>
    public static string ConnectingToVehicleWithMultipleDiagnosticNetworksMessage => ResourceManager.GetString("ConnectingToVehicleWithMultipleDiagnosticNetworksMessage", Culture);

    /// <summary>Looks up the text stored under ConnectingToYourVehiclePleaseWaitText.</summary>
    public static string ConnectingToYourVehiclePleaseWaitText => ResourceManager.GetString("ConnectingToYourVehiclePleaseWaitText", Culture);

    /// <summary>Looks up the text stored under ConnectionFailureText.</summary>
    public static string ConnectionFailureText => ResourceManager.GetString("ConnectionFailureText", Culture);

    /// <summary>Looks up the text stored under ConnectionRequiredToReadDataMessage.</summary>
    public static string ConnectionRequiredToReadDataMessage => ResourceManager.GetString("ConnectionRequiredToReadDataMessage", Culture);

    /// <summary>Looks up the text stored under ContactSupportCaption.</summary>
    public static string ContactSupportCaption => ResourceManager.GetString("ContactSupportCaption", Culture);

    /// <summary>Looks up the text stored under ContinueText.</summary>
    public static string ContinueText => ResourceManager.GetString("ContinueText", Culture);

    /// <summary>Looks up the text stored under DashboardText.</summary>
    public static string DashboardText => ResourceManager.GetString("DashboardText", Culture);

    /// <summary>Looks up the text stored under DataLogsForVehicleFormatString.</summary>
    public static string DataLogsForVehicleFormatString => ResourceManager.GetString("DataLogsForVehicleFormatString", Culture);

    /// <summary>Looks up the text stored under DeleteText.</summary>
    public static string DeleteText => ResourceManager.GetString("DeleteText", Culture);

    /// <summary>Looks up the text stored under DemoModeCaption.</summary>
    public static string DemoModeCaption => ResourceManager.GetString("DemoModeCaption", Culture);

    /// <summary>Looks up the text stored under DemoModeConnectedMessage.</summary>
    public static string DemoModeConnectedMessage => ResourceManager.GetString("DemoModeConnectedMessage", Culture);

    /// <summary>Looks up the text stored under DiagnosticsText.</summary>
    public static string DiagnosticsText => ResourceManager.GetString("DiagnosticsText", Culture);

    /// <summary>Looks up the text stored under DisableJ1850SafeModeYesNoWarningPrompt.</summary>
    public static string DisableJ1850SafeModeYesNoWarningPrompt => ResourceManager.GetString("DisableJ1850SafeModeYesNoWarningPrompt", Culture);

    /// <summary>Looks up the text stored under DisconnectText.</summary>
    public static string DisconnectText => ResourceManager.GetString("DisconnectText", Culture);

    /// <summary>Looks up the text stored under DisconnectingEllipsisText.</summary>
    public static string DisconnectingEllipsisText => ResourceManager.GetString("DisconnectingEllipsisText", Culture);

    /// <summary>Looks up the text stored under DiscoveringOBDLinkText.</summary>
    public static string DiscoveringOBDLinkText => ResourceManager.GetString("DiscoveringOBDLinkText", Culture);

    /// <summary>Looks up the text stored under DismissText.</summary>
    public static string DismissText => ResourceManager.GetString("DismissText", Culture);

    /// <summary>Looks up the text stored under DistanceText.</summary>
    public static string DistanceText => ResourceManager.GetString("DistanceText", Culture);

    /// <summary>Looks up the text stored under DistanceToEmptyText.</summary>
    public static string DistanceToEmptyText => ResourceManager.GetString("DistanceToEmptyText", Culture);

    /// <summary>Looks up the text stored under DoNotAcceptText.</summary>
    public static string DoNotAcceptText => ResourceManager.GetString("DoNotAcceptText", Culture);

    /// <summary>Looks up the text stored under DoNotDisplayMessageAgainText.</summary>
    public static string DoNotDisplayMessageAgainText => ResourceManager.GetString("DoNotDisplayMessageAgainText", Culture);

    /// <summary>Looks up the text stored under DoneText.</summary>
    public static string DoneText => ResourceManager.GetString("DoneText", Culture);

    /// <summary>Looks up the text stored under DontAllowText.</summary>
    public static string DontAllowText => ResourceManager.GetString("DontAllowText", Culture);

    /// <summary>Looks up the text stored under DownloadRequiresDisconnectText.</summary>
    public static string DownloadRequiresDisconnectText => ResourceManager.GetString("DownloadRequiresDisconnectText", Culture);

    /// <summary>Looks up the text stored under DurationText.</summary>
    public static string DurationText => ResourceManager.GetString("DurationText", Culture);

    /// <summary>Looks up the text stored under EnableBluetoothCaption.</summary>
    public static string EnableBluetoothCaption => ResourceManager.GetString("EnableBluetoothCaption", Culture);

    /// <summary>Looks up the text stored under EnableBlutoothToContinueSetupText.</summary>
    public static string EnableBlutoothToContinueSetupText => ResourceManager.GetString("EnableBlutoothToContinueSetupText", Culture);

    /// <summary>Looks up the text stored under EnableText.</summary>
    public static string EnableText => ResourceManager.GetString("EnableText", Culture);

    /// <summary>Looks up the text stored under EnablingSimpleDashboardManagementWillLinkAllDashboardsText.</summary>
    public static string EnablingSimpleDashboardManagementWillLinkAllDashboardsText => ResourceManager.GetString("EnablingSimpleDashboardManagementWillLinkAllDashboardsText", Culture);

    /// <summary>Looks up the text stored under EndTimeText.</summary>
    public static string EndTimeText => ResourceManager.GetString("EndTimeText", Culture);

    /// <summary>Looks up the text stored under EnginePowerText.</summary>
    public static string EnginePowerText => ResourceManager.GetString("EnginePowerText", Culture);

    /// <summary>Looks up the text stored under EngineTorqueText.</summary>
    public static string EngineTorqueText => ResourceManager.GetString("EngineTorqueText", Culture);

    /// <summary>Looks up the text stored under EnhancedDiagnosticsExplanationMessage.</summary>
    public static string EnhancedDiagnosticsExplanationMessage => ResourceManager.GetString("EnhancedDiagnosticsExplanationMessage", Culture);

    /// <summary>Looks up the text stored under EnhancedPidScanWarningFormatString.</summary>
    public static string EnhancedPidScanWarningFormatString => ResourceManager.GetString("EnhancedPidScanWarningFormatString", Culture);

    /// <summary>Looks up the text stored under ErrorCaption.</summary>
    public static string ErrorCaption => ResourceManager.GetString("ErrorCaption", Culture);

    /// <summary>Looks up the text stored under ExportFailedText.</summary>
    public static string ExportFailedText => ResourceManager.GetString("ExportFailedText", Culture);

    /// <summary>Looks up the text stored under ExportSucceededText.</summary>
    public static string ExportSucceededText => ResourceManager.GetString("ExportSucceededText", Culture);

    /// <summary>Looks up the text stored under ExportedSettingsAvailableAtLocationText.</summary>
    public static string ExportedSettingsAvailableAtLocationText => ResourceManager.GetString("ExportedSettingsAvailableAtLocationText", Culture);

    /// <summary>Looks up the text stored under ExportingSettingsText.</summary>
    public static string ExportingSettingsText => ResourceManager.GetString("ExportingSettingsText", Culture);

    /// <summary>Looks up the text stored under FeatureDisabledWhileVehicleInMotionWarningFormatString.</summary>
    public static string FeatureDisabledWhileVehicleInMotionWarningFormatString => ResourceManager.GetString("FeatureDisabledWhileVehicleInMotionWarningFormatString", Culture);

    /// <summary>Looks up the text stored under FeatureNotSupportedByConnectedAdapterText.</summary>
    public static string FeatureNotSupportedByConnectedAdapterText => ResourceManager.GetString("FeatureNotSupportedByConnectedAdapterText", Culture);

    /// <summary>Looks up the text stored under FileSizeText.</summary>
    public static string FileSizeText => ResourceManager.GetString("FileSizeText", Culture);

    /// <summary>Looks up the text stored under FileSystemCaption.</summary>
    public static string FileSystemCaption => ResourceManager.GetString("FileSystemCaption", Culture);

    /// <summary>Looks up the text stored under FreezeFrameDataWithNoCodesWarning.</summary>
    public static string FreezeFrameDataWithNoCodesWarning => ResourceManager.GetString("FreezeFrameDataWithNoCodesWarning", Culture);

    /// <summary>Looks up the text stored under FreezeFrameText.</summary>
    public static string FreezeFrameText => ResourceManager.GetString("FreezeFrameText", Culture);

    /// <summary>Looks up the text stored under FuelEconomyText.</summary>
    public static string FuelEconomyText => ResourceManager.GetString("FuelEconomyText", Culture);

    /// <summary>Looks up the text stored under FuelRemainingText.</summary>
    public static string FuelRemainingText => ResourceManager.GetString("FuelRemainingText", Culture);

    /// <summary>Looks up the text stored under FuelText.</summary>
    public static string FuelText => ResourceManager.GetString("FuelText", Culture);

    /// <summary>Looks up the text stored under FunctionsAffectingVehicleOperationWarning.</summary>
    public static string FunctionsAffectingVehicleOperationWarning => ResourceManager.GetString("FunctionsAffectingVehicleOperationWarning", Culture);

    /// <summary>Looks up the text stored under GeneralInformationText.</summary>
    public static string GeneralInformationText => ResourceManager.GetString("GeneralInformationText", Culture);

    /// <summary>Looks up the text stored under GenericOBD2Text.</summary>
    public static string GenericOBD2Text => ResourceManager.GetString("GenericOBD2Text", Culture);

    /// <summary>Looks up the text stored under GetEnhancedOEMAddOnsText.</summary>
    public static string GetEnhancedOEMAddOnsText => ResourceManager.GetString("GetEnhancedOEMAddOnsText", Culture);

    /// <summary>Looks up the text stored under GpsNotAvailableWarning.</summary>
    public static string GpsNotAvailableWarning => ResourceManager.GetString("GpsNotAvailableWarning", Culture);

    /// <summary>Looks up the text stored under GraphText.</summary>
    public static string GraphText => ResourceManager.GetString("GraphText", Culture);

    /// <summary>Looks up the text stored under GraphItemFormatString.</summary>
    public static string GraphItemFormatString => ResourceManager.GetString("GraphItemFormatString", Culture);

    /// <summary>Looks up the text stored under HighCaps.</summary>
    public static string HighCaps => ResourceManager.GetString("HighCaps", Culture);

    /// <summary>Looks up the text stored under IAgreeCaption.</summary>
    public static string IAgreeCaption => ResourceManager.GetString("IAgreeCaption", Culture);

    /// <summary>Looks up the text stored under IDoNotAgreeCaption.</summary>
    public static string IDoNotAgreeCaption => ResourceManager.GetString("IDoNotAgreeCaption", Culture);

    /// <summary>Looks up the text stored under ImportFailedText.</summary>
    public static string ImportFailedText => ResourceManager.GetString("ImportFailedText", Culture);

    /// <summary>Looks up the text stored under ImportSucceededText.</summary>
    public static string ImportSucceededText => ResourceManager.GetString("ImportSucceededText", Culture);

    /// <summary>Looks up the text stored under ImportingSettingsText.</summary>
    public static string ImportingSettingsText => ResourceManager.GetString("ImportingSettingsText", Culture);

    /// <summary>Looks up the text stored under IncludesModulesOnNetworkFormatString.</summary>
    public static string IncludesModulesOnNetworkFormatString => ResourceManager.GetString("IncludesModulesOnNetworkFormatString", Culture);

    /// <summary>Looks up the text stored under InfoTypesCaption.</summary>
    public static string InfoTypesCaption => ResourceManager.GetString("InfoTypesCaption", Culture);

    /// <summary>Looks up the text stored under InvalidVinCaption.</summary>
    public static string InvalidVinCaption => ResourceManager.GetString("InvalidVinCaption", Culture);

    /// <summary>Looks up the text stored under LoadFileBeforeSharingItText.</summary>
    public static string LoadFileBeforeSharingItText => ResourceManager.GetString("LoadFileBeforeSharingItText", Culture);

    /// <summary>Looks up the text stored under LoadingConfigurationCaption.</summary>
    public static string LoadingConfigurationCaption => ResourceManager.GetString("LoadingConfigurationCaption", Culture);

    /// <summary>Looks up the text stored under LoadingEllipsis.</summary>
    public static string LoadingEllipsis => ResourceManager.GetString("LoadingEllipsis", Culture);

    /// <summary>Looks up the text stored under LoadingVehicleDataText.</summary>
    public static string LoadingVehicleDataText => ResourceManager.GetString("LoadingVehicleDataText", Culture);

    /// <summary>Looks up the text stored under LocationPermissionForGPSPidsDeniedMessageText.</summary>
    public static string LocationPermissionForGPSPidsDeniedMessageText => ResourceManager.GetString("LocationPermissionForGPSPidsDeniedMessageText", Culture);

    /// <summary>Looks up the text stored under LocationPermissionRationaleGpsText.</summary>
    public static string LocationPermissionRationaleGpsText => ResourceManager.GetString("LocationPermissionRationaleGpsText", Culture);

    /// <summary>Looks up the text stored under LocationPermissionRationaleMapsText.</summary>
    public static string LocationPermissionRationaleMapsText => ResourceManager.GetString("LocationPermissionRationaleMapsText", Culture);

    /// <summary>Looks up the text stored under LocationPermissionRequiredText.</summary>
    public static string LocationPermissionRequiredText => ResourceManager.GetString("LocationPermissionRequiredText", Culture);

    /// <summary>Looks up the text stored under LoggingControlAutomaticExplanationText.</summary>
    public static string LoggingControlAutomaticExplanationText => ResourceManager.GetString("LoggingControlAutomaticExplanationText", Culture);

    /// <summary>Looks up the text stored under LoggingControlCaption.</summary>
    public static string LoggingControlCaption => ResourceManager.GetString("LoggingControlCaption", Culture);

    /// <summary>Looks up the text stored under LoggingControlManualExplanationText.</summary>
    public static string LoggingControlManualExplanationText => ResourceManager.GetString("LoggingControlManualExplanationText", Culture);

    /// <summary>Looks up the text stored under LoggingNotEnabledWarning.</summary>
    public static string LoggingNotEnabledWarning => ResourceManager.GetString("LoggingNotEnabledWarning", Culture);

    /// <summary>Looks up the text stored under LogsText.</summary>
    public static string LogsText => ResourceManager.GetString("LogsText", Culture);

    /// <summary>Looks up the text stored under LowCaps.</summary>
    public static string LowCaps => ResourceManager.GetString("LowCaps", Culture);

    /// <summary>Looks up the text stored under MILOffText.</summary>
    public static string MILOffText => ResourceManager.GetString("MILOffText", Culture);

    /// <summary>Looks up the text stored under MILOnText.</summary>
    public static string MILOnText => ResourceManager.GetString("MILOnText", Culture);

    /// <summary>Looks up the text stored under MakeSureYouHaveAnActiveInternetConnectionTryAgainText.</summary>
    public static string MakeSureYouHaveAnActiveInternetConnectionTryAgainText => ResourceManager.GetString("MakeSureYouHaveAnActiveInternetConnectionTryAgainText", Culture);

    /// <summary>Looks up the text stored under MapsNotAvailableOnDeviceText.</summary>
    public static string MapsNotAvailableOnDeviceText => ResourceManager.GetString("MapsNotAvailableOnDeviceText", Culture);

    /// <summary>Looks up the text stored under MapsText.</summary>
    public static string MapsText => ResourceManager.GetString("MapsText", Culture);

    /// <summary>Looks up the text stored under MonitorsText.</summary>
    public static string MonitorsText => ResourceManager.GetString("MonitorsText", Culture);

    /// <summary>Looks up the text stored under MustDisconnectBeforeDownloadContentForProductText.</summary>
    public static string MustDisconnectBeforeDownloadContentForProductText => ResourceManager.GetString("MustDisconnectBeforeDownloadContentForProductText", Culture);

    /// <summary>Looks up the text stored under NetworkScanCaption.</summary>
    public static string NetworkScanCaption => ResourceManager.GetString("NetworkScanCaption", Culture);

    /// <summary>Looks up the text stored under NetworkScanCompletedNoModulesDetectedCheckSettingsTryAgainText.</summary>
    public static string NetworkScanCompletedNoModulesDetectedCheckSettingsTryAgainText => ResourceManager.GetString("NetworkScanCompletedNoModulesDetectedCheckSettingsTryAgainText", Culture);

    /// <summary>Looks up the text stored under NetworkScanCompletedPressOKToConnectText.</summary>
    public static string NetworkScanCompletedPressOKToConnectText => ResourceManager.GetString("NetworkScanCompletedPressOKToConnectText", Culture);

    /// <summary>Looks up the text stored under NetworkScanFailedTryAgainText.</summary>
    public static string NetworkScanFailedTryAgainText => ResourceManager.GetString("NetworkScanFailedTryAgainText", Culture);

    /// <summary>Looks up the text stored under NetworkScanRequiredPerformScanNowPromptFormatString.</summary>
    public static string NetworkScanRequiredPerformScanNowPromptFormatString => ResourceManager.GetString("NetworkScanRequiredPerformScanNowPromptFormatString", Culture);

    /// <summary>Looks up the text stored under NoDataReceivedText.</summary>
    public static string NoDataReceivedText => ResourceManager.GetString("NoDataReceivedText", Culture);

    /// <summary>Looks up the text stored under NoFreezeFrameDataAvailableText.</summary>
    public static string NoFreezeFrameDataAvailableText => ResourceManager.GetString("NoFreezeFrameDataAvailableText", Culture);

    /// <summary>Looks up the text stored under NoLogFilesForActiveVehicleText.</summary>
    public static string NoLogFilesForActiveVehicleText => ResourceManager.GetString("NoLogFilesForActiveVehicleText", Culture);

    /// <summary>Looks up the text stored under NoText.</summary>
    public static string NoText => ResourceManager.GetString("NoText", Culture);

    /// <summary>Looks up the text stored under NoThanksText.</summary>
    public static string NoThanksText => ResourceManager.GetString("NoThanksText", Culture);

    /// <summary>Looks up the text stored under NoTroubleCodesText.</summary>
    public static string NoTroubleCodesText => ResourceManager.GetString("NoTroubleCodesText", Culture);

    /// <summary>Looks up the text stored under NoneText.</summary>
    public static string NoneText => ResourceManager.GetString("NoneText", Culture);

    /// <summary>Looks up the text stored under NotAvailableText.</summary>
    public static string NotAvailableText => ResourceManager.GetString("NotAvailableText", Culture);

    /// <summary>Looks up the text stored under NotConnectedMessage.</summary>
    public static string NotConnectedMessage => ResourceManager.GetString("NotConnectedMessage", Culture);

    /// <summary>Looks up the text stored under NotNowText.</summary>
    public static string NotNowText => ResourceManager.GetString("NotNowText", Culture);

    /// <summary>Looks up the text stored under NotScanToolNetHardwareMessage.</summary>
    public static string NotScanToolNetHardwareMessage => ResourceManager.GetString("NotScanToolNetHardwareMessage", Culture);

    /// <summary>Looks up the text stored under NotSupportedText.</summary>
    public static string NotSupportedText => ResourceManager.GetString("NotSupportedText", Culture);

    /// <summary>Looks up the text stored under NumberOfTroubleCodesText.</summary>
    public static string NumberOfTroubleCodesText => ResourceManager.GetString("NumberOfTroubleCodesText", Culture);

    /// <summary>Looks up the text stored under OBDLinkRegistrationConsentMobileText.</summary>
    public static string OBDLinkRegistrationConsentMobileText => ResourceManager.GetString("OBDLinkRegistrationConsentMobileText", Culture);

    /// <summary>Looks up the text stored under OKText.</summary>
    public static string OKText => ResourceManager.GetString("OKText", Culture);

    /// <summary>Looks up the text stored under OpenInMapsText.</summary>
    public static string OpenInMapsText => ResourceManager.GetString("OpenInMapsText", Culture);

    /// <summary>Looks up the text stored under OpenText.</summary>
    public static string OpenText => ResourceManager.GetString("OpenText", Culture);

    /// <summary>Looks up the text stored under OverwriteExistingDashboardsCaption.</summary>
    public static string OverwriteExistingDashboardsCaption => ResourceManager.GetString("OverwriteExistingDashboardsCaption", Culture);

    /// <summary>Looks up the text stored under OverwriteExistingUserDefinedPIDsCaption.</summary>
    public static string OverwriteExistingUserDefinedPIDsCaption => ResourceManager.GetString("OverwriteExistingUserDefinedPIDsCaption", Culture);

    /// <summary>Looks up the text stored under PairText.</summary>
    public static string PairText => ResourceManager.GetString("PairText", Culture);

    /// <summary>Looks up the text stored under PendingPurchaseMessageFormatString.</summary>
    public static string PendingPurchaseMessageFormatString => ResourceManager.GetString("PendingPurchaseMessageFormatString", Culture);

    /// <summary>Looks up the text stored under PendingPurchaseMessageGenericText.</summary>
    public static string PendingPurchaseMessageGenericText => ResourceManager.GetString("PendingPurchaseMessageGenericText", Culture);

    /// <summary>Looks up the text stored under PendingPurchaseText.</summary>
    public static string PendingPurchaseText => ResourceManager.GetString("PendingPurchaseText", Culture);

    /// <summary>Looks up the text stored under PerformanceText.</summary>
    public static string PerformanceText => ResourceManager.GetString("PerformanceText", Culture);

    /// <summary>Looks up the text stored under PerformingNetworkScanText.</summary>
    public static string PerformingNetworkScanText => ResourceManager.GetString("PerformingNetworkScanText", Culture);

    /// <summary>Looks up the text stored under PleaseDescribeTheProblemYouAreHavingText.</summary>
    public static string PleaseDescribeTheProblemYouAreHavingText => ResourceManager.GetString("PleaseDescribeTheProblemYouAreHavingText", Culture);

    /// <summary>Looks up the text stored under PleaseSelectAnEcuText.</summary>
    public static string PleaseSelectAnEcuText => ResourceManager.GetString("PleaseSelectAnEcuText", Culture);

    /// <summary>Looks up the text stored under PleaseWaitText.</summary>
    public static string PleaseWaitText => ResourceManager.GetString("PleaseWaitText", Culture);

    /// <summary>Looks up the text stored under PossibleVehicleSelectorCaptionFormatText.</summary>
    public static string PossibleVehicleSelectorCaptionFormatText => ResourceManager.GetString("PossibleVehicleSelectorCaptionFormatText", Culture);

    /// <summary>Looks up the text stored under PossibleVehicleSelectorWithVinRetryCaptionFormatText.</summary>
    public static string PossibleVehicleSelectorWithVinRetryCaptionFormatText => ResourceManager.GetString("PossibleVehicleSelectorWithVinRetryCaptionFormatText", Culture);

    /// <summary>Looks up the text stored under RateMeDialogMessage.</summary>
    public static string RateMeDialogMessage => ResourceManager.GetString("RateMeDialogMessage", Culture);

    /// <summary>Looks up the text stored under RateMeDialogTitleFormatString.</summary>
    public static string RateMeDialogTitleFormatString => ResourceManager.GetString("RateMeDialogTitleFormatString", Culture);

    /// <summary>Looks up the text stored under ReadinessStandardText.</summary>
    public static string ReadinessStandardText => ResourceManager.GetString("ReadinessStandardText", Culture);

    /// <summary>Looks up the text stored under ReadinessVehicleNotReady.</summary>
    public static string ReadinessVehicleNotReady => ResourceManager.GetString("ReadinessVehicleNotReady", Culture);

    /// <summary>Looks up the text stored under ReadinessVehicleReady.</summary>
    public static string ReadinessVehicleReady => ResourceManager.GetString("ReadinessVehicleReady", Culture);

    /// <summary>Looks up the text stored under ReconnectText.</summary>
    public static string ReconnectText => ResourceManager.GetString("ReconnectText", Culture);

    /// <summary>Looks up the text stored under RegisterText.</summary>
    public static string RegisterText => ResourceManager.GetString("RegisterText", Culture);

    /// <summary>Looks up the text stored under RegisteringEllipsisText.</summary>
    public static string RegisteringEllipsisText => ResourceManager.GetString("RegisteringEllipsisText", Culture);

    /// <summary>Looks up the text stored under RegistrationFailedText.</summary>
    public static string RegistrationFailedText => ResourceManager.GetString("RegistrationFailedText", Culture);

    /// <summary>Looks up the text stored under RegistrationRequiredText.</summary>
    public static string RegistrationRequiredText => ResourceManager.GetString("RegistrationRequiredText", Culture);

    /// <summary>Looks up the text stored under RegistrationSuccessfulText.</summary>
    public static string RegistrationSuccessfulText => ResourceManager.GetString("RegistrationSuccessfulText", Culture);

    /// <summary>Looks up the text stored under RemindMeLaterText.</summary>
    public static string RemindMeLaterText => ResourceManager.GetString("RemindMeLaterText", Culture);

    /// <summary>Looks up the text stored under RestoreText.</summary>
    public static string RestoreText => ResourceManager.GetString("RestoreText", Culture);

    /// <summary>Looks up the text stored under SAEPidsText.</summary>
    public static string SAEPidsText => ResourceManager.GetString("SAEPidsText", Culture);

    /// <summary>Looks up the text stored under ScanCompleteCaption.</summary>
    public static string ScanCompleteCaption => ResourceManager.GetString("ScanCompleteCaption", Culture);

    /// <summary>Looks up the text stored under ScanFailedCaption.</summary>
    public static string ScanFailedCaption => ResourceManager.GetString("ScanFailedCaption", Culture);

    /// <summary>Looks up the text stored under ScanRequiredCaption.</summary>
    public static string ScanRequiredCaption => ResourceManager.GetString("ScanRequiredCaption", Culture);

    /// <summary>Looks up the text stored under ScanningSupportedPIDsEllipsesText.</summary>
    public static string ScanningSupportedPIDsEllipsesText => ResourceManager.GetString("ScanningSupportedPIDsEllipsesText", Culture);

    /// <summary>Looks up the text stored under SelectANetworkText.</summary>
    public static string SelectANetworkText => ResourceManager.GetString("SelectANetworkText", Culture);

    /// <summary>Looks up the text stored under SelectAnOptionText.</summary>
    public static string SelectAnOptionText => ResourceManager.GetString("SelectAnOptionText", Culture);

    /// <summary>Looks up the text stored under SelectImportOptionsCaption.</summary>
    public static string SelectImportOptionsCaption => ResourceManager.GetString("SelectImportOptionsCaption", Culture);

    /// <summary>Looks up the text stored under SelectSettingsToExportCaption.</summary>
    public static string SelectSettingsToExportCaption => ResourceManager.GetString("SelectSettingsToExportCaption", Culture);

    /// <summary>Looks up the text stored under SelectSettingsToImportCaption.</summary>
    public static string SelectSettingsToImportCaption => ResourceManager.GetString("SelectSettingsToImportCaption", Culture);

    /// <summary>Looks up the text stored under SelectTripItemText.</summary>
    public static string SelectTripItemText => ResourceManager.GetString("SelectTripItemText", Culture);

    /// <summary>Looks up the text stored under SelectVehicleBuildText.</summary>
    public static string SelectVehicleBuildText => ResourceManager.GetString("SelectVehicleBuildText", Culture);

    /// <summary>Looks up the text stored under SendAnonymousUsageDetailsText.</summary>
    public static string SendAnonymousUsageDetailsText => ResourceManager.GetString("SendAnonymousUsageDetailsText", Culture);

    /// <summary>Looks up the text stored under SendAnonymousUsageText.</summary>
    public static string SendAnonymousUsageText => ResourceManager.GetString("SendAnonymousUsageText", Culture);

    /// <summary>Looks up the text stored under SendDebugInformationText.</summary>
    public static string SendDebugInformationText => ResourceManager.GetString("SendDebugInformationText", Culture);

    /// <summary>Looks up the text stored under SensorText.</summary>
    public static string SensorText => ResourceManager.GetString("SensorText", Culture);

    /// <summary>Looks up the text stored under SensorsText.</summary>
    public static string SensorsText => ResourceManager.GetString("SensorsText", Culture);

    /// <summary>Looks up the text stored under SettingsText.</summary>
    public static string SettingsText => ResourceManager.GetString("SettingsText", Culture);

    /// <summary>Looks up the text stored under ShareText.</summary>
    public static string ShareText => ResourceManager.GetString("ShareText", Culture);

    /// <summary>Looks up the text stored under StartTimeText.</summary>
    public static string StartTimeText => ResourceManager.GetString("StartTimeText", Culture);

    /// <summary>Looks up the text stored under StopBuggingMeText.</summary>
    public static string StopBuggingMeText => ResourceManager.GetString("StopBuggingMeText", Culture);

    /// <summary>Looks up the text stored under StatisticsText.</summary>
    public static string StatisticsText => ResourceManager.GetString("StatisticsText", Culture);

    /// <summary>Looks up the text stored under SummaryText.</summary>
    public static string SummaryText => ResourceManager.GetString("SummaryText", Culture);

    /// <summary>Looks up the text stored under TestResultsText.</summary>
    public static string TestResultsText => ResourceManager.GetString("TestResultsText", Culture);

    /// <summary>Looks up the text stored under TimeText.</summary>
    public static string TimeText => ResourceManager.GetString("TimeText", Culture);

    /// <summary>Looks up the text stored under TotalText.</summary>
    public static string TotalText => ResourceManager.GetString("TotalText", Culture);

    /// <summary>Looks up the text stored under TrackingCountersText.</summary>
    public static string TrackingCountersText => ResourceManager.GetString("TrackingCountersText", Culture);

    /// <summary>Looks up the text stored under TripNumberFormatString.</summary>
    public static string TripNumberFormatString => ResourceManager.GetString("TripNumberFormatString", Culture);

    /// <summary>Looks up the text stored under TripText.</summary>
    public static string TripText => ResourceManager.GetString("TripText", Culture);

    /// <summary>Looks up the text stored under TryAgainText.</summary>
    public static string TryAgainText => ResourceManager.GetString("TryAgainText", Culture);

    /// <summary>Looks up the text stored under UnableToReadVinDueToEngineRunningWarningFormatString.</summary>
    public static string UnableToReadVinDueToEngineRunningWarningFormatString => ResourceManager.GetString("UnableToReadVinDueToEngineRunningWarningFormatString", Culture);

    /// <summary>Looks up the text stored under UnsupportedScantoolDetectedText.</summary>
    public static string UnsupportedScantoolDetectedText => ResourceManager.GetString("UnsupportedScantoolDetectedText", Culture);

    /// <summary>Looks up the text stored under UpdateAvailableText.</summary>
    public static string UpdateAvailableText => ResourceManager.GetString("UpdateAvailableText", Culture);

    /// <summary>Looks up the text stored under UseSimpleDashboardManagementText.</summary>
    public static string UseSimpleDashboardManagementText => ResourceManager.GetString("UseSimpleDashboardManagementText", Culture);

    /// <summary>Looks up the text stored under UserDefinedPIDsText.</summary>
    public static string UserDefinedPIDsText => ResourceManager.GetString("UserDefinedPIDsText", Culture);

    /// <summary>Looks up the text stored under ValidVinRequiredToManuallyAddVehicleText.</summary>
    public static string ValidVinRequiredToManuallyAddVehicleText => ResourceManager.GetString("ValidVinRequiredToManuallyAddVehicleText", Culture);

    /// <summary>Looks up the text stored under ValueText.</summary>
    public static string ValueText => ResourceManager.GetString("ValueText", Culture);

    /// <summary>Looks up the text stored under VehicleAlreadyExistsCaption.</summary>
    public static string VehicleAlreadyExistsCaption => ResourceManager.GetString("VehicleAlreadyExistsCaption", Culture);

    /// <summary>Looks up the text stored under VehicleDatabaseInitializingCaption.</summary>
    public static string VehicleDatabaseInitializingCaption => ResourceManager.GetString("VehicleDatabaseInitializingCaption", Culture);

    /// <summary>Looks up the text stored under VehicleDatabaseInitializingTryAgainSoonText.</summary>
    public static string VehicleDatabaseInitializingTryAgainSoonText => ResourceManager.GetString("VehicleDatabaseInitializingTryAgainSoonText", Culture);

    /// <summary>Looks up the text stored under VehicleEditorText.</summary>
    public static string VehicleEditorText => ResourceManager.GetString("VehicleEditorText", Culture);

    /// <summary>Looks up the text stored under VehicleIdentificationNumberText.</summary>
    public static string VehicleIdentificationNumberText => ResourceManager.GetString("VehicleIdentificationNumberText", Culture);

    /// <summary>Looks up the text stored under VehicleMustBeSelectedToOpenLogsText.</summary>
    public static string VehicleMustBeSelectedToOpenLogsText => ResourceManager.GetString("VehicleMustBeSelectedToOpenLogsText", Culture);

    /// <summary>Looks up the text stored under VehicleMustBeSelectedToViewTripStatsText.</summary>
    public static string VehicleMustBeSelectedToViewTripStatsText => ResourceManager.GetString("VehicleMustBeSelectedToViewTripStatsText", Culture);

    /// <summary>Looks up the text stored under VehicleWithVinAlreadyExistsInDatabaseText.</summary>
    public static string VehicleWithVinAlreadyExistsInDatabaseText => ResourceManager.GetString("VehicleWithVinAlreadyExistsInDatabaseText", Culture);

    /// <summary>Looks up the text stored under WarningCaption.</summary>
    public static string WarningCaption => ResourceManager.GetString("WarningCaption", Culture);

    /// <summary>Looks up the text stored under WarningText.</summary>
    public static string WarningText => ResourceManager.GetString("WarningText", Culture);

    /// <summary>Looks up the text stored under YesText.</summary>
    public static string YesText => ResourceManager.GetString("YesText", Culture);

    /// <summary>Looks up the text stored under YouHaveMultipleVehiclesSupportedByTheseAddOnsFormatString.</summary>
    public static string YouHaveMultipleVehiclesSupportedByTheseAddOnsFormatString => ResourceManager.GetString("YouHaveMultipleVehiclesSupportedByTheseAddOnsFormatString", Culture);

    /// <summary>Looks up the text stored under YouHaveNoVehiclesSupportedByThisAddOnMessage.</summary>
    public static string YouHaveNoVehiclesSupportedByThisAddOnMessage => ResourceManager.GetString("YouHaveNoVehiclesSupportedByThisAddOnMessage", Culture);

    /// <summary>Looks up the text stored under YouHaveOneVehicleSupportedByTheseAddOnsText.</summary>
    public static string YouHaveOneVehicleSupportedByTheseAddOnsText => ResourceManager.GetString("YouHaveOneVehicleSupportedByTheseAddOnsText", Culture);

    /// <summary>Looks up the text stored under YouHaveTheFollowingVehiclesSupportedByThisAddOnText.</summary>
    public static string YouHaveTheFollowingVehiclesSupportedByThisAddOnText => ResourceManager.GetString("YouHaveTheFollowingVehiclesSupportedByThisAddOnText", Culture);

    /// <summary>Looks up the text stored under YouMustEnterADescriptionOfTheProblemBeforeSendingDebugLogText.</summary>
    public static string YouMustEnterADescriptionOfTheProblemBeforeSendingDebugLogText => ResourceManager.GetString("YouMustEnterADescriptionOfTheProblemBeforeSendingDebugLogText", Culture);
}
