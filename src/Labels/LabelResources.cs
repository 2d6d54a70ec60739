namespace Labels
{
	/// <summary>Strongly typed resource class</summary>
	[System.Diagnostics.DebuggerNonUserCodeAttribute]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	public class LabelResources
	{
		private static System.Resources.ResourceManager resourceMan;
		private static System.Globalization.CultureInfo resourceCulture;

		internal LabelResources() { }

		internal static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if ( resourceMan == null )
					resourceMan = new System.Resources.ResourceManager( typeof( LabelResources ).FullName, typeof( LabelResources ).Assembly );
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
