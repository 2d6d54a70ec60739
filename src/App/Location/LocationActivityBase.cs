namespace App.Location
{
    /// <summary>A screen that follows the phone's location: it is shown each location read.</summary>
    internal abstract class LocationActivityBase : AndroidX.AppCompat.App.AppCompatActivity
    {
        /// <summary>Shows the location.</summary>
        internal abstract void AWenTL(Location2.LocationReading location);

        /// <summary>The tracker read a new location.</summary>
        internal abstract void bMjhZe(object sender, Location2.LocationEventArgs e);
    }
}
