namespace App.Location
{
  internal partial class PreferenceStore
  {
    /// <summary>Whether the session keeps logging while no screen shows values.</summary>
    internal bool SessionMode
    {
      get { return this.jV(nameof(SessionMode), false); }
      set { this.jw(nameof(SessionMode), value); }
    }

    /// <summary>Whether the screens share one set of requested values.</summary>
    internal bool SharedMode
    {
      get { return this.jV(nameof(SharedMode), true); }
      set { this.jw(nameof(SharedMode), value); }
    }

    internal bool GeneralOption
    {
      get { return this.jV(nameof(GeneralOption), false); }
      set { this.jw(nameof(GeneralOption), value); }
    }

    internal bool DisplayOption
    {
      get { return this.jV(nameof(DisplayOption), false); }
      set { this.jw(nameof(DisplayOption), value); }
    }

    /// <summary>Whether the user picks the control module to talk to when a vehicle has several.</summary>
    internal bool PromptForEcu
    {
      get { return this.jV(nameof(PromptForEcu), false); }
      set { this.jw(nameof(PromptForEcu), value); }
    }
  }
}
