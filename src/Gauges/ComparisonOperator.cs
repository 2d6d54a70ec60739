namespace Gauges
{
    /// <summary>How a threshold rule compares a reading with its value; saved as the number.</summary>
    internal enum ComparisonOperator
    {
        Always,
        Equal,
        NotEqual,
        GreaterThan,
        LessThan
    }
}
