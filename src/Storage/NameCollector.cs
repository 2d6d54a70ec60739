/*
 * A record holding a current string and two string lists, names and values, both empty at
 * creation.
 */
namespace Storage
{
    public class NameCollector : RecordBase
    {
        private string current;
        private readonly System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
        private readonly System.Collections.Generic.List<string> values = new System.Collections.Generic.List<string>();
    }
}
