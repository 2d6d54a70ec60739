namespace Sampling
{
    public partial class Averager
    {
        /// <summary>
        /// Read-only access to the capacity field; this property adds no setter.
        /// </summary>
        private int Capacity => this.capacity;
    }
}
