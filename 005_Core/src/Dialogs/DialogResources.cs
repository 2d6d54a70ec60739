namespace Dialogs
{
	/// <summary>Strongly typed resource class</summary>
	[System.Diagnostics.DebuggerNonUserCodeAttribute]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
	public class DialogResources
	{
		private static System.Resources.ResourceManager resourceMan;
		private static System.Globalization.CultureInfo resourceCulture;

		internal DialogResources() { }
	}
}
