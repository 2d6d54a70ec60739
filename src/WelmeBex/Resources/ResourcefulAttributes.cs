using System;
using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace WelmeBex.Resources;

/// <summary>
/// A description whose text is read from a resource table under the name of its key. A derived
/// attribute names the table through <see cref="ResourceManager"/> and <see cref="Culture"/>.
/// </summary>
[AttributeUsage(AttributeTargets.All)]
public abstract class ResourcefulDescriptionAttribute : DescriptionAttribute
{
    protected ResourcefulDescriptionAttribute(object key) => Key = key;

    /// <summary>Gets the key whose name is looked up.</summary>
    public object Key { get; }

    public abstract ResourceManager ResourceManager { get; }

    public abstract CultureInfo? Culture { get; }

    /// <summary>The text stored under the key's name; the name itself when the table has none.</summary>
    public override string Description => Resourceful.Lookup(ResourceManager, Culture, Key);
}

/// <summary>
/// A display name whose text is read from a resource table; the key is the name the attribute is
/// given, or the member's own name when it is given none.
/// </summary>
[AttributeUsage(AttributeTargets.All)]
public abstract class ResourcefulDisplayNameAttribute : DisplayNameAttribute
{
    protected ResourcefulDisplayNameAttribute()
    {
    }

    protected ResourcefulDisplayNameAttribute(string key) : base(key)
    {
    }

    public abstract ResourceManager ResourceManager { get; }

    public abstract CultureInfo? Culture { get; }

    public override string DisplayName => Resourceful.Lookup(ResourceManager, Culture, DisplayNameValue);
}

internal static class Resourceful
{
    internal static string Lookup(ResourceManager manager, CultureInfo? culture, object key)
    {
        string name = key?.ToString() ?? string.Empty;
        return manager?.GetString(name, culture) ?? name;
    }
}
