using System.Globalization;
using System.Resources;

namespace WelmeBex.Resources.General;

/// <summary>
/// Keys of the general texts that descriptions name. The callers also name keys by number
/// (84 to 1343); those have no name here, and a lookup of one finds no text.
/// </summary>
public enum StringsKeys
{
    TID_CO2Flow = 1344,
    TID_InstantCO2Rate,
    TID_InstantFE,
    TID_MAXIMUM,
    TID_MINIMUM,
    TID_NONE,
    TID_Rate,
    TID_TotalCO2,
    TID_TotalFE,
    AsyncText,
    SynchToPidFrameText,
    Auto
}

/// <summary>
/// The general resource table the general attributes read: the same table as <see cref="Strings"/>.
/// </summary>
internal static class Resources
{
    internal static ResourceManager ResourceManager => Strings.ResourceManager;

    internal static CultureInfo? Culture => Strings.Culture;
}

/// <summary>
/// A description read from the general texts under the name of a <see cref="StringsKeys"/> key.
/// </summary>
public class GeneralResourcefulDescriptionAttribute : ResourcefulDescriptionAttribute
{
    public GeneralResourcefulDescriptionAttribute(StringsKeys key) : base(key)
    {
    }

    public override ResourceManager ResourceManager => Resources.ResourceManager;

    public override CultureInfo? Culture => Resources.Culture;
}
