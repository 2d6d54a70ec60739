using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace WelmeBex.Resources.General;

/// <summary>
/// The specified <see cref="msftstyleguide:uiElement"/> in code is not displayed
/// correspondingly on the UI.
/// </summary>
public class GeneralResourcefulDisplayNameAttribute : ResourcefulDisplayNameAttribute
{
    /// <summary>
    /// Gets the <see cref="ResourceManager"/> associated with this class.
    /// The value corresponds to the <see cref="resx file"/> that resides in the same
    /// assembly as the derived class.
    /// </summary>
    public override ResourceManager ResourceManager
    {
        // Every instance delegates to the shared Resources class, so all attributes read the same
        // resource tables.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => Resources.ResourceManager;
    }

    /// <summary>
    /// Gets the culture used for resource-lookup purposes.
    /// </summary>
    public override CultureInfo? Culture
    {
        // When this is null, ResourceManager lookups fall back to the current UI culture.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => Resources.Culture;
    }
}
