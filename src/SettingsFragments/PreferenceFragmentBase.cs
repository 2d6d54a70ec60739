/*
 * Abstract base for preference screens that must react to shared preference changes. On create it
 * registers itself on the default shared preferences, and on destroy it unregisters. Subclasses
 * get a virtual `OnSharedPreferenceChanged` hook, plus a helper that fills a `ListPreference` from
 * an enum's integer values.
 */
using System;
using Android.Content;
using Android.OS;
using WelmeBex.Resources;
using AndroidX.Preference;
using Dialogs;

namespace SettingsFragments
{
    abstract class PreferenceFragmentBase : PreferenceFragmentCompat, ISharedPreferencesOnSharedPreferenceChangeListener
    {
        #region Created Events / Handlers

        /// <summary>
        /// Kept in a field so that `OnDestroy` unregisters from the same instance it registered
        /// with.
        /// </summary>
        protected ISharedPreferences sharedPreferences;

        public override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                base.OnCreate(savedInstanceState);
                sharedPreferences = PreferenceManager.GetDefaultSharedPreferences(Activity);
                sharedPreferences.RegisterOnSharedPreferenceChangeListener(this);
            }
            catch (Exception ex) { AppBootstrap.ErrorReporter.HandleException(ex); }
        }
        #endregion
        public override void OnDestroy()
        {
            try
            {
                sharedPreferences.UnregisterOnSharedPreferenceChangeListener(this);
            }
            catch (Exception ex) { AppBootstrap.ErrorReporter.HandleException(ex); }
            finally
            {
                base.OnDestroy();
            }
        }
        /// <summary>
        /// Unlike the name-based list in the advanced screen, entry values here are integer
        /// strings. With enum {A=0, B=5} and currentValue 5, entryValues are "0" and "5" and index
        /// 1 is selected. If no member matches, index 0 stays selected.
        /// </summary>
        protected static void PopulateEnumPreference(Type e, ListPreference pref, int defaultValue, int currentValue)
        {
            var enumValues = Enum.GetValues(e);
            var entryValues = new string[enumValues.Length];
            var entries = new string[enumValues.Length];
            var selectedIndex = 0;
            var i = 0;
            foreach (var protocol in enumValues)
            {
                int proticolProperty = Convert.ToInt32(protocol);
                entryValues[i] = proticolProperty.ToString();
                entries[i] = ResourceUtilities.GetDescription((Enum)protocol);
                if (currentValue == proticolProperty)
                {
                    selectedIndex = i;
                }
                ++i;
            }
            pref.SetEntryValues(entryValues);
            pref.SetEntries(entries);
            pref.SetDefaultValue(defaultValue.ToString());
            pref.SetValueIndex(selectedIndex);
        }
        /// <summary>
        /// Empty by default; subclasses override it to react to specific keys.
        /// </summary>
        public virtual void OnSharedPreferenceChanged(ISharedPreferences sharedPreferences, string key)
        {

        }
    }
}
