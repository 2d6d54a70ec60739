namespace WelmeBex.Mobile.Applications
{
    /// <summary>The AppCompat activity the setup wizard's screens derive from.</summary>
    public abstract class CommonCompatActivity : AndroidX.AppCompat.App.AppCompatActivity
    {
    }
}
