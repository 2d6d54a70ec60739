namespace Io.Buffers
{
    public partial class BlockEnvelope
    {
        internal byte Code
        {
            get { return CodeValue; }
            set { CodeValue = value; }
        }
    }

    /// <summary>
    /// The channel <see cref="StreamBuffer"/> carries data over; the code names no member of it.
    /// </summary>
    internal interface IDataChannel
    {
    }
}
