namespace App.Sampling
{
	/// <summary>
	/// A value the app reads and reports, such as a PID's; handlers and snapshots key on it.
	/// </summary>
	public abstract class XmlValueBase
	{
	}
}
