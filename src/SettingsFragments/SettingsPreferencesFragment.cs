/*
 * Inflates the main preference XML and sends taps on three keys to the units screen, the Dropbox
 * screen or an advanced-settings warning.
 */
using System;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using AndroidX.Activity;
using AndroidX.Core.View;
using AndroidX.Fragment.App;
using AndroidX.Lifecycle;
using AndroidX.Preference;
using App;
using Dialogs;
using WelmeBex.Mobile.Applications.Settings;

namespace SettingsFragments;

[Register("welmebex.mobile.applications.settings.SettingsPreferencesFragment")]
internal class SettingsPreferencesFragment : PreferenceFragmentBase
{
	public override void OnCreatePreferences(Bundle savedInstanceState, string rootKey)
	{
		// Unlike the other fragments, inflation here is not wrapped in a try block, so an
		// exception is not caught here.
		SetPreferencesFromResource(Resource.Xml.preferences, rootKey);
	}

	public override bool OnPreferenceTreeClick(Preference preference)
	{
		try
		{
			if (preference.Key == StringTable.ReadText37702Len34())
			{
				StartActivity(new Intent((Context)base.Activity, typeof(UnitsConfigurationActivity)));
			}
			else if (preference.Key == StringTable.ReadText37082Len38())
			{
				StartActivity(new Intent((Context)base.Activity, typeof(DropboxActivity)));
			}
			else if (preference.Key == StringTable.ReadText31356Len40())
			{
				// Tapping this entry only shows a warning; the base call below still handles the
				// tap as usual.
				DialogHelper.ShowMessage(base.Activity, WelmeBex.Resources.General.Strings.AdvancedSettingsWarningText, WelmeBex.Resources.General.Strings.WarningCaption, null);
			}
		}
		catch (Exception exception)
		{
			AppBootstrap.ErrorReporter.ReportError(base.Activity, exception);
		}
		// Any exception from a launch is reported against the activity before base handling runs.
		return base.OnPreferenceTreeClick(preference);
	}
}
