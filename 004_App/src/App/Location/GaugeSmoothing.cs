namespace App.Location
{
    /// <summary>How much the dashboard's gauges smooth the values they show.</summary>
    internal enum GaugeSmoothing
    {
        None,
        Low,
        Medium,
        High
    }
}
