namespace Diagnostics
{
	/// <summary>The result of <see cref="IDiagnosticReader.ParseFrame"/>.</summary>
	internal class ParsedFrame
	{
	}

	internal class bf
	{
		/// <summary>The result of <see cref="IDiagnosticReader.CreateSnapshot"/>.</summary>
		internal class DiagnosticSnapshot
		{
		}
	}
}
