using System;
using Android.App;
using Android.OS;
using AndroidX.AppCompat.App;
using AndroidX.ViewPager2.Widget;
using App.Location;
using Dialogs;

namespace WelmeBex.Mobile.Applications
{
    /// <summary>
    /// The home screen: the two pages of the home menu. It hosts the dialogs of the connection.
    /// </summary>
    [Activity(Label = "@string/app_name", MainLauncher = true)]
    public class MainActivity : AppCompatActivity, Google.Android.Material.Tabs.TabLayoutMediator.ITabConfigurationStrategy
    {
        internal const string EXTRA_SHOW_SPLASH = "EXTRA_SHOW_SPLASH";

        private DialogManager dialogManager;

        /// <summary>Whether the adapter is connected; the menu opens nothing until it is.</summary>
        internal bool DeviceConnected { get; private set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            try
            {
                SetContentView(Resource.Layout.activity_main);
                var pager = FindViewById<ViewPager2>(Resource.Id.menuPager);
                pager.Adapter = new MenuPagerAdapter(this);
                new Google.Android.Material.Tabs.TabLayoutMediator(FindViewById<Google.Android.Material.Tabs.TabLayout>(Resource.Id.menuPages), pager, this).Attach();
                dialogManager = new DialogManager(this);
                var connection = AppBootstrap.Database.GetConnection();
                DeviceConnected = connection.IsConnected();
                connection.AddConnectionChangedHandler((sender, e) => RunOnUiThread(() => { DeviceConnected = e.IsConnected(); InvalidateOptionsMenu(); }));
            }
            catch (Exception e)
            {
                AppBootstrap.ErrorReporter.ReportException(e);
            }
            // The licence agreement is not caught: if it cannot be asked, the app stops here.
            DialogHelper.EnsureConsent(this, dialogManager, null);
            // Behind the agreement, a first run goes on to the adapter setup wizard.
            if (!DialogHelper.ConsentGiven && AppBootstrap.Preferences2.AppSettings.IsFirstRun)
                StartActivity(new Android.Content.Intent(this, typeof(Screens.Settings.OBDLink.OBDLinkSetupWizardRootActivity)));
        }

        /// <summary>The page tabs carry no text: they mark the pages.</summary>
        public void OnConfigureTab(Google.Android.Material.Tabs.TabLayout.Tab tab, int position)
        {
        }

        public override bool OnCreateOptionsMenu(Android.Views.IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.main_menu, menu);
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnPrepareOptionsMenu(Android.Views.IMenu menu)
        {
            menu.FindItem(Resource.Id.menu_connect).SetVisible(!DeviceConnected);
            menu.FindItem(Resource.Id.menu_disconnect).SetVisible(DeviceConnected);
            return base.OnPrepareOptionsMenu(menu);
        }

        /// <summary>Connects to the adapter the settings name, or drops the connection.</summary>
        public override bool OnOptionsItemSelected(Android.Views.IMenuItem item)
        {
            try
            {
                if (item.ItemId == Resource.Id.menu_connect)
                {
                    AppBootstrap.ConnectionService.Connect(new ListenerState(dialogManager));
                    return true;
                }
                if (item.ItemId == Resource.Id.menu_disconnect)
                {
                    AppBootstrap.ConnectionService.StartBackgroundWork();
                    return true;
                }
            }
            catch (Exception e)
            {
                AppBootstrap.ErrorReporter.ShowError(this, e);
            }
            return base.OnOptionsItemSelected(item);
        }

        protected override void OnStart()
        {
            AppBootstrap.ErrorReporter.AttachDialogManager(dialogManager);
            base.OnStart();
        }

        protected override void OnStop()
        {
            AppBootstrap.ErrorReporter.DetachDialogManager(dialogManager);
            base.OnStop();
        }

        protected override void OnDestroy()
        {
            dialogManager?.Dispose();
            dialogManager = null;
            base.OnDestroy();
        }
    }
}
