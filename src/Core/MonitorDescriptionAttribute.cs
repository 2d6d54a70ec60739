namespace Core
{
	/// <summary>
	/// Description attribute that reads a monitor's text from <see cref="Labels.LabelResources"/>
	/// under the name of its <see cref="Labels.MonitorId"/>.
	/// </summary>
	public class MonitorDescriptionAttribute : WelmeBex.Resources.ResourcefulDescriptionAttribute
	{
		public MonitorDescriptionAttribute(Labels.MonitorId value) : base(value) { }

		public override System.Resources.ResourceManager ResourceManager
		{
			get { return Labels.LabelResources.ResourceManager; }
		}

		public override System.Globalization.CultureInfo Culture
		{
			get { return Labels.LabelResources.Culture; }
		}
	}

	/// <summary>
	/// A short name for an enum member, given as plain text (the protocol names in gx.cs).
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class ShortDescriptionAttribute : System.Attribute
	{
		public ShortDescriptionAttribute(string text) { ShortDescription = text; }

		public string ShortDescription { get; }
	}
}
