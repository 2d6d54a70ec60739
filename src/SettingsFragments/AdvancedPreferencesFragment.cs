/*
 * Shows the advanced connection settings screen and writes the user's edits back to
 * `AppBootstrap.Logger.CommandSettings`. `OnCreatePreferences` copies the stored values into the
 * preference widgets. Clicks on those widgets, and OK in either list dialog, set `changesMade`.
 * `OnDestroy` then saves the widget values and hands an adapter close to `BackgroundRunner`. The
 * two list dialogs rewrite their lists in place as soon as OK is pressed, not at destroy time. The
 * J1850 safe mode checkbox is not saved in `OnDestroy`; changing it is answered by the shared
 * preference listener, which either asks for confirmation or resets adapter protocol settings.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Preference;
using WelmeBex.Resources;
using App;
using App.Location;
using Dialogs;

namespace SettingsFragments
{
    using ConnectionTypes;
    using Helpers;

    /// <summary>
    /// Exposes the class to Java under this name, so Android can create the fragment by that name.
    /// </summary>
    [Android.Runtime.Register("welmebex.mobile.applications.settings.SettingsAdvancedPreferencesFragment")]
    class AdvancedPreferencesFragment : PreferenceFragmentBase
    {
        /// <summary>
        /// When false, `OnDestroy` writes nothing back and leaves any open adapter alone.
        /// </summary>
        bool changesMade;

        /// <summary>
        /// These widget references are assigned in `OnCreatePreferences`; `OnDestroy`,
        /// `OnPreferenceTreeClick` and the J1850 callback read them, so they assume creation
        /// succeeded.
        /// </summary>
        CheckBoxPreference initializedAdaptersListPref;
        EditTextPreference elmCommandDelayPref;
        CheckBoxPreference verboseLoggingPref;
        CheckBoxPreference j1850SafeModePref;
        CheckBoxPreference autoPairPref;
        ListPreference preferredProtocolPref;

        public override void OnCreatePreferences(Bundle savedInstanceState, string rootKey)
        {
            try
            {
                // The XML must be inflated before any `FindPreference` call can return a widget.
                SetPreferencesFromResource(Resource.Xml.settingsadvanced, rootKey);
                var appPreferences = AppBootstrap.Logger.CommandSettings;
                // The `as` cast gives null if the key is missing or the type differs; the next
                // line would then throw, and the catch below would leave every later widget unset.
                initializedAdaptersListPref = FindPreference(StringTable.ReadText14374Len58()) as CheckBoxPreference;
                initializedAdaptersListPref.Checked = appPreferences.GetUseCustomStartupSequence();
                verboseLoggingPref = FindPreference(StringTable.ReadText12672Len44()) as CheckBoxPreference;
                verboseLoggingPref.Checked = appPreferences.GetAllowLoggingAdapterTraffic();
                j1850SafeModePref = FindPreference(ConnectionPreferences.EnableJ1850SafeModeKey) as CheckBoxPreference;
                // This value comes from a different settings object than the others, and it is
                // written back only through the listener and callback further down.
                j1850SafeModePref.Checked = AppBootstrap.Preferences2.ApplicationSettings.J1850SafeModeEnabled;
                elmCommandDelayPref = FindPreference(StringTable.ReadText11818Len40()) as EditTextPreference;
                // The timeout is shown as text and parsed back to an int in `OnDestroy`.
                elmCommandDelayPref.Text = appPreferences.GetELMCommandTimeout().ToString();
                autoPairPref = FindPreference(StringTable.ReadText11094Len56()) as CheckBoxPreference;
                autoPairPref.Checked = appPreferences.GetAutoPairNewAdapters();

                //---
                preferredProtocolPref = FindPreference(StringTable.ReadText28446Len56()) as ListPreference;
                // Entry values are the enum member names, so `OnDestroy` can turn the chosen value
                // back into a member with `Enum.TryParse`; the entries shown to the user are their
                // resource descriptions.
                var protocols = EnumHelper.GetValues<PreferenceChoice>();
                var entryValues = protocols.Select(x => x.ToString()).ToArray();
                var entries = protocols.Select(x => ResourceUtilities.GetDescription(x)).ToArray();
                // The index is taken over the same ordering used to build `entryValues`, so
                // `SetValueIndex` selects the entry that matches the stored protocol.
                int selectedIndex = protocols.ToList().IndexOf(appPreferences.GetPreferredProtocol());
                preferredProtocolPref.SetEntryValues(entryValues);
                preferredProtocolPref.SetEntries(entries);
                preferredProtocolPref.SetDefaultValue(PreferenceChoice.Automatic.ToString());
                preferredProtocolPref.SetValueIndex(selectedIndex);
            }
            catch (Exception ex) { AppBootstrap.ErrorReporter.HandleException(ex); }
        }

        public override void OnDestroy()
        {
            try
            {
                //save any changes made
                if (changesMade)
                {
                    try
                    {
                        // Checkbox states are saved unconditionally, so unchanged boxes simply
                        // rewrite their current value.
                        var appPreferences = AppBootstrap.Logger.CommandSettings;
                        appPreferences.SetUseCustomStartupSequence(initializedAdaptersListPref.Checked);
                        appPreferences.SetAllowLoggingAdapterTraffic(verboseLoggingPref.Checked);
                        appPreferences.SetAutoPairNewAdapters(autoPairPref.Checked);

                        int j2534Multiplier;
                        // Only positive integers are stored; text such as "0", "-3" or "abc"
                        // leaves the saved timeout unchanged.
                        if (int.TryParse(elmCommandDelayPref.Text, out j2534Multiplier) && j2534Multiplier > 0)
                        {
                            appPreferences.SetELMCommandTimeout(j2534Multiplier);
                        }

                        PreferenceChoice preferredProtocol;
                        // A null or unrecognised value makes `TryParse` return false, and the
                        // stored protocol stays as it was.
                        if (Enum.TryParse(preferredProtocolPref.Value, out preferredProtocol))
                        {
                            appPreferences.SetPreferredProtocol(preferredProtocol);
                        }

                        //close any open adapter to apply the changes
                        BackgroundRunner.RunAsync(AppBootstrap.Logger.CloseAdapter);
                    }
                    catch (Exception ex) { AppBootstrap.ErrorReporter.ShowMessage(Activity, ex); }
                }
            }
            catch (Exception ex) { AppBootstrap.ErrorReporter.HandleException(ex); }
            finally
            {
                // Running in `finally` means the base class still unregisters its preference
                // listener even when saving throws.
                base.OnDestroy();
            }
        }
        /// <summary>Displays the custom initialization sequence for editing.</summary>
        void ShowInitializedAdaptersList()
        {
            var builder = new AlertDialog.Builder(Activity);
            // Inflates the dialog's layout with no parent; the view is attached to the dialog
            // through `SetView` below.
            View view = ((LayoutInflater)Activity.GetSystemService(StringTable.TextAt44522Len30())).Inflate(Resource.Layout.settingsadvancedcustomsequence, null);
            var initializationListTextBox = view.FindViewById<EditText>(Resource.Id.TB_InitializationList);
            //if there are items in the list, show them.
            if (AppBootstrap.Logger.CommandSettings.GetCustomStartupSequence().Count > 0)
            {
                // `Aggregate` without a seed throws on an empty sequence, hence the count check;
                // each step passes the text so far, a newline and the next item through the format
                // string.
                initializationListTextBox.Text = AppBootstrap.Logger.CommandSettings.GetCustomStartupSequence().Aggregate((i, j) => string.Format(StringTable.ReadText11724Len18(), i, System.Environment.NewLine, j));
            }

            builder.SetView(view);
            builder.SetPositiveButton(WelmeBex.Resources.General.Strings.OKText, (sender, args) =>
            {
                try
                {
                    var dlg = (AlertDialog)sender;
                    //populate the sequence with user entered text
                    AppBootstrap.Logger.CommandSettings.GetCustomStartupSequence().Clear();
                    // Splitting on '\n' and then trimming '\r' and spaces handles both line-ending
                    // styles, and blank lines are dropped: "A\r\n\r\n B " yields "A" and "B".
                    foreach (var item in initializationListTextBox.Text.Split('\n'))
                    {
                        var trimmedItem = item.Trim('\r', ' ');
                        if (!string.IsNullOrEmpty(trimmedItem))
                        {
                            AppBootstrap.Logger.CommandSettings.GetCustomStartupSequence().Add(trimmedItem);
                        }
                    }
                    // Marks the screen as changed so that `OnDestroy` saves the widgets and closes
                    // the adapter.
                    changesMade = true;
                    dlg.Dismiss();
                    dlg.Dispose();
                }
                catch (Exception ex) { AppBootstrap.ErrorReporter.ShowMessage(Activity, ex); }
            });
            builder.SetNegativeButton(WelmeBex.Resources.General.Strings.CancelText, (sender, args) =>
            {
                try
                {
                    //dismiss dialogue box without changing anything.
                    var dlg = (AlertDialog)sender;
                    dlg.Dismiss();
                    dlg.Dispose();
                }
                catch (Exception ex) { AppBootstrap.ErrorReporter.HandleException(ex); }
            });
            var alertDialog = builder.Show();
            // The flag is applied to the shown dialog's window so the editor fills the screen.
            alertDialog.Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);
        }
        /// <summary>Displays the list of unsupported commands for editing.</summary>
        void ShowUnsupportedCommandsList()
        {
            var builder = new AlertDialog.Builder(Activity);
            View view = ((LayoutInflater)Activity.GetSystemService(StringTable.TextAt44522Len30())).Inflate(Resource.Layout.settingsadvancedunsupportedcommands, null);
            var unsupportedCommandsTextBox = view.FindViewById<EditText>(Resource.Id.TB_UnsupportedCommands);
            if (AppBootstrap.Logger.CommandSettings.GetUnsupportedCommands().Count > 0)
            {
                unsupportedCommandsTextBox.Text = AppBootstrap.Logger.CommandSettings.GetUnsupportedCommands().Aggregate((i, j) => string.Format(StringTable.ReadText11724Len18(), i, System.Environment.NewLine, j));
            }
            var rememberUnsupportedCommandsCheckBox = view.FindViewById<CheckBox>(Resource.Id.CB_RememberUnsupportedCommands);
            rememberUnsupportedCommandsCheckBox.Checked = AppBootstrap.Logger.CommandSettings.GetRememberUnsupportedCommands();
            var enableUnsupportedCommandsCheckBox = view.FindViewById<CheckBox>(Resource.Id.CB_EnableUnsupportedCommands);
            enableUnsupportedCommandsCheckBox.Checked = AppBootstrap.Logger.CommandSettings.GetEnableUnsupportedCommands();

            builder.SetView(view);
            builder.SetPositiveButton(WelmeBex.Resources.General.Strings.OKText, (sender, args) =>
            {
                try
                {
                    var dlg = (AlertDialog)sender;
                    // Both checkbox states are saved only on OK, together with the rebuilt list.
                    AppBootstrap.Logger.CommandSettings.SetRememberUnsupportedCommands(rememberUnsupportedCommandsCheckBox.Checked);
                    AppBootstrap.Logger.CommandSettings.SetEnableUnsupportedCommands(enableUnsupportedCommandsCheckBox.Checked);
                    AppBootstrap.Logger.CommandSettings.GetUnsupportedCommands().Clear();
                    foreach (var item in unsupportedCommandsTextBox.Text.Split('\n'))
                    {
                        var trimmedItem = item.Trim('\r', ' ');
                        if (!string.IsNullOrEmpty(trimmedItem))
                        {
                            AppBootstrap.Logger.CommandSettings.GetUnsupportedCommands().Add(trimmedItem);
                        }
                    }
                    changesMade = true;
                    dlg.Dismiss();
                    dlg.Dispose();
                }
                catch (Exception ex) { AppBootstrap.ErrorReporter.ShowMessage(Activity, ex); }
            });
            builder.SetNegativeButton(WelmeBex.Resources.General.Strings.CancelText, (sender, args) =>
            {
                try
                {
                    var dlg = (AlertDialog)sender;
                    dlg.Dismiss();
                    dlg.Dispose();
                }
                catch (Exception ex) { AppBootstrap.ErrorReporter.HandleException(ex); }
            });
            var alertDialog = builder.Show();
            alertDialog.Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);
        }
        public override bool OnPreferenceTreeClick(Preference preference)
        {
            try
            {
                // Two keys open the list editors; the others listed below only mark the screen as
                // changed.
                if (preference.Key == StringTable.ReadText8216Len56())
                {
                    ShowUnsupportedCommandsList();
                }
                else if (preference.Key == StringTable.ReadText21968Len64())
                {
                    ShowInitializedAdaptersList();
                }
                else if (preference.Key == initializedAdaptersListPref.Key || preference.Key == verboseLoggingPref.Key
                    || preference.Key == autoPairPref.Key
                    || preference.Key == preferredProtocolPref.Key || preference.Key == elmCommandDelayPref.Key
                    || preference.Key == StringTable.ReadText8544Len64())
                {
                    changesMade = true;
                }
            }
            catch (Exception ex) { AppBootstrap.ErrorReporter.ShowMessage(Activity, ex); }
            // The base result is always returned, so the library's default handling for the
            // clicked preference still runs.
            return base.OnPreferenceTreeClick(preference);
        }
        public override void OnSharedPreferenceChanged(ISharedPreferences sharedPreferences, string key)
        {
            try
            {
                // The stored setting already holds the new value here: enabling leads straight to
                // a reset with false, and disabling first asks the user.
                if (key == ConnectionPreferences.EnableJ1850SafeModeKey)
                {
                    if (AppBootstrap.Preferences2.ApplicationSettings.J1850SafeModeEnabled)
                    {
                        DialogHelper.ShowYesNoDialog(Activity, WelmeBex.Resources.General.Strings.DisableJ1850SafeModeYesNoWarningPrompt,
                            WelmeBex.Resources.General.Strings.WarningCaption, J1850SafeModeYesNoCallback);
                    }
                    else
                    {
                        AppBootstrap.Platform2.GetAdapterSettings().ResetNewPreferredProtocolAdapters(false);
                    }
                }
            }
            catch (Exception ex) { AppBootstrap.ErrorReporter.HandleException(ex); }
        }

        /// <summary>
        /// Handles the user's answer to the J1850 prompt. Positive resets adapters with true; any
        /// other button turns the setting back on, resets with false, and re-checks the box so the
        /// screen matches the stored value.
        /// </summary>
        void J1850SafeModeYesNoCallback(object sender, DialogClickEventArgs dialogClickEventArgs)
        {
            try
            {
                if (dialogClickEventArgs.Which == (int)Android.Content.DialogButtonType.Positive)
                {
                    AppBootstrap.Platform2.GetAdapterSettings().ResetNewPreferredProtocolAdapters(true);
                }
                else
                {
                    AppBootstrap.Preferences2.ApplicationSettings.J1850SafeModeEnabled = false;
                    AppBootstrap.Platform2.GetAdapterSettings().ResetNewPreferredProtocolAdapters(false);
                    j1850SafeModePref.Checked = false;
                }
            }
            catch (Exception ex) { AppBootstrap.ErrorReporter.ShowMessage(Activity, ex); }
        }
    }
}
