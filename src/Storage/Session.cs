/*
 * A named session holding a list of records, with maxRecords starting at 50.
 */
using System.Collections.Generic;

namespace Storage
{
    public partial class Session
    {
        private readonly List<RecordBase> records = new List<RecordBase>();
        private string name;
        private int color;
        private int maxRecords = 50;

        public Session(string name)
        {
            this.Name = name;
            // 16777215 equals 0xFFFFFF, the largest 24-bit value.
            this.ColorValue = System.Convert.ToInt32(16777215);
        }
    }
}
