/*
 * A record that builds text in a StringBuilder under a title set at construction.
 */
namespace Storage
{
    public class LogBuffer : RecordBase
    {
        private readonly string title;
        private readonly System.Text.StringBuilder builder = new System.Text.StringBuilder();
        public LogBuffer(string title)
        {
            this.title = title;
        }
    }
}
