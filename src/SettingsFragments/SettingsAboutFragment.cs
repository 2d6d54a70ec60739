/*
 * Shows the about section of the settings as a preference list and reacts when one of its entries
 * is tapped. OnCreatePreferences loads the entries from an XML resource. OnPreferenceTreeClick
 * compares the tapped preference's key with strings read from StringTable. A match opens an
 * information activity, a license dialog or one of two web pages. ShowLicenseDialog fills an
 * inflated layout with the license text, and DismissDialog closes and disposes that dialog when
 * its OK button is pressed.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Preference;
using App;
using Dialogs;
using Strings = WelmeBex.Resources.General.Strings;

namespace SettingsFragments
{
    /// <summary>
    /// Registers the class with the Android runtime under this Java name, so it can be referenced
    /// by that name, for example from preference XML or when the fragment is recreated.
    /// </summary>
    [Register("welmebex.mobile.applications.settings.SettingsAboutPreferencesFragment")]
    class SettingsAboutFragment : PreferenceFragmentBase
    {
        #region Constants

        /// <summary>
        /// Resource ids are compile-time constants in the generated Resource class, which is why
        /// they can be declared const here.
        /// </summary>
        private const int AboutPreferencesResourceId = Resource.Xml.about_preferences;
        /// <summary>
        /// Passed to the web view as an int resource id, not as resolved text, so the receiving
        /// activity must look the title up itself.
        /// </summary>
        private const int FirstWebPageTitleResourceId = Resource.String.about_web_page_title;
        private const int SecondWebPageTitleResourceId = Resource.String.about_website_title;
        /// <summary>
        /// This layout must contain a view with LicenseTextViewResourceId, or ShowLicenseDialog
        /// fails when it sets the text.
        /// </summary>
        private const int LicenseLayoutResourceId = Resource.Layout.dialog_message;
        private const int LicenseTextViewResourceId = Resource.Id.dialog_message_text;

        #endregion
        #region Member Functions

        /// <summary>
        /// Loads the about preferences.
        /// </summary>
        /// <param name="savedInstanceState"></param>
        /// <param name="rootKey"></param>
        public override void OnCreatePreferences(Bundle savedInstanceState, string rootKey)
        {
            // A failure to load the preferences is reported but not rethrown, so the screen can
            // open with no entries instead of crashing.
            try
            {
                SetPreferencesFromResource(AboutPreferencesResourceId, rootKey);
            }
            catch (Exception e)
            {
                AppBootstrap.ErrorReporter.Report(e);
            }
        }
        /// <summary>
        /// OnPreferenceTreeClick
        /// </summary>
        /// <param name="preference"></param>
        /// <returns></returns>
        public override bool OnPreferenceTreeClick(Preference preference)
        {
            try
            {
                // Keys are compared with plain string equality, so a preference with a null key or
                // an unmatched key falls through every branch to the base call below.
                if (preference.Key == StringTable.ReadText26966Len32())
                {
                    this.StartActivity(new Intent(this.Activity, typeof(WelmeBex.Mobile.Applications.Settings.InformationActivity)));
                }
                else if (preference.Key == StringTable.ReadText26010Len60())
                {
                    ShowLicenseDialog();
                }
                else if (preference.Key == StringTable.ReadText29476Len50())
                {
                    Intent intent = new Intent(this.Activity, typeof(WelmeBex.Mobile.Applications.Settings.WebviewActivity));
                    // The two web-page branches differ only in title, URL and the extra
                    // AllowNavigationExtra flag, which only the second branch sets.
                    intent.PutExtra(WelmeBex.Mobile.Applications.Settings.WebviewActivity.TitleExtra, FirstWebPageTitleResourceId);
                    intent.PutExtra(WelmeBex.Mobile.Applications.Settings.WebviewActivity.UrlExtra, StringTable.ReadText23026Len128());
                    this.StartActivity(intent);
                }
                else if (preference.Key == StringTable.ReadText20024Len56())
                {
                    Intent intent = new Intent(this.Activity, typeof(WelmeBex.Mobile.Applications.Settings.WebviewActivity));
                    intent.PutExtra(WelmeBex.Mobile.Applications.Settings.WebviewActivity.TitleExtra, SecondWebPageTitleResourceId);
                    intent.PutExtra(WelmeBex.Mobile.Applications.Settings.WebviewActivity.UrlExtra, StringTable.ReadText17962Len136());
                    intent.PutExtra(WelmeBex.Mobile.Applications.Settings.WebviewActivity.AllowNavigationExtra, true);
                    this.StartActivity(intent);
                }
            }
            catch (Exception e)
            {
                // Unlike OnCreatePreferences, click failures are shown to the user in a dialog as
                // well as reported.
                AppBootstrap.ErrorReporter.ReportWithDialog(this.Activity, e);
            }

            // Reached for every key, including those handled above, so the base implementation
            // still decides the return value.
            return base.OnPreferenceTreeClick(preference);
        }

        /// <summary>
        /// Shows the license text.
        /// </summary>
        private void ShowLicenseDialog()
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(this.Activity);
            // The inflater is fetched as a system service by a name from StringTable, and the
            // layout is inflated with no parent because the dialog becomes its container through
            // SetView.
            var view = ((LayoutInflater)this.Activity.GetSystemService(StringTable.TextAt44522Len30())).Inflate(LicenseLayoutResourceId, null);

            TextView text = view.FindViewById<TextView>(LicenseTextViewResourceId);
            text.SetText(LicenseDialog.ReadLicenseText(this.Activity), TextView.BufferType.Normal);
            builder.SetView(view);
            builder.SetPositiveButton(Strings.OKText, DismissDialog);
            var dialog = builder.Show();
            // The fullscreen flag is set on the dialog returned by Show, after it has been
            // displayed.
            dialog.Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);
        }

        /// <summary>
        /// Static because it only uses the sender, which the click handler casts to the AlertDialog
        /// it belongs to. Any failure in the cast, dismiss or dispose is reported and swallowed.
        /// </summary>
        private static void DismissDialog(object sender, DialogClickEventArgs args)
        {
            try
            {
                AlertDialog dialog = (AlertDialog)sender;
                dialog.Dismiss();
                dialog.Dispose();
            }
            catch (Exception e)
            {
                AppBootstrap.ErrorReporter.Report(e);
            }
        }

        #endregion
    }
}
