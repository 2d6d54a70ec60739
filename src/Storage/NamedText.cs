/*
 * A record that wraps one text string, fixed at construction.
 */
namespace Storage
{
    public class NamedText : RecordBase
    {
        private readonly string text;
        public NamedText(string text)
        {
            this.text = text;
        }
    }
}
