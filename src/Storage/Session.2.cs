namespace Storage
{
    public partial class Session
    {
        private string hmw { get => this.name; set => this.name = value; }
        private int hmx { get => this.color; set => this.color = value; }
    }
}
