/*
 * Builds tabbed and button-menu screens on Android pagers. TabbedActivity asks subclasses for tab
 * titles and FragmentFactory objects and feeds the factories to a ViewPager2 adapter. It links the
 * pager to a TabLayout, restores the current tab from saved state, and on each page change gives
 * only the selected fragment an options menu. ButtonMenuFragment shows up to six buttons described
 * by MenuEntry objects passed as JSON in its arguments; clicks launch activities only while the
 * hosting MainActivity reports a connected device. MenuPagerAdapter pages between the main and
 * performance menus listed in MenuItems.
 */
using System;
using System.Collections.Generic;
using Android.App;
using AndroidX.ViewPager2.Adapter;
using AndroidX.ViewPager2.Widget;
using WelmeBex.Mobile.Applications;
using AndroidX.Fragment.App;
using Android.Views;
using Android.Graphics;
using WelmeBex.Mobile.Applications.Dashboard;
using WelmeBex.Resources.General;
using Strings = WelmeBex.Resources.General.Strings;
using Android.OS;
using Android.Widget;
using Android.Content;
using WelmeBex.Mobile.Applications.Settings;
using WelmeBex.Mobile.Applications.Diagnostics;
using WelmeBex.Mobile.Applications.Maps.Google;
using AndroidX.Core.Content.Resources;
using Newtonsoft.Json;
using WelmeBex.Mobile.Applications.Monitors;
using WelmeBex.Mobile.Applications.Performance;
using WelmeBex.Mobile.Applications.Logs;
using Dialogs;
using UiComponents;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace App.Location
{
    /// <summary>
    /// Wraps a delegate that builds a tab's fragment; Instantiate calls the delegate on every use
    /// and returns what it builds. InternalName is kept for callers that need to identify the tab.
    /// </summary>
    [ComponentNameAttribute("fi")]
    public class FragmentFactory : Java.Lang.Object
    {
        private readonly Func<Fragment> m_fragmentInstatiator;
        private readonly string m_fragmentTag;
        internal string InternalName { get; private set; }

        public FragmentFactory(Func<Fragment> fragmentInstatiator, string fragmentTag, string internalName)
        {
            m_fragmentInstatiator = fragmentInstatiator;
            m_fragmentTag = fragmentTag;
            InternalName = internalName;
        }

        public Fragment Instantiate()
        {
            return m_fragmentInstatiator();
        }
    }

    /// <summary>
    /// Base for screens with one fragment per tab. Subclasses supply TitleResourceId, GetTabTitles
    /// and GetTabFragments, and the two arrays are matched by position. The titles array must be at
    /// least as long as the factories array, or OnConfigureTab gets an out-of-range index, which it
    /// reports.
    /// </summary>
    [ComponentNameAttribute("nfa")]
    public abstract class TabbedActivity : AndroidX.AppCompat.App.AppCompatActivity, Google.Android.Material.Tabs.TabLayoutMediator.ITabConfigurationStrategy
    {
        private DialogManager m_dialogManager;
        private string[] m_tabs;
        /// <summary>
        /// Protected so subclasses can read or move the current tab; it is set in OnCreate and read
        /// by OnSaveInstanceState and OnConfigurationChanged.
        /// </summary>
        protected ViewPager2 viewPager2;

        internal abstract int TitleResourceId { get; }

        protected abstract string[] GetTabTitles();

        protected abstract FragmentFactory[] GetTabFragments();

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            WindowHelper.EnableFullscreen(Window);

            SetContentView(Resource.Layout.tabbed_activity);

            var tabs = FindViewById<Google.Android.Material.Tabs.TabLayout>(Resource.Id.tabbed_activity_tabs);
            viewPager2 = FindViewById<ViewPager2>(Resource.Id.tabbed_activity_pager);
            // Registered here so every later page change reaches InvalidateFragmentMenus.
            viewPager2.RegisterOnPageChangeCallback(new NavigationFragmentPageChangeCallback(this, viewPager2));

            // Titles are kept in a field because TabLayoutMediator calls OnConfigureTab back for
            // each tab after Attach.
            m_tabs = GetTabTitles();
            var fragmentInflators = GetTabFragments();

            var adapter = new TabFragmentAdapter(this, fragmentInflators);
            viewPager2.Adapter = adapter;

            // Passing this as the strategy makes the mediator call OnConfigureTab for each
            // position; Attach builds the tabs from the adapter's item count.
            var tabLayoutMediator = new Google.Android.Material.Tabs.TabLayoutMediator(tabs,
                viewPager2, this);
            tabLayoutMediator.Attach();

            m_dialogManager = new DialogManager(this);

            // On recreation the tab saved by OnSaveInstanceState under the same key is restored;
            // bundle is null on a first launch, so the pager stays on tab 0.
            if (bundle != null)
            {
                var currentItem = bundle.GetInt(StringTable.GetCurrentTabKey());
                viewPager2.CurrentItem = currentItem;
            }

            SetTitle(TitleResourceId);
        }

        protected override void OnStart()
        {
            // The dialog manager is attached only between OnStart and OnStop, so error dialogs go
            // to this activity only while it is visible.
            AppBootstrap.ErrorReporter.AttachDialogManager(m_dialogManager);
            base.OnStart();
        }

        protected override void OnStop()
        {
            AppBootstrap.ErrorReporter.DetachDialogManager(m_dialogManager);
            base.OnStop();
        }

        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            try
            {
                base.OnConfigurationChanged(newConfig);

                // Jumping to the previous page and back without smooth scrolling makes the pager
                // show the current page again after the change. With p at 0 there is no previous
                // page, so nothing is done. Example: on tab 2 the pager goes to 1 and then back to
                // 2.
                var p = viewPager2.CurrentItem;

                if (p > 0)
                {
                    viewPager2.SetCurrentItem(p - 1, false);
                    viewPager2.SetCurrentItem(p, false);
                }
            }
            catch (Exception e)
            {
                AppBootstrap.ErrorReporter.ReportException(e);
            }
        }

        protected override void OnDestroy()
        {
            try
            {
                // Disposal sits inside try so that base.OnDestroy in finally still runs if it
                // throws; the null-conditional covers an OnCreate that failed before creating the
                // manager.
                m_dialogManager?.Dispose();
                m_dialogManager = null;
            }
            catch (Exception e)
            {
                AppBootstrap.ErrorReporter.ReportException(e);
            }
            finally
            {
                base.OnDestroy();
            }            
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            // Saves the selected tab for OnCreate to restore.
            outState.PutInt(StringTable.GetCurrentTabKey(), viewPager2.CurrentItem);
            base.OnSaveInstanceState(outState);
        }

        /// <summary>
        /// Called by TabLayoutMediator for each tab; a bad index is reported instead of being
        /// thrown into the tab layout.
        /// </summary>
        public void OnConfigureTab(Google.Android.Material.Tabs.TabLayout.Tab tab, int position)
        {
            try
            {
                tab.SetText(m_tabs[position]);
            }
            catch (Exception e)
            {
                AppBootstrap.ErrorReporter.ReportException(e);
            }
        }

        protected TabbedActivity()
        {
        }

        /// <summary>
        /// Creates tab fragments on demand from the factories and stores each one in m_fragments by
        /// position, so GetFragment can reach them later. ItemCount is the number of factories.
        /// </summary>
        private class TabFragmentAdapter : FragmentStateAdapter
        {
            private readonly Fragment[] m_fragments;
            private readonly FragmentFactory[] m_fragmentInflators;
            private readonly FragmentActivity m_fragmentActivity;

            public override int ItemCount
            {
                get { return m_fragmentInflators.Length; }
            }

            public TabFragmentAdapter(FragmentActivity fragmentActivity, FragmentFactory[] fragmentInflators) : base(fragmentActivity)
            {
                m_fragmentInflators = fragmentInflators;
                m_fragments = new Fragment[m_fragmentInflators.Length];
                m_fragmentActivity = fragmentActivity;
            }

            /// <summary>
            /// A failing factory is reported and null is returned instead of throwing.
            /// </summary>
            public override Fragment CreateFragment(int position)
            {
                try
                {
                    m_fragments[position] = m_fragmentInflators[position].Instantiate();
                    return m_fragments[position];
                }
                catch (Exception e)
                {
                    AppBootstrap.ErrorReporter.ReportException(e);
                }

                return null;
            }

            internal Fragment GetFragment(int position)
            {
                // A fragment restored from saved state was not made by CreateFragment; the pager
                // tags each page's fragment "f" and its item id.
                return m_fragments[position] ?? m_fragmentActivity.SupportFragmentManager.FindFragmentByTag("f" + GetItemId(position));
            }
        }

        /// <summary>
        /// Keeps fragment menus and selection notices in step with the visible page.
        /// </summary>
        private class NavigationFragmentPageChangeCallback : ViewPager2.OnPageChangeCallback
        {
            private readonly Activity m_activity;
            private readonly ViewPager2 m_viewPager;

            public NavigationFragmentPageChangeCallback(Activity activity, ViewPager2 viewPager)
            {
                m_activity = activity;
                m_viewPager = viewPager;
            }

            public override void OnPageSelected(int position)
            {
                try
                {
                    base.OnPageSelected(position);

                    InvalidateFragmentMenus(position);
                }
                catch (Exception e)
                {
                    AppBootstrap.ErrorReporter.ReportException(e);
                }
            }

            /// <summary>
            /// Walks every position. Only the fragment at position keeps HasOptionsMenu, fragments
            /// implementing INotifyFragmentSelected are told whether they are selected, and
            /// positions with no fragment yet are skipped. InvalidateOptionsMenu then makes the
            /// activity rebuild its menu for the newly selected fragment. Example: selecting 1 of 3
            /// tabs sets HasOptionsMenu to false, true, false.
            /// </summary>
            private void InvalidateFragmentMenus(int position)
            {
                if (m_viewPager.Adapter is TabFragmentAdapter adapter)
                {
                    for (int i = 0; i < adapter.ItemCount; i++)
                    {
                        var fragment = adapter.GetFragment(i);

                        if (fragment != null)
                        {
                            fragment.HasOptionsMenu = i == position;
                        }

                        if (fragment is INotifyFragmentSelected selectable)
                        {
                            if (i == position)
                            {
                                selectable.FragementSelected();
                            }
                            else
                            {
                                selectable.FragementUnselected();
                            }
                        }
                    }
                }

                m_activity.InvalidateOptionsMenu();
            }
        }
    }

    /// <summary>
    /// Shows six buttons built from a list of MenuEntry. The list travels as JSON in the fragment's
    /// Arguments, so a fragment the framework recreates through the parameterless constructor still
    /// finds its entries. The host must be MainActivity, because the touch and click handling casts
    /// Activity to it.
    /// </summary>
    [ComponentNameAttribute("WelmeBex.MyOBD2.Applications.MenuFragment")]
    class ButtonMenuFragment : AndroidX.Fragment.App.Fragment, View.IOnTouchListener
    {
        private const int NUMBER_OF_BUTTONS = 6;
        /// <summary>
        /// Bundle key shared by SerializeArguments and OnCreate.
        /// </summary>
        protected static readonly string ArgumentKey = StringTable.GetMenuItemsKey();

        private Button[] m_buttons;
        private List<MenuEntry> m_items;

        public ButtonMenuFragment()
        {

        }

        /// <summary>
        /// Use this instead of the constructor so the entries are stored in Arguments.
        /// </summary>
        internal static ButtonMenuFragment Create(List<MenuEntry> items)
        {
            return new ButtonMenuFragment() { Arguments = SerializeArguments(items) };
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                base.OnCreate(savedInstanceState);

                // Created in OnCreate because OnCreateView fills the array and OnResume iterates
                // it.
                m_buttons = new Button[NUMBER_OF_BUTTONS];

                var bundle = Arguments;

                if (bundle != null)
                {
                    var menuJson = bundle.GetString(ArgumentKey);
                    m_items = JsonConvert.DeserializeObject<List<MenuEntry>>(menuJson);
                }
            }
            catch (Exception e)
            {
                AppBootstrap.ErrorReporter.ReportException(e);
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            try
            {
                // Inflated with attachToRoot false because the fragment manager adds the view to
                // container itself.
                View view = inflater.Inflate(Resource.Layout.menu_buttons, container, false);

                m_buttons[0] = view.FindViewById<Button>(Resource.Id.menu_button1);
                m_buttons[1] = view.FindViewById<Button>(Resource.Id.menu_button2);
                m_buttons[2] = view.FindViewById<Button>(Resource.Id.menu_button3);
                m_buttons[3] = view.FindViewById<Button>(Resource.Id.menu_button4);
                m_buttons[4] = view.FindViewById<Button>(Resource.Id.menu_button5);
                m_buttons[5] = view.FindViewById<Button>(Resource.Id.menu_button6);

                SetupButtons();

                return view;
            }
            catch (Exception e)
            {
                // On failure the error is reported and null is returned, so the fragment shows no
                // view.
                AppBootstrap.ErrorReporter.ReportException(e);
            }

            return null;
        }

        protected static Bundle SerializeArguments(List<MenuEntry> items)
        {
            // The capacity of 1 matches the single string stored.
            var args = new Bundle(1);
            var itemsJson = JsonConvert.SerializeObject(items);
            args.PutString(ArgumentKey, itemsJson);
            return args;
        }

        /// <summary>
        /// Every button gets this fragment as its touch listener. Button i shows entry i when the
        /// list has a non-null entry there; otherwise it is made Invisible, which keeps its place
        /// in the layout. Example: PerformanceMenuItems has one entry, so only the first button is
        /// visible and the other five are hidden.
        /// </summary>
        private void SetupButtons()
        {
            for (var i = 0; i < NUMBER_OF_BUTTONS; i++)
            {
                m_buttons[i].SetOnTouchListener(this);

                if (m_items.Count > i && m_items[i] != null)
                {
                    m_buttons[i].Text = m_items[i].DisplayText;
                    SetDrawable(m_buttons[i], m_items[i].DrawableId);
                    m_buttons[i].Visibility = ViewStates.Visible;
                }
                else
                {
                    m_buttons[i].Visibility = ViewStates.Invisible;
                }
            }

            // Each position has its own handler so that a subclass can override one position
            // alone; the handlers index m_items directly, and invisible buttons receive no clicks.
            m_buttons[0].Click += OnFirstButtonClick;
            m_buttons[1].Click += OnSecondButtonClick;
            m_buttons[2].Click += OnThirdButtonClick;
            m_buttons[3].Click += OnFourthButtonClick;
            m_buttons[4].Click += OnFifthButtonClick;
            m_buttons[5].Click += OnSixthButtonClick;
        }

        public override void OnResume()
        {
            try
            {
                base.OnResume();

                // Resets every button to the unpressed shadow, the same value OnTouch sets on
                // release.
                foreach (var button in m_buttons)
                {
                    button.SetShadowLayer(0, 0, 0, Color.Black);
                }
            }
            catch (Exception e)
            {
                AppBootstrap.ErrorReporter.ReportException(e);
            }
        }

        private void SetDrawable(Button view, int resourceId)
        {
            // Places the drawable above the button text at the drawable's own size.
            view.SetCompoundDrawablesWithIntrinsicBounds(null, ResourcesCompat.GetDrawable(
                Activity.Resources, resourceId, null), null, null);
        }

        /// <summary>
        /// Starts the entry's activity only when MainActivity reports a connected device and the
        /// entry names an activity; the Maps entry names none, so the base handler does nothing for
        /// it.
        /// </summary>
        private void ShowFragment(MenuEntry menuItem)
        {
            var mainActivity = (MainActivity)Activity;

            if (mainActivity.DeviceConnected && menuItem != null && menuItem.LaunchActivity != null)
            {
                StartActivity(new Intent(Activity, menuItem.LaunchActivity));
            }
        }

        protected virtual void OnFirstButtonClick(object sender, EventArgs e)
        {
            try
            {
                ShowFragment(m_items[0]);
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.ShowError(Activity, ex);
            }
        }

        protected virtual void OnSecondButtonClick(object sender, EventArgs e)
        {
            try
            {
                ShowFragment(m_items[1]);
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.ShowError(Activity, ex);
            }
        }

        protected virtual void OnThirdButtonClick(object sender, EventArgs e)
        {
            try
            {
                ShowFragment(m_items[2]);
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.ShowError(Activity, ex);
            }
        }

        protected virtual void OnFourthButtonClick(object sender, EventArgs e)
        {
            try
            {
                ShowFragment(m_items[3]);
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.ShowError(Activity, ex);
            }
        }

        protected virtual void OnFifthButtonClick(object sender, EventArgs e)
        {
            try
            {
                ShowFragment(m_items[4]);
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.ShowError(Activity, ex);
            }
        }

        protected virtual void OnSixthButtonClick(object sender, EventArgs e)
        {
            try
            {
                ShowFragment(m_items[5]);
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.ShowError(Activity, ex);
            }
        }

        /// <summary>
        /// While a device is connected, pressing a button gives it a blue shadow, and releasing or
        /// cancelling restores the plain one. Returning false leaves the event unconsumed, so the
        /// normal click still fires.
        /// </summary>
        public bool OnTouch(View view, MotionEvent e)
        {
            try
            {
                if (((MainActivity)Activity).DeviceConnected)
                {
                    switch (e.Action)
                    {
                        case MotionEventActions.Down:
                            ((Button)view).SetShadowLayer(2, 1, 1, Color.Blue);
                            break;
                        case MotionEventActions.Cancel:
                        case MotionEventActions.Up:
                            ((Button)view).SetShadowLayer(0, 0, 0, Color.Black);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.ReportException(ex);
            }

            return false;
        }
    }

    /// <summary>
    /// Main-menu variant that replaces the third and fourth button actions and keeps the rest from
    /// ButtonMenuFragment; in MainMenuItems those positions are Dashboard and Maps.
    /// </summary>
    [ComponentNameAttribute("WelmeBex.MyOBD2.Applications.Menu1Fragment")]
    class ExtendedMenuFragment : ButtonMenuFragment
    {
        public ExtendedMenuFragment()
        {

        }
        /// <summary>
        /// The new modifier hides the base Create, so the fragment created here is of this type.
        /// </summary>
        internal static new ExtendedMenuFragment Create(List<MenuEntry> items)
        {
            var instance = new ExtendedMenuFragment() { Arguments = SerializeArguments(items) };
            return instance;
        }
        protected override void OnThirdButtonClick(object sender, EventArgs e)
        {
            try
            {
                if (((MainActivity)Activity).DeviceConnected)
                {
                    // Session activities are stopped before the dashboard starts.
                    AppBootstrap.Session.StopAllActivities();
                    StartActivity(new Intent(Activity, typeof(DashboardActivity)));
                }
            }
            catch (Exception ex)
            {
                AppBootstrap.ErrorReporter.ShowError(Activity, ex);
            }
        }

        protected override void OnFourthButtonClick(object sender, EventArgs ex)
        {
            try
            {
                if (((MainActivity)Activity).DeviceConnected)
                {
                    // Maps opens only when the Google Maps app is installed; otherwise a message
                    // says it is not available.
                    if (MapsAppChecker.IsGoogleMapsAppInstalled)
                    {
                        StartActivity(new Intent(Activity, typeof(MapPane)));
                    }
                    else
                    {
                        DialogHelper.ShowMessage(Activity,
                            Strings.MapsNotAvailableOnDeviceText,
                            Strings.NotAvailableText, null);
                    }
                }
            }
            catch (Exception e)
            {
                AppBootstrap.ErrorReporter.ShowError(Activity, e);
            }
        }
    }

    /// <summary>
    /// Two fixed pages: position 0 is the main menu with the extended handlers, and position 1 is
    /// the performance menu. Any other position, or an exception while building, gives null.
    /// </summary>
    [ComponentNameAttribute("mppa")]
    class MenuPagerAdapter : FragmentStateAdapter
    {
        public MenuPagerAdapter(FragmentActivity fragmentActivity) : base(fragmentActivity)
        {

        }

        public override int ItemCount
        {
            get
            {
                return 2;
            }
        }

        public override Fragment CreateFragment(int position)
        {
            try
            {
                switch (position)
                {
                    case 0:
                        return ExtendedMenuFragment.Create(MenuItems.MainMenuItems);
                    case 1:
                        return ButtonMenuFragment.Create(MenuItems.PerformanceMenuItems);
                    default:
                        return null;
                }
            }
            catch (Exception e)
            {
                AppBootstrap.ErrorReporter.ReportException(e);
            }

            return null;
        }
    }
    /// <summary>
    /// One menu button. The JsonProperty names are the keys used when a list of entries is passed
    /// through fragment arguments, and the parameterless constructor is there for deserialization.
    /// A null LaunchActivity makes the button do nothing in the base handlers.
    /// </summary>
    class MenuEntry
    {
        [JsonProperty("displayText")]
        internal string DisplayText { get; set; }
        [JsonProperty("displayDrawable")]
        internal int DrawableId { get; set; }
        [JsonProperty("launchActivity")]
        internal Type LaunchActivity { get; set; }

        internal MenuEntry()
        {

        }

        internal MenuEntry(string displayText, int displayDrawable, Type launchActivity)
        {
            DisplayText = displayText;
            DrawableId = displayDrawable;
            LaunchActivity = launchActivity;
        }
    }

    /// <summary>
    /// Each getter builds a new list on every read. The order of MainMenuItems sets the button
    /// positions, so its third and fourth entries must stay Dashboard and Maps for the overrides in
    /// ExtendedMenuFragment to match.
    /// </summary>
    internal static class MenuItems
    {
        internal static List<MenuEntry> MainMenuItems
        {
            get
            {
                var items = new List<MenuEntry>();
                items.Add(new MenuEntry(Strings.SettingsText, Resource.Drawable.menu_settings, typeof(SettingsActivity)));
                items.Add(new MenuEntry(Strings.DiagnosticsText, Resource.Drawable.menu_diagnostics, typeof(DiagnosticsActivity)));
                items.Add(new MenuEntry(Strings.DashboardText, Resource.Drawable.menu_dashboard, typeof(DashboardActivity)));
                items.Add(new MenuEntry(Strings.MapsText, Resource.Drawable.menu_maps, null));
                items.Add(new MenuEntry(Strings.MonitorsText, Resource.Drawable.menu_monitors, typeof(MonitorsActivity)));
                items.Add(new MenuEntry(Strings.LogsText, Resource.Drawable.menu_logs, typeof(LogsActivity)));
                return items;
            }
        }

        internal static List<MenuEntry> PerformanceMenuItems
        {
            get
            {
                var items = new List<MenuEntry>();
                items.Add(new MenuEntry(Strings.PerformanceText, Resource.Drawable.menu_performance, typeof(PerformanceActivity)));
                return items;
            }
        }
    }
}
