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

		internal static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if ( resourceMan == null )
					resourceMan = new System.Resources.ResourceManager( typeof( DialogResources ).FullName, typeof( DialogResources ).Assembly );
				return resourceMan;
			}
		}

		internal static System.Globalization.CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}
	}
}
