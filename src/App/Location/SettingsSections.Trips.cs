using System.Globalization;

namespace App.Location
{
  partial class ConnectionPreferences
  {
    internal static readonly string FuelPriceKey = nameof(FuelPrice);
    internal static readonly string SendLogKey = nameof(cZA);

    /// <summary>Whether the message log offers to send the log by mail.</summary>
    internal bool cZA
    {
      get { return this.jV(SendLogKey, true); }
      set { this.jw(SendLogKey, value); }
    }

    /// <summary>The currency fuel costs are shown in: the culture's symbol.</summary>
    internal string CurrencySymbol => CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol;

    /// <summary>The price of a litre of fuel, for the trips' fuel cost; 0 while none is stored.</summary>
    internal double FuelPrice => double.TryParse(this.jT(FuelPriceKey, "0"), NumberStyles.Float, CultureInfo.InvariantCulture, out double price) ? price : 0d;
  }

  partial class PreferenceStore2
  {
    /// <summary>The trip statistics' settings.</summary>
    internal ConnectionPreferences cZB => connection;
  }
}

namespace App.Location
{
  partial class PreferenceSettings
  {
    /// <summary>How the map is drawn.</summary>
    internal MapDisplayMode cZa { get { return StoredValue; } set { StoredValue = value; } }
  }

  partial class PreferenceStore2
  {
    /// <summary>The map's settings.</summary>
    internal PreferenceSettings cZb => protocol;
  }
}
