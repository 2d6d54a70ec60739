using System;
using System.ComponentModel;
using System.Reflection;

namespace WelmeBex.Resources;

/// <summary>
/// The texts of enum members, read from their description attributes.
/// </summary>
public static class ResourceUtilities
{
    /// <summary>The member's description; its name when it has none.</summary>
    public static string GetDescription(Enum value)
    {
        FieldInfo field = value.GetType().GetField(value.ToString());
        return field?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? value.ToString();
    }

    /// <summary>The member's short description; its description when it has none.</summary>
    public static string GetShortDescription(Enum value)
    {
        FieldInfo field = value.GetType().GetField(value.ToString());
        return field?.GetCustomAttribute<Core.ShortDescriptionAttribute>()?.ShortDescription ?? GetDescription(value);
    }
}
