using System;
using System.Linq;
using AdapterProtocol;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using Dialogs;

namespace WelmeBex.Mobile.Applications.Screens.Settings.IxtaVel
{
    /// <summary>
    /// Settings the connected adapter keeps in its own memory: each is read from the adapter when
    /// the screen opens, and Save writes the changed ones and reads them all back.
    /// </summary>
    public abstract class AdapterSettingActivity : AppCompatActivity
    {
        /// <summary>The adapter command of each setting shown (one or two), with its label.</summary>
        protected abstract (string Command, int Label)[] Settings { get; }

        protected abstract int TitleText { get; }

        EditText[] fields;
        string[] read;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetTitle(GetString(TitleText));
            SetContentView(Resource.Layout.ixtavel_setting);
            fields = new[] { FindViewById<EditText>(Resource.Id.ixtavel_setting_value1), FindViewById<EditText>(Resource.Id.ixtavel_setting_value2) };
            TextView[] labels = { FindViewById<TextView>(Resource.Id.ixtavel_setting_label1), FindViewById<TextView>(Resource.Id.ixtavel_setting_label2) };
            for (int i = 0; i < fields.Length; i++)
            {
                if (i < Settings.Length)
                    labels[i].Text = GetString(Settings[i].Label);
                else
                    labels[i].Visibility = fields[i].Visibility = ViewStates.Gone;
            }
            Button save = FindViewById<Button>(Resource.Id.ixtavel_setting_save);
            save.Text = GetString(Resource.String.ixtavel_save);
            save.Click += (s, e) => Save();
            AdapterSession session = AppBootstrap.Database.GetConnection().Session;
            if (session == null)
                DialogHelper.ShowMessage(this, WelmeBex.Resources.General.Strings.NotConnectedMessage, Title, Finish);
            else
                InBackground(() => true);
        }

        void Save()
        {
            string[] texts = fields.Take(Settings.Length).Select(x => x.Text?.Trim() ?? string.Empty).ToArray();
            InBackground(() =>
            {
                bool taken = true;
                for (int i = 0; i < texts.Length; i++)
                {
                    if (read != null && texts[i] != read[i])
                        taken &= AppBootstrap.Database.GetConnection().Session.WriteSetting(Settings[i].Command, texts[i]);
                }
                return taken;
            });
        }

        /// <summary>Runs the writes, then reads every setting back and shows it (and a refusal, if the adapter refused one).</summary>
        void InBackground(Func<bool> write)
        {
            BackgroundRunner.Run(() =>
            {
                try
                {
                    bool taken = write();
                    AdapterSession session = AppBootstrap.Database.GetConnection().Session;
                    string[] values = Settings.Select(x => session.ReadSetting(x.Command)).ToArray();
                    RunOnUiThread(() =>
                    {
                        read = values;
                        for (int i = 0; i < values.Length; i++)
                            fields[i].Text = values[i];
                        if (!taken)
                            DialogHelper.ShowMessage(this, GetString(Resource.String.ixtavel_setting_refused), Title);
                    });
                }
                catch (Exception e)
                {
                    AppBootstrap.ErrorReporter.Report(e);
                }
            });
        }
    }

    /// <summary>The name the adapter's Bluetooth module shows to other devices.</summary>
    [Activity]
    public class IxtaVelBluetoothBroadcastNameActivity : AdapterSettingActivity
    {
        protected override (string Command, int Label)[] Settings => new[] { ("STBTNAME", Resource.String.ixtavel_bluetooth_name) };

        protected override int TitleText => Resource.String.ixtavel_bluetooth_name;
    }

    /// <summary>The class of device (six hex digits) the adapter's Bluetooth module announces.</summary>
    [Activity]
    public class IxtaVelBluetoothModemCODActivity : AdapterSettingActivity
    {
        protected override (string Command, int Label)[] Settings => new[] { ("STBTCOD", Resource.String.ixtavel_bluetooth_cod) };

        protected override int TitleText => Resource.String.ixtavel_bluetooth_cod;
    }

    /// <summary>When the adapter sleeps and wakes up: a battery voltage and how many seconds it must hold.</summary>
    [Activity]
    public class IxtaVelSleepWakeupSettingsActivity : AdapterSettingActivity
    {
        protected override (string Command, int Label)[] Settings => new[] { ("STSLVLS", Resource.String.ixtavel_sleep), ("STSLVLW", Resource.String.ixtavel_wakeup) };

        protected override int TitleText => Resource.String.ixtavel_sleep_wakeup;
    }
}
