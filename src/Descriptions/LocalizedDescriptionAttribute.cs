using System.Linq;

namespace Descriptions
{
	/// <summary>
	/// Description attribute that reads its text from <see cref="DescriptionResources"/>.
	/// </summary>
	public class LocalizedDescriptionAttribute : WelmeBex.Resources.ResourcefulDescriptionAttribute
	{
		public LocalizedDescriptionAttribute(DescriptionKey value) : base(value) { }
		/// <summary>
		/// Points the base attribute at the description resources, so the lookup uses that resource
		/// manager and culture.
		/// </summary>
		public override System.Resources.ResourceManager ResourceManager
		{
			get { return DescriptionResources.ResourceManager; }
		}

		public override System.Globalization.CultureInfo Culture
		{
			get { return DescriptionResources.Culture; }
		}
	}
}
