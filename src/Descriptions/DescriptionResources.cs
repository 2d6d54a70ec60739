using System.Globalization;
using System.Resources;

namespace Descriptions
{
	/// <summary>Strongly typed resource class</summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
	[System.Diagnostics.DebuggerNonUserCodeAttribute]
	public class DescriptionResources
	{
		private static ResourceManager resourceMan;
		private static CultureInfo resourceCulture;

		internal DescriptionResources()
		{
		}

		internal static ResourceManager ResourceManager
		{
			get
			{
				if ( resourceMan == null )
					resourceMan = new ResourceManager( typeof( DescriptionResources ).FullName, typeof( DescriptionResources ).Assembly );
				return resourceMan;
			}
		}

		internal static CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}
	}
}
