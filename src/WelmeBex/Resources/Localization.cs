using System.Globalization;

namespace WelmeBex.Resources;

/// <summary>
/// The culture the app's texts are shown in: the user's.
/// </summary>
public static class Localization
{
    public static CultureInfo Culture => CultureInfo.CurrentUICulture;
}
