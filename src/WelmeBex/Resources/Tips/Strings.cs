using System.Globalization;
using System.Resources;

namespace WelmeBex.Resources.Tips;

/// <summary>
/// Strongly typed access to the Tips texts in Strings.resx beside this file.
/// </summary>
public class Strings
{
    private static ResourceManager resourceMan;

    internal Strings()
    {
    }

    public static ResourceManager ResourceManager => resourceMan ??= new ResourceManager(typeof(Strings).FullName, typeof(Strings).Assembly);

    public static CultureInfo Culture { get; set; }

    /// <summary>Looks up the text stored under DashboardTip1Text.</summary>
    public static string DashboardTip1Text => ResourceManager.GetString("DashboardTip1Text", Culture);

    /// <summary>Looks up the text stored under DashboardTip2Text.</summary>
    public static string DashboardTip2Text => ResourceManager.GetString("DashboardTip2Text", Culture);

    /// <summary>Looks up the text stored under MapTip1Text.</summary>
    public static string MapTip1Text => ResourceManager.GetString("MapTip1Text", Culture);

    /// <summary>Looks up the text stored under MonitorTestsTip1Text.</summary>
    public static string MonitorTestsTip1Text => ResourceManager.GetString("MonitorTestsTip1Text", Culture);

    /// <summary>Looks up the text stored under TripStatsTip1Text.</summary>
    public static string TripStatsTip1Text => ResourceManager.GetString("TripStatsTip1Text", Culture);
}
