namespace Core
{
    /// <summary>
    /// Holds an index.
    /// </summary>
    internal class IndexHolder
    {
        private readonly int index;

        internal IndexHolder(int index)
        {
            this.index = index;
        }
    }
}
