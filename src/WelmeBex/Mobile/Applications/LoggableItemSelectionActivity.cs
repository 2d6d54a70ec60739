using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Widget;
using App.Dialogs.Adapters;
using App.Location;

namespace WelmeBex.Mobile.Applications
{
    /// <summary>A screen whose chosen items are saved when the chooser closes.</summary>
    internal interface IStoreLoggingConfiguration
    {
        void SaveConfiguration(Action saveCompletedHandler);
    }

    /// <summary>
    /// The chooser of items (parameters, sensors): lists the item groups PidSectionBuilder builds
    /// for the selection target, opens a group's items, and writes each pick into the target; a
    /// single-item target (a graph row) closes on its pick. The changed choice is saved through
    /// the configuration store when the chooser closes.
    /// </summary>
    [Activity]
    public class LoggableItemSelectionActivity : AndroidX.AppCompat.App.AppCompatActivity, ISelectionManager
    {
        internal const string OptionsKey = nameof(OptionsKey);
        /// <summary>The PidSectionBuilder.PidBuildOptions of the lists.</summary>
        internal const string SelectionTypeKey = nameof(SelectionTypeKey);
        internal const string ModeKey = SelectionTypeKey;
        internal const string SingleItemKey = nameof(SingleItemKey);
        internal const string AllowMultipleKey = nameof(AllowMultipleKey);
        internal const string LoggingSelectionKey = nameof(LoggingSelectionKey);

        internal static Protocol.SelectionConfiguration SelectionTarget { get; set; }

        internal static IStoreLoggingConfiguration ConfigurationTarget { get; set; }

        internal static Protocol.SelectionConfiguration Source { get => SelectionTarget; set => SelectionTarget = value; }

        internal static IStoreLoggingConfiguration ConfigurationStore { get => ConfigurationTarget; set => ConfigurationTarget = value; }

        private Protocol.SelectionConfiguration target;
        private IStoreLoggingConfiguration store;
        private bool single;
        private bool changed;
        private ListView list;
        private IList<GroupSection> groups;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The statics hand this screen its target once; a later chooser gets its own.
            target = SelectionTarget;
            store = ConfigurationTarget;
            SelectionTarget = null;
            ConfigurationTarget = null;
            Bundle options = Intent.GetBundleExtra(OptionsKey) ?? new Bundle();
            single = options.GetBoolean(SingleItemKey) || options.ContainsKey(AllowMultipleKey) && !options.GetBoolean(AllowMultipleKey);
            list = new ListView(this);
            SetContentView(list);
            groups = PidSectionBuilder.BuildPidSections(target, (PidSectionBuilder.PidBuildOptions)options.GetInt(SelectionTypeKey));
            list.Adapter = new LoggableItemGroupSectionAdapter(this, Resource.Layout.listitem_loggable_group, groups, this, single);
        }

        public override void OnBackPressed()
        {
            if (list.Adapter is LoggableItemListAdapter)
                list.Adapter = new LoggableItemGroupSectionAdapter(this, Resource.Layout.listitem_loggable_group, groups, this, single);
            else
                Finish();
        }

        protected override void OnDestroy()
        {
            if (changed)
                store?.SaveConfiguration(null);
            base.OnDestroy();
        }

        void ISelectionManager.SwitchToSubGroup(List<LoggableItemSection> sections)
        {
            list.Adapter = new LoggableItemListAdapter(this, Resource.Layout.listitem_loggable_item, sections.OfType<ItemSection>().ToList(), target, this, single);
        }

        void ISelectionManager.SaveConfigurationOnClose()
        {
            changed = true;
            if (single)
                Finish();
        }
    }
}
