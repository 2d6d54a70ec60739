using Android.App;
using AndroidX.AppCompat.App;

// The screens the settings open. Their own files are missing, so each is an empty screen for now.

namespace WelmeBex.Mobile.Applications.Settings
{
    [Activity]
    public class UnitsConfigurationActivity : AppCompatActivity { }

    [Activity]
    public class DropboxActivity : AppCompatActivity { }

    [Activity]
    public class InformationActivity : AppCompatActivity { }

    [Activity]
    public class WebviewActivity : AppCompatActivity
    {
        internal const string TitleExtra = "title";
        internal const string UrlExtra = "url";
        internal const string AllowNavigationExtra = "allowNavigation";
    }
}
