namespace App.Calculations
{
	public static partial class CalculatorHub
	{
		/// <summary>
		/// Static readonly, so only a static initializer or static constructor of this class can
		/// assign it.
		/// </summary>
		static readonly JobList jobs;
	}
}
