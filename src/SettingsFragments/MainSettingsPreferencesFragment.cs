/*
 * Builds the top-level settings screen from the root preference XML, removes or retitles some
 * entries, and turns taps on the remaining entries into activity launches, dialogs or other
 * actions. OnCreatePreferences trims the screen once it is inflated. OnCreateView attaches an
 * export/import menu that is only active while the fragment's view is alive. OnPreferenceTreeClick
 * matches the tapped preference's key against keys read from StringTable, so a key removed in
 * OnCreatePreferences can no longer be clicked.
 */
using System;
using AndroidX.Core.View;
using AndroidX.Fragment.App;
using AndroidX.Lifecycle;
using AndroidX.Preference;
using WelmeBex.Resources.General;
using WelmeBex.Mobile.Applications.Screens.Settings.OBDLink;
using WelmeBex.Mobile.Applications.Settings;
using UiComponents;
using App;
using App.Location;
using Dialogs;
using OBDLinkAdapters;
using IxtaVelAdapters;

namespace SettingsFragments;

[ComponentName("srpf")]
internal class MainSettingsPreferencesFragment : PreferenceFragmentBase
{
	public override void OnCreate(Android.OS.Bundle savedInstanceState)
	{
		try
		{
			base.OnCreate(savedInstanceState);
			// Turns on the options menu; any failure here is only logged, so the fragment still
			// goes on being created.
			base.HasOptionsMenu = true;
		}
		catch (Exception ex)
		{
			AppBootstrap.ErrorReporter.LogError(ex);
		}
	}

	public override void OnCreatePreferences(Android.OS.Bundle savedInstanceState, string rootKey)
	{
		try
		{
			// All later steps look up preferences in this inflated tree, so inflation must run
			// first; a failure in any step skips the remaining steps because they share one try
			// block.
			SetPreferencesFromResource(Resource.Xml.root_preferences, rootKey);
			RemoveGoogleDriveBackupPreference();
			RemoveGooglePlayServicesErrorPreferences();
			((PreferenceGroup)PreferenceScreen).RemovePreference(FindPreference(StringTable.ReadText30408Len58()));
			((PreferenceGroup)PreferenceScreen).FindPreference(StringTable.ReadText28904Len52()).Title = Strings.GetEnhancedOEMAddOnsText;
			// The store-listing entry is kept only from the third launch on: a LaunchCount of 2
			// removes it, and 3 keeps it.
			if (AppBootstrap.Config.Connection.LaunchCount < 3)
			{
				((PreferenceGroup)PreferenceScreen).RemovePreference(FindPreference(StringTable.ReadText27942Len54()));
			}
		}
		catch (Exception ex)
		{
			AppBootstrap.ErrorReporter.LogError(ex);
		}
	}

	public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
	{
		// The callback returns true only for the export and import items, and only when the host
		// is a SettingsActivity with a non-null TransferSource. Any other case, or an exception,
		// returns false.
		MenuProviderAdapter menuProvider = new MenuProviderAdapter(Resource.Menu.settings_transfer_menu, (global::System.Func<int, bool>)delegate(int id)
		{
			try
			{
				WelmeBex.Mobile.Applications.Settings.SettingsActivity settingsActivity = base.Activity as WelmeBex.Mobile.Applications.Settings.SettingsActivity;
				if (settingsActivity != null && settingsActivity.TransferSource != null)
				{
					switch (id)
					{
					case Resource.Id.settings_export:
						// A new controller is built for each tap rather than being kept on the
						// fragment.
						new SettingsTransferController(settingsActivity, settingsActivity.TransferSource).ShowExportMenu();
						return true;
					case Resource.Id.settings_import:
						new SettingsTransferController(settingsActivity, settingsActivity.TransferSource).ShowImportMenu();
						return true;
					}
				}
			}
			catch (Exception ex)
			{
				AppBootstrap.ErrorReporter.LogError(ex);
			}
			return false;
		});
		((AndroidX.Activity.ComponentActivity)RequireActivity()).AddMenuProvider((IMenuProvider)(object)menuProvider, (ILifecycleOwner)(object)ViewLifecycleOwner, Lifecycle.State.Resumed);
		return base.OnCreateView(inflater, container, savedInstanceState);
	}

	private void RemoveGoogleDriveBackupPreference()
	{
		((PreferenceGroup)PreferenceScreen).RemovePreference(FindPreference(StringTable.ReadText26746Len52()));
	}

	private void RemoveGooglePlayServicesErrorPreferences()
	{
	}

	public override bool OnPreferenceTreeClick(Preference preference)
	{
		try
		{
			// The vehicle editor opens only after the descriptor catalog reports that it is
			// initialized. Until then the user gets a "try again soon" message instead.
			if (preference.Key == StringTable.ReadText25542Len50())
			{
				if (!__n4a64a107f0cb32536e5bce6c.DescriptorCatalog.IsInitialized())
				{
					DialogHelper.ShowMessage(base.Activity, Strings.VehicleDatabaseInitializingTryAgainSoonText, Strings.VehicleDatabaseInitializingCaption, null);
				}
				else
				{
					StartActivity(new Android.Content.Intent((Android.Content.Context)base.Activity, typeof(VehicleEditorActivity)));
				}
			}
			else if (preference.Key == StringTable.ReadText24244Len40())
			{
				StartActivity(new Android.Content.Intent((Android.Content.Context)(object)Activity, typeof(UserDefinedPidsActivity)));
			}
			else if (preference.Key == StringTable.ReadText28904Len52())
			{
				Android.Content.Intent intent = new Android.Content.Intent((Android.Content.Context)(object)Activity, typeof(IAPCategoryListViewActivity));
				StartActivity(intent);
			}
			else if (preference.Key == StringTable.ReadText22616Len32())
			{
				StartActivity(new Android.Content.Intent((Android.Content.Context)(object)Activity, typeof(HelpActivity)));
			}
			else if (preference.Key == StringTable.ReadText21684Len54())
			{
				StartActivity(new Android.Content.Intent((Android.Content.Context)(object)Activity, typeof(WelmeBex.Mobile.Applications.Settings.IxtaVel.IxtaVelFirmwareUpdatesActivity)));
			}
			else if (preference.Key == StringTable.ReadText20718Len62())
			{
				new RegistrationDialog(null, null, true).ShowRegistrationForm(Activity);
			}
			else if (preference.Key == StringTable.ReadText18898Len56())
			{
				StartActivity(new Android.Content.Intent((Android.Content.Context)(object)Activity, typeof(OBDLinkSetupWizardRootActivity)));
			}
			else if (preference.Key == StringTable.ReadText17074Len52())
			{
				DebugMailer.SendDebugEmail(Activity, null, null);
			}
			else if (preference.Key == StringTable.ReadText27942Len54())
			{
				DialogHelper.OpenStoreListing(Activity);
			}
		}
		catch (Exception exception)
		{
			// Click failures are reported against the activity rather than only logged. Base
			// handling then still runs for every key, whether or not it matched.
			AppBootstrap.ErrorReporter.ReportError(base.Activity, exception);
		}
		return base.OnPreferenceTreeClick(preference);
	}
}
