/*
 * Edits the logging settings: logging mode, interval, control, the time and decimal format of
 * logs, and the set of logged items. The two format lists are only marked as changed when clicked.
 * OnDestroy turns their selected values into a new log format and saves it in the background. Item
 * selection is passed to a separate activity through static fields, with this fragment acting as
 * the store that saves its configuration. OnStop starts or stops location updates as the tracker
 * requires.
 */
using System;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using AndroidX.Preference;
using App;
using App.Location;
using Dialogs;
using WelmeBex.Mobile.Applications;
using WelmeBex.Mobile.Applications.Settings;
using WelmeBex.Resources;
using WelmeBex.Resources.General;

namespace SettingsFragments;

[Register("welmebex.mobile.applications.settings.SettingsLoggingPreferencesFragment")]
internal class SettingsLoggingPreferencesFragment : PreferenceFragmentBase, IStoreLoggingConfiguration
{
	internal static bool ShouldReloadLoggingSettings;

	/// <summary>
	/// Kept as fields so that the change listener, the click handler and OnDestroy can read or
	/// enable them after creation.
	/// </summary>
	private ListPreference loggingIntervalPreference;

	private ListPreference timeFormatPreference;

	private ListPreference decimalsPreference;

	public override void OnCreatePreferences(Bundle savedInstanceState, string rootKey)
	{
		try
		{
			SetPreferencesFromResource(Resource.Xml.logging_preferences, rootKey);
			// Clears the shared flag so only clicks made on this screen cause a format save.
			SettingsActivity.LogFormatChanged = false;
			ListPreference listPreference = (ListPreference)(object)FindPreference(DevicePreferences.LoggingModeKey);
			var array = (Protocol.ItemCollection[])Enum.GetValues(typeof(Protocol.ItemCollection));
			string[] array2 = new string[array.Length];
			string[] array3 = new string[array.Length];
			Protocol.ItemCollection currentMode = AppBootstrap.Config.Device.LoggingMode;
			int num = 0;
			// Values are enum names and labels are display texts. If the current mode matches no
			// member, num stays 0 and the first entry is selected.
			for (int i = 0; i < array.Length; i++)
			{
				array2[i] = array[i].ToString();
				array3[i] = ConnectionTypes.EnumText.ToText(array[i]);
				if (currentMode == array[i])
				{
					num = i;
				}
			}
			listPreference.SetEntryValues(array2);
			listPreference.SetEntries(array3);
			listPreference.SetDefaultValue(Protocol.ItemCollection.Manual.ToString());
			listPreference.SetValueIndex(num);
			loggingIntervalPreference = (ListPreference)(object)FindPreference(DevicePreferences.LoggingIntervalKey);
			PopulateEnumPreference(typeof(Protocol.LoggingInterval), loggingIntervalPreference, 100, (int)AppBootstrap.Config.Device.LoggingInterval);
			((Preference)loggingIntervalPreference).Enabled = AppBootstrap.Config.Device.LoggingMode == Protocol.ItemCollection.OBDLink;
			IntegerListPreference integerListPreference = (IntegerListPreference)(object)FindPreference(DevicePreferences.LoggingControlKey);
			Protocol.LogKind[] array4 = (Protocol.LogKind[])Enum.GetValues(typeof(Protocol.LogKind));
			string[] entryValues = array4.Select((Protocol.LogKind x) => ((int)x).ToString()).ToArray();
			string[] entries = array4.Select((Protocol.LogKind x) => ResourceUtilities.GetDescription(x)).ToArray();
			// Stored values are the integer form of each LogKind, matching the
			// IntegerListPreference.
			num = array4.ToList().IndexOf(AppBootstrap.Config.Device.LoggingControl);
			integerListPreference.SetEntryValues(entryValues);
			integerListPreference.SetEntries(entries);
			integerListPreference.SetValueIndex(num);
			timeFormatPreference = (ListPreference)(object)FindPreference(StringTable.ReadText35434Len66());
			PopulateEnumPreference(typeof(App.Reporting.DisplayOptions.TimeFormat), timeFormatPreference, 0, (int)AppBootstrap.Synchronizer.GetLogFormat().GetTimeFormat());
			decimalsPreference = (ListPreference)(object)FindPreference(StringTable.ReadText34116Len78());
			PopulateEnumPreference(typeof(App.Reporting.DisplayOptions.NumberOfDecimals), decimalsPreference, 0, (int)AppBootstrap.Synchronizer.GetLogFormat().GetNumberOfDecimals());
		}
		catch (Exception ex)
		{
			AppBootstrap.ErrorReporter.LogError(ex);
		}
	}

	public override void OnStop()
	{
		try
		{
			// Location updates are started or stopped whenever the screen stops, since these
			// settings may change ShouldUpdateLocation.
			if (AppBootstrap.Tracker.ShouldUpdateLocation)
			{
				AppBootstrap.Tracker.StartLocationUpdates();
			}
			else
			{
				AppBootstrap.Tracker.StopLocationUpdates();
			}
		}
		catch (Exception ex)
		{
			AppBootstrap.ErrorReporter.LogError(ex);
		}
		finally
		{
			base.OnStop();
		}
	}

	public override void OnDestroy()
	{
		try
		{
			if (SettingsActivity.LogFormatChanged)
			{
				try
				{
					// Each list value is parsed as an integer and cast to its enum; for example,
					// "2" becomes the member whose value is 2. A parse failure is reported, and
					// the flag stays set because it is only cleared after SetLogFormat succeeds.
					AppBootstrap.Synchronizer.SetLogFormat(new App.Reporting.DisplayOptions((App.Reporting.DisplayOptions.TimeFormat)int.Parse(timeFormatPreference.Value), (App.Reporting.DisplayOptions.NumberOfDecimals)int.Parse(decimalsPreference.Value)));
					SettingsActivity.LogFormatChanged = false;
					// Saving is started on BackgroundRunner after the new format has been set in
					// memory.
					BackgroundRunner.Run(AppBootstrap.Synchronizer.SaveLoggingConfiguration);
				}
				catch (Exception exception)
				{
					AppBootstrap.ErrorReporter.ReportError(base.Activity, exception);
				}
			}
		}
		catch (Exception ex)
		{
			AppBootstrap.ErrorReporter.LogError(ex);
		}
		finally
		{
			base.OnDestroy();
		}
	}

	public override bool OnPreferenceTreeClick(Preference preference)
	{
		try
		{
			if (preference.Key == ((Preference)timeFormatPreference).Key || preference.Key == ((Preference)decimalsPreference).Key)
			{
				// The flag is set on click, not on a confirmed change, so opening either list and
				// backing out still causes a save in OnDestroy.
				SettingsActivity.LogFormatChanged = true;
			}
			else if (preference.Key == StringTable.ReadText32538Len42())
			{
				// Opens item selection in mode 2, without multiple selection, as a logging
				// selection.
				Intent intent = new Intent((Context)base.Activity, typeof(LoggableItemSelectionActivity));
				Bundle options = new Bundle();
				options.PutInt(LoggableItemSelectionActivity.ModeKey, 2);
				options.PutBoolean(LoggableItemSelectionActivity.AllowMultipleKey, false);
				options.PutBoolean(LoggableItemSelectionActivity.LoggingSelectionKey, true);
				intent.PutExtra(LoggableItemSelectionActivity.OptionsKey, options);
				// The static Source and ConfigurationStore must be set before StartActivity,
				// because the opened activity reads them; this fragment serves as the
				// IStoreLoggingConfiguration.
				LoggableItemSelectionActivity.Source = AppBootstrap.Synchronizer;
				LoggableItemSelectionActivity.ConfigurationStore = this;
				StartActivity(intent);
			}
		}
		catch (Exception exception)
		{
			AppBootstrap.ErrorReporter.ReportError(base.Activity, exception);
		}
		return base.OnPreferenceTreeClick(preference);
	}

	public override void OnSharedPreferenceChanged(ISharedPreferences sharedPreferences, string key)
	{
		try
		{
			if (key == DevicePreferences.LoggingModeKey)
			{
				// Guards against a change arriving while the field is still unassigned.
				if (loggingIntervalPreference != null)
				{
					loggingIntervalPreference.Enabled = AppBootstrap.Config.Device.LoggingMode == Protocol.ItemCollection.OBDLink;
				}
			}
			else if (key == DevicePreferences.LoggingControlKey)
			{
				// Shows the automatic explanation for Automatic and the manual explanation for
				// every other LogKind value.
				if (AppBootstrap.Config.Device.LoggingControl == Protocol.LogKind.Automatic)
				{
					DialogHelper.ShowMessage(base.Activity, WelmeBex.Resources.General.Strings.LoggingControlAutomaticExplanationText, WelmeBex.Resources.General.Strings.LoggingControlCaption, null);
				}
				else
				{
					DialogHelper.ShowMessage(base.Activity, WelmeBex.Resources.General.Strings.LoggingControlManualExplanationText, WelmeBex.Resources.General.Strings.LoggingControlCaption, null);
				}
			}
		}
		catch (Exception ex)
		{
			AppBootstrap.ErrorReporter.LogError(ex);
		}
	}

	public void SaveConfiguration(Action saveCompletedHandler)
	{
		// Saves inside the delegate given to BackgroundRunner.Start. The completion handler, which
		// may be null, runs in finally, so it is called even when saving fails.
		BackgroundRunner.Start(delegate
		{
			try
			{
				AppBootstrap.Synchronizer.SaveLoggingConfiguration();
			}
			catch (Exception exception)
			{
				AppBootstrap.ErrorReporter.ReportError(Activity, exception);
			}
			finally
			{
				if (saveCompletedHandler != null)
				{
					saveCompletedHandler();
				}
			}
		});
	}
}
