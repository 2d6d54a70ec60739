namespace App.Sampling
{
	/// <summary>
	/// The header of a stored report, as the report store lists, finds and inserts them.
	/// </summary>
	public class ReportHeader
	{
	}
}
