namespace App.Metrics
{
	public static partial class DefaultHolder
	{
		static readonly DefaultSettings settings;
	}

	/// <summary>
	/// The holder's list of jobs, as the calculator hub keeps its JobList.
	/// </summary>
	public class DefaultSettings : App.Calculations.JobList
	{
	}
}
