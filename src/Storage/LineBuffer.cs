/*
 * A record that builds text in a StringBuilder under a prefix. The parameterless constructor uses
 * an empty prefix.
 */
namespace Storage
{
    public class LineBuffer : RecordBase
    {
        public LineBuffer() : this(string.Empty)
        {
        }

        private readonly System.Text.StringBuilder builder = new System.Text.StringBuilder();
        private readonly string prefix;
        public LineBuffer(string prefix)
        {
            this.prefix = prefix;
        }
    }
}
