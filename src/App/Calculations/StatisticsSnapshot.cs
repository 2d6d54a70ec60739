/*
 * Plain data holder of six double fields with no methods.
 */
namespace App.Calculations
{
	public class StatisticsSnapshot
	{
		double minimum;
		double maximum;
		double average;
		double total;
		double deviation;
		double last;
	}
}
