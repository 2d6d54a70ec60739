namespace Core
{
    /// <summary>
    /// An entry of a fault.
    /// </summary>
    public class FaultEntry
    {
        private MacAddress address;
        private string text;
        private int index;
        private uint code;
    }
}
