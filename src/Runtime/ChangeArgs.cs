namespace Runtime
{
    /// <summary>
    /// Raised around a change of the current provider.
    /// </summary>
    public class ChangeArgs : System.EventArgs
    {
    }
}
