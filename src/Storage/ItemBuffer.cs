/*
 * A record that keeps a list of strings, empty at creation.
 */
namespace Storage
{
    public class ItemBuffer : RecordBase
    {
        private readonly System.Collections.Generic.List<string> items = new System.Collections.Generic.List<string>();
    }
}
