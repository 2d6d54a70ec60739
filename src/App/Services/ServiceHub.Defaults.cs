namespace App.Services
{
	public static partial class ServiceHub
	{
		static readonly HubDefaults defaults;
	}

	/// <summary>
	/// The hub's list of jobs, as the calculator hub keeps its JobList.
	/// </summary>
	public class HubDefaults : App.Calculations.JobList
	{
	}
}
