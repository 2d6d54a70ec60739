namespace Resources
{
	/// <summary>Strongly typed resource class</summary>
	[System.Diagnostics.DebuggerNonUserCodeAttribute]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	internal partial class StringResources
	{
		static System.Resources.ResourceManager resourceMan;

		static global::System.Globalization.CultureInfo resourceCulture;

		internal StringResources()
		{
		}
	}
}
