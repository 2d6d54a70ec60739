namespace Dialogs
{
	/// <summary>
	/// Description attribute that reads its text from <see cref="DialogResources"/> under the name of
	/// a <see cref="DiagnosticCode"/>.
	/// </summary>
	public class CodeKeyAttribute : WelmeBex.Resources.ResourcefulDescriptionAttribute
	{
		public CodeKeyAttribute(DiagnosticCode value) : base(value) { }

		public override System.Resources.ResourceManager ResourceManager
		{
			get { return DialogResources.ResourceManager; }
		}

		public override System.Globalization.CultureInfo Culture
		{
			get { return DialogResources.Culture; }
		}
	}
}
