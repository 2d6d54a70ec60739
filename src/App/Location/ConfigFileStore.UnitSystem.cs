namespace App.Location
{
  internal partial class ConfigFileStore
  {
    /// <summary>The unit system values are shown and logged in: the primary one, or the alternate.</summary>
    internal Core.UnitSystem UnitSystem
    {
      get { return this.jV(nameof(UnitSystem), false) ? Core.UnitSystem.Alternate : Core.UnitSystem.Primary; }
      set { this.jw(nameof(UnitSystem), value == Core.UnitSystem.Alternate); }
    }
  }
}
