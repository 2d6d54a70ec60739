/*
 * Collects rows of string arrays under a given header array. It also keeps a current line, a map
 * of columns by index, and a delimiter loaded from the embedded payload holder.
 */
namespace Storage
{
    public class RowCollector : RecordBase
    {
        private readonly string[] headers;
        private readonly System.Collections.Generic.List<string[]> rows;
        private string currentLine;
        private readonly System.Collections.Generic.Dictionary<int, string> columns;
        private string delimiter;
        public RowCollector(string[] headers)
        {
            this.rows = new System.Collections.Generic.List<string[]>();
            this.columns = new System.Collections.Generic.Dictionary<int, string>();
            this.delimiter = Resources.Embedded.EncodedPayloadHolder.fka();
            // The array is kept as passed, not copied, so later changes made by the caller show
            // here.
            this.headers = headers;
        }
    }
}
