/*
 * Static constructor creates the shared job list once, before any static member of the hub is
 * first used.
 */
namespace App.Calculations
{
	public static partial class CalculatorHub
	{
		static CalculatorHub()
		{
			jobs = new JobList();
		}
	}
}
