using System.Globalization;
using System.Runtime.CompilerServices;

namespace WelmeBex.Resources;

/// <summary>
/// Represents information about a particular culture setting.
/// </summary>
public class CultureSetting
{
    /// <summary>
    /// Provides culture-specific information.
    /// </summary>
    private readonly CultureInfo cultureInfo;

    /// <inheritdoc cref="CultureSetting" />
    /// <param name="cultureName">
    /// <inheritdoc cref="CultureInfo(string)" path="//param[@name='name']" />
    /// </param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public CultureSetting(string? cultureName) : this() => CultureName = cultureName;

    /// <summary>
    /// Provides culture-specific information.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal CultureSetting() => cultureInfo = null;

    /// <summary>
    /// Gets the <see cref="CultureInfo"/> to which this instance refers.
    /// </summary>
    public CultureInfo? CultureInfo
    {
        // Get-only auto-property, so it can be set only during construction and stays fixed for
        // the instance's lifetime; NoInlining keeps each getter a real call.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
    }

    /// <summary>
    /// Gets the name of this <see cref="System.Globalization.CultureInfo"/>
    /// </summary>
    public string? CultureName
    {
        // Holds the name passed to the public constructor unchanged, including null; nothing here
        // checks it against known culture names.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
    }

    /// <summary>
    /// Like the other properties, this is read-only after construction and may be null.
    /// </summary>
    public string? DisplayName
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
    }
}
