/*
 * Shows a preference screen that edits two IxtaVel adapter settings: a pairing-prevention checkbox
 * and a standard OBD Bluetooth protocol picked from a list. OnCreatePreferences inflates the
 * layout and loads the stored values into the two fields. It also removes Bluetooth-related
 * entries when the configured connection is not Bluetooth or the hardware lacks Bluetooth support.
 * OnPreferenceTreeClick opens a separate activity for three entries, matched by preference key.
 * OnDestroy compares the fields with the stored settings, writes back only values that differ, and
 * requests one adapter reset if anything changed.
 */
using System;
using System.Linq;
using Android.OS;
using Android.Runtime;
using AndroidX.Preference;
using App;
using Dialogs;
using Helpers;
using WelmeBex.Mobile.Applications;
using WelmeBex.Mobile.Applications.Screens.Settings.IxtaVel;
using WelmeBex.Mobile.Applications.Settings;
using WelmeBex.Resources;

#nullable enable

namespace SettingsFragments
{
    /// <summary>
    /// Settings screen for the adapter's IxtaVel options. Values are read once on creation and
    /// written back only in OnDestroy.
    /// </summary>
    [Register("welmebex.mobile.applications.settings.SettingsIxtaVelConfigurationPreferencesFragment")]
    internal class SettingsIxtaVelConfigurationPreferencesFragment : PreferenceFragmentBase
    {
        /// <summary>
        /// Assigned in OnCreatePreferences and read in OnDestroy through a null-forgiving operator,
        /// so creation must have reached this assignment.
        /// </summary>
        private CheckBoxPreference? PairingPreventionCheckBox;
        /// <summary>
        /// Its entry values are SelectionValue integers as text, which OnDestroy parses back into
        /// the enum.
        /// </summary>
        private IntegerListPreference? StandardOBDBluetoothProtocolListBox;
        
        public override void OnCreatePreferences(Bundle savedInstanceState, string rootKey)
        {
            // Any failure while building the screen goes to the error reporter, so the screen can
            // appear partly set up instead of crashing.
            try
            {
                SetPreferencesFromResource(Resource.Xml.SettingsIxtaVelConfigurationPreferencesFragmentLayout, rootKey);

                // A preference of another type makes the cast throw. A missing key gives null, and
                // the next line then throws; both land in the catch below.
                this.PairingPreventionCheckBox = (CheckBoxPreference)FindPreference(StringTable.ReadText8544Len64());
                this.PairingPreventionCheckBox.Checked = AppBootstrap.Logger.Adapter.GetIxtaVelSettings().GetPairingPreventionEnabled();

                this.StandardOBDBluetoothProtocolListBox = (IntegerListPreference)FindPreference(StringTable.ReadText9668Len70());

                // One array orders both the entry values and the labels, so position i in each
                // names the same protocol, which SetValueIndex relies on.
                ConnectionTypes.SelectionValue[] standardOBDBluetoothProtocols = EnumHelper.GetValues<ConnectionTypes.SelectionValue>();

                // For example, a member whose value is 3 becomes the entry value "3".
                string[] standardProtocolEntryValues = standardOBDBluetoothProtocols.Select(o => ((int)o).ToString()).ToArray();
                string[] standardProtocolEntries = standardOBDBluetoothProtocols.Select(o => ResourceUtilities.GetDescription(o)).ToArray();

                // IndexOfValue gives a position in the same GetValues order used for the entries. It
                // is negative when the stored protocol is not among them, and the first entry is
                // shown instead.
                int currentBluetoothProtocolIndex = EnumHelper.IndexOfValue(AppBootstrap.Logger.Adapter.GetIxtaVelSettings().GetStandardOBDBluetoothProtocol());

                if (currentBluetoothProtocolIndex < 0)
                { 
                    currentBluetoothProtocolIndex = 0;
                }
                

                // Entry values must be set before SetValueIndex, which selects by position in this
                // array.
                StandardOBDBluetoothProtocolListBox!.SetEntryValues(standardProtocolEntryValues);
                StandardOBDBluetoothProtocolListBox.SetEntries(standardProtocolEntries);
                StandardOBDBluetoothProtocolListBox.SetValueIndex(currentBluetoothProtocolIndex);

                // The modem COD and broadcast name entries are removed when another connection
                // mode is configured or Bluetooth is unsupported. They are removed only if their
                // category is found.
                if(AppBootstrap.Config.Adapter.Type != ConnectionTypes.ConnectionMode.Bluetooth || 
                    !AppBootstrap.Platform2.GetHardware().SupportsBluetooth())
                {
                    if(FindPreference(StringTable.ReadText5114Len78()) is PreferenceCategory bluetoothConfigPreferenceCategory)
                    { 
                        Preference? ixtaVelBluetoothModemCODPreference = FindPreference(StringTable.ReadText3726Len86());

                        if(ixtaVelBluetoothModemCODPreference != null)
                        { 
                            bluetoothConfigPreferenceCategory.RemovePreference(ixtaVelBluetoothModemCODPreference);
                        }

                        Preference? ixtaVelBluetoothBroadcastNamePreference = FindPreference(StringTable.ReadText1004Len76());

                        if (ixtaVelBluetoothBroadcastNamePreference != null)
                        {
                            bluetoothConfigPreferenceCategory.RemovePreference(ixtaVelBluetoothBroadcastNamePreference);
                        }
                    }
                }

                // The sleep/wakeup entry depends only on hardware support, not on the configured
                // connection mode, and is removed from the root screen.
                if (!AppBootstrap.Platform2.GetHardware().SupportsBluetooth())
                {
                    Preference? ixtaVelSleepWakeupSettingsPreference = FindPreference(StringTable.ReadText47792Len78());

                    if (ixtaVelSleepWakeupSettingsPreference != null)
                    {
                        PreferenceScreen.RemovePreference(ixtaVelSleepWakeupSettingsPreference);
                    }
                }
            }
            catch(Exception error)
            {
                AppBootstrap.ErrorReporter.HandleException(error);
            }
        }
        
        public override bool OnPreferenceTreeClick(Preference preference)
        {
            try
            {
                // Keys are compared by string value. A key matching no branch only reaches the
                // base handler.
                if (preference.Key == StringTable.ReadText3726Len86())
                { 
                    Android.Content.Intent intent = new Android.Content.Intent(Activity, typeof(IxtaVelBluetoothBroadcastNameActivity));

                    this.StartActivity(intent);
                }
                else if (preference.Key == StringTable.ReadText1004Len76())
                {
                    Android.Content.Intent intent = new Android.Content.Intent(Activity, typeof(IxtaVelBluetoothModemCODActivity));
                    this.StartActivity(intent);
                }
                else if (preference.Key == StringTable.ReadText45690Len80())
                {
                    Android.Content.Intent intent = new Android.Content.Intent(Activity, typeof(IxtaVelSleepWakeupSettingsActivity));
                    this.StartActivity(intent);
                }
            }
            catch (Exception error)
            {
                // Unlike creation and destruction, a click failure is shown to the user through
                // the current activity.
                AppBootstrap.ErrorReporter.Display(Activity, error);
            }

            // The base handler runs even after an activity has been started, and its result is
            // returned.
            return base.OnPreferenceTreeClick(preference);
        }

        public override void OnDestroy()
        {
            try
            {
                base.OnDestroy();

                bool somethingChanged = false;

                // Writing only values that differ from the stored ones means closing the screen
                // without edits triggers no adapter reset.
                if(AppBootstrap.Logger.Adapter.GetIxtaVelSettings().GetPairingPreventionEnabled() != this.PairingPreventionCheckBox!.Checked)
                {
                    AppBootstrap.Logger.Adapter.GetIxtaVelSettings().SetPairingPreventionEnabled(this.PairingPreventionCheckBox.Checked);

                    somethingChanged = true;
                }
                
                // A null or non-numeric Value fails TryParse, leaving the stored protocol
                // unchanged.
                if(int.TryParse(this.StandardOBDBluetoothProtocolListBox!.Value, out int protocolID))
                {
                    var protocol = (ConnectionTypes.SelectionValue)protocolID;

                    // Casting any int to the enum succeeds, so IsDefined rejects numbers that name
                    // no member.
                    if(Enum.IsDefined(typeof(ConnectionTypes.SelectionValue), protocol) && 
                        AppBootstrap.Logger.Adapter.GetIxtaVelSettings().GetStandardOBDBluetoothProtocol() != protocol)
                    {
                        AppBootstrap.Logger.Adapter.GetIxtaVelSettings().SetStandardOBDBluetoothProtocol(protocol);

                        somethingChanged = true;
                    }
                }

                if(somethingChanged)
                { 
                    // A single reset covers any number of changed settings.
                    BackgroundRunner.TryAsync(AppBootstrap.Logger.ResetAdapter);
                }
            }
            catch(Exception error)
            { 
                AppBootstrap.ErrorReporter.HandleException(error);
            }
        }
    }
}
