using System.Globalization;
using System.Resources;

namespace WelmeBex.Resources.Units;

/// <summary>
/// Strongly typed access to the Units texts in Strings.resx beside this file.
/// </summary>
public class Strings
{
    private static ResourceManager resourceMan;

    internal Strings()
    {
    }

    public static ResourceManager ResourceManager => resourceMan ??= new ResourceManager(typeof(Strings).FullName, typeof(Strings).Assembly);

    public static CultureInfo Culture { get; set; }

    /// <summary>Looks up the text stored under SecondsShort.</summary>
    public static string SecondsShort => ResourceManager.GetString("SecondsShort", Culture);
}
