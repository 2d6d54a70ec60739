/*
 * Fills the general-settings lists from enums and the current connection config, and reacts to a
 * few stored changes. It also guards turning on simple dashboard management. The fragment notes
 * whether that option was on at creation. If the user switches it on, a confirmation dialog is
 * shown, and the dashboards are linked only when the fragment is destroyed and the box is still
 * checked. Changes to the selection or the trip continuation time are pushed from stored
 * preferences into live objects.
 */
using System;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using AndroidX.Preference;
using App.Location;
using Dialogs;
using WelmeBex.Mobile.Applications.Settings;
using WelmeBex.Resources;
using WelmeBex.Resources.General;

namespace SettingsFragments;

[Register("welmebex.mobile.applications.settings.SettingsGeneralPreferencesFragment")]
internal class SettingsGeneralPreferencesFragment : PreferenceFragmentBase
{
	/// <summary>
	/// Config value captured in OnCreatePreferences. Both the change handler and OnDestroy compare
	/// against this starting state, not against the previous click.
	/// </summary>
	private bool simpleDashboardManagementWasEnabled;

	private CheckBoxPreference simpleDashboardManagementPreference;

	public override void OnCreatePreferences(Bundle savedInstanceState, string rootKey)
	{
		try
		{
			int num = 0;
			SetPreferencesFromResource(Resource.Xml.general_preferences, rootKey);
			// Unit mode and gauge smoothing store the enum name as the value, while snap-to-grid
			// and trip continuation store the integer value of each enum member. Labels come from
			// each member's resource description.
			ListPreference listPreference = (ListPreference)(object)FindPreference(ConnectionPreferences.UnitModeKey);
			UnitSystemMode[] array = (UnitSystemMode[])Enum.GetValues(typeof(UnitSystemMode));
			string[] entryValues = array.Select((UnitSystemMode x) => x.ToString()).ToArray();
			string[] entries = array.Select((UnitSystemMode x) => ResourceUtilities.GetDescription(x)).ToArray();
			// The selected index is the position of the current config value in enum declaration
			// order.
			num = array.ToList().IndexOf(AppBootstrap.Config.Connection.UnitMode);
			listPreference.SetEntryValues(entryValues);
			listPreference.SetEntries(entries);
			listPreference.SetDefaultValue((UnitSystemMode.Automatic).ToString());
			listPreference.SetValueIndex(num);
			((EditTextPreference)FindPreference(ConfigFileStore.ConfigSourceKey)).Text = AppBootstrap.Config.ConfigFiles.ConfigPath;
			ListPreference listPreference2 = (ListPreference)(object)FindPreference(ConnectionPreferences.GaugeSmoothingKey);
			GaugeSmoothing[] array2 = (GaugeSmoothing[])Enum.GetValues(typeof(GaugeSmoothing));
			entryValues = array2.Select((GaugeSmoothing x) => x.ToString()).ToArray();
			entries = array2.Select((GaugeSmoothing x) => ResourceUtilities.GetDescription(x)).ToArray();
			num = array2.ToList().IndexOf(AppBootstrap.Config.Connection.DashboardGaugeSmoothing);
			listPreference2.SetEntryValues(entryValues);
			listPreference2.SetEntries(entries);
			listPreference2.SetValueIndex(num);
			IntegerListPreference integerListPreference = (IntegerListPreference)(object)FindPreference(ConnectionPreferences.SnapToGridKey);
			SnapToGrid[] array3 = (SnapToGrid[])Enum.GetValues(typeof(SnapToGrid));
			entryValues = array3.Select((SnapToGrid x) => ((int)x).ToString()).ToArray();
			entries = array3.Select((SnapToGrid x) => ResourceUtilities.GetDescription(x)).ToArray();
			num = array3.ToList().IndexOf(AppBootstrap.Config.Connection.DashboardSnapToGrid);
			integerListPreference.SetEntryValues(entryValues);
			integerListPreference.SetEntries(entries);
			integerListPreference.SetValueIndex(num);
			IntegerListPreference integerListPreference2 = (IntegerListPreference)(object)FindPreference(ConnectionPreferences.TripContinuationTimeKey);
			TripTracking.ContinuationTime[] array4 = Helpers.EnumHelper.GetValues<TripTracking.ContinuationTime>();
			entryValues = array4.Select((TripTracking.ContinuationTime x) => ((int)x).ToString()).ToArray();
			entries = array4.Select((TripTracking.ContinuationTime x) => ResourceUtilities.GetDescription(x)).ToArray();
			// A stored time that is not one of the enum values gives a negative index, which is
			// clamped to 0 so the first entry is selected.
			num = Helpers.EnumHelper.IndexOfValue<TripTracking.ContinuationTime>(AppBootstrap.Config.Connection.TripContinuationTime);
			if (num < 0)
			{
				num = 0;
			}
			integerListPreference2.SetEntryValues(entryValues);
			integerListPreference2.SetEntries(entries);
			integerListPreference2.SetValueIndex(num);
			simpleDashboardManagementWasEnabled = AppBootstrap.Config.Connection.UseSimpleDashboardManagement;
			simpleDashboardManagementPreference = (CheckBoxPreference)(object)FindPreference(ConnectionPreferences.SimpleDashboardManagementKey);
			((Preference)simpleDashboardManagementPreference).PreferenceChange += delegate(object o, Preference.PreferenceChangeEventArgs p)
			{
				try
				{
					// The dialog appears only when the option was off at creation and is now being
					// checked. Switching it off, or back on after starting enabled, shows nothing.
					if (!simpleDashboardManagementWasEnabled && ((bool)p.NewValue))
					{
						DialogHelper.ShowConfirmDialog(Activity, WelmeBex.Resources.General.Strings.EnablingSimpleDashboardManagementWillLinkAllDashboardsText, WelmeBex.Resources.General.Strings.UseSimpleDashboardManagementText, WelmeBex.Resources.General.Strings.OKText, WelmeBex.Resources.General.Strings.CancelText, null, delegate
						{
							try
							{
								((TwoStatePreference)simpleDashboardManagementPreference).Checked = false;
								AppBootstrap.Config.Connection.UseSimpleDashboardManagement = false;
							}
							catch (Exception ex2)
							{
								AppBootstrap.ErrorReporter.LogError(ex2);
							}
						});
					}
				}
				catch (Exception ex)
				{
					AppBootstrap.ErrorReporter.LogError(ex);
				}
			};
		}
		catch (Exception ex)
		{
			AppBootstrap.ErrorReporter.LogError(ex);
		}
	}

	public override void OnDestroy()
	{
		try
		{
			// Linking runs once, on BackgroundRunner, and only if the option went from off at
			// creation to checked at teardown.
			if (!simpleDashboardManagementWasEnabled && ((TwoStatePreference)simpleDashboardManagementPreference).Checked)
			{
				BackgroundRunner.Run(AppBootstrap.Repository.LinkAllDashboards);
			}
			// Removes this fragment as a listener on sharedPreferences. base.OnDestroy still runs
			// in finally even if linking or unregistering throws.
			sharedPreferences.UnregisterOnSharedPreferenceChangeListener((ISharedPreferencesOnSharedPreferenceChangeListener)(object)this);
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

	public override void OnSharedPreferenceChanged(ISharedPreferences sharedPreferences, string key)
	{
		try
		{
			if (key == ConnectionPreferences.SelectionKey)
			{
				// A new SelectionState is built from the current selection and applied again, so
				// that the stored change takes effect.
				AppBootstrap.Config.Connection.ApplySelection(new SelectionState(AppBootstrap.Config.Connection.Selection));
			}
			else if (key == ConnectionPreferences.TripContinuationTimeKey)
			{
				// The trip monitor gets the new continuation time at once; other keys are ignored.
				TripTracking.TripMonitor.SetContinuationTime(AppBootstrap.Config.Connection.TripContinuationTime);
			}
		}
		catch (Exception ex)
		{
			AppBootstrap.ErrorReporter.LogError(ex);
		}
	}
}
