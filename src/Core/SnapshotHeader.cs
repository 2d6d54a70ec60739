/*
 * Holds a snapshot header's name, its MacAddress and eight unsigned 32-bit values, all as private
 * fields.
 */
namespace Core
{
    /// <summary>
    /// The header of a snapshot.
    /// </summary>
    public class SnapshotHeader
    {
        private string name;
        private MacAddress address;
        private uint timestamp;
        private uint duration;
        private uint sampleCount;
        private uint recordCount;
        private uint errorCount;
        private uint retryCount;
        private uint size;
        private uint checksum;
    }
}
