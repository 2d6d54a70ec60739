/*
 * Defines a block that holds a code byte with optional data, and a stream buffer built on the
 * adapter base with a status notifier.
 */
namespace Io.Buffers
{
    public partial class BlockEnvelope
    {
        private byte[] Data;
        private byte CodeValue;
        /// <summary>
        /// Data defaults to null when only a code is given.
        /// </summary>
        internal BlockEnvelope(byte code, byte[] data = null)
        {
            Code = code;
            Data = data;
        }
    }
    internal class StreamBuffer : Core.FtdiAdapter, IDataChannel, System.IDisposable
    {
        private bool IsDisposed;
        internal StreamBuffer(Reporting.StatusNotifier notifier) : base(notifier)
        {
        }
    }
}
