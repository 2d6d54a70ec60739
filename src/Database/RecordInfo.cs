/*
 * Holds descriptive strings, a count, a tag list and an enabled flag. The empty constructor leaves
 * every field at its default, so tags starts null.
 */
using System.Collections.Generic;

namespace Database
{
    public class RecordInfo
    {
        private string name;
        private string description;
        private string category;
        private string location;
        private string version;
        private int count;
        private List<string> tags;
        private bool enabled;
        public RecordInfo()
        {
        }
    }
}
