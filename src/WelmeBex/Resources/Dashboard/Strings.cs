using System.Globalization;
using System.Resources;

namespace WelmeBex.Resources.Dashboard;

/// <summary>
/// Strongly typed access to the Dashboard texts in Strings.resx beside this file.
/// </summary>
public class Strings
{
    private static ResourceManager resourceMan;

    internal Strings()
    {
    }

    public static ResourceManager ResourceManager => resourceMan ??= new ResourceManager(typeof(Strings).FullName, typeof(Strings).Assembly);

    public static CultureInfo Culture { get; set; }

    /// <summary>Looks up the text stored under HorizontalPositionText.</summary>
    public static string HorizontalPositionText => ResourceManager.GetString("HorizontalPositionText", Culture);

    /// <summary>Looks up the text stored under LineLengthText.</summary>
    public static string LineLengthText => ResourceManager.GetString("LineLengthText", Culture);
}
