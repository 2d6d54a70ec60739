namespace Sampling
{
    public partial class Averager
    {
        private int hoc => this.capacity;
    }
}
