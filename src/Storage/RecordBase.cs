namespace Storage
{
    /// <summary>A report part; the Adapters record base under the name the Storage parts use.</summary>
    public abstract class RecordBase : Adapters.RecordBase
    {
    }
}
