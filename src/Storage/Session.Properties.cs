namespace Storage
{
    public partial class Session
    {
        /// <summary>
        /// Private wrappers that read and write the name and color fields directly.
        /// </summary>
        private string Name { get => this.name; set => this.name = value; }
        private int ColorValue { get => this.color; set => this.color = value; }
    }
}
