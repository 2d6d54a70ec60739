using System.Linq;
using Android.App;
using Android.OS;
using Android.Widget;
using AndroidX.AppCompat.App;
using WelmeBex.Resources.General;

namespace WelmeBex.Mobile.Applications.Settings
{
    /// <summary>The parameters the user defined, by name, as the store of user-defined parameters keeps them.</summary>
    [Activity]
    public class UserDefinedPidsActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetTitle(Strings.UserDefinedPIDsText);
            SetContentView(Resource.Layout.iap_list);
            // Shows names only, in the store's order, read once at creation; later changes to the
            // store don't appear until the screen is created again.
            FindViewById<ListView>(Resource.Id.iap_list).Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1,
                ConnectionTypes.UserPidStore.GetAll().Select(x => x.Definition.Name).ToList());
        }
    }
}
