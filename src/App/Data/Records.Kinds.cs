namespace App.Data
{
	public partial class MeasurementRecord
	{
		public int Id => id;
	}

	/// <summary>
	/// What a history record tells of.
	/// </summary>
	public enum HistoryKind
	{
	}

	/// <summary>
	/// What a trend record follows.
	/// </summary>
	public enum TrendKind
	{
	}
}
