using System.Resources;
using System.Runtime.CompilerServices;

namespace WelmeBex.Resources;

/// <summary>
/// Provides functionality to set application resources.
/// </summary>
/// <remarks>All the implementation should be done in the view code-behind file.</remarks>
public interface IApplyResources
{
    /// <summary>
    /// Applies language resources such as ComponentResourceKey or x:Uid to their
    /// corresponding <see cref="msftstyleguide:uiElement"/>.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void ApplyResourceStrings();
}
