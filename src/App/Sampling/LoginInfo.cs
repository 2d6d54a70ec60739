namespace App.Sampling
{
	/// <summary>
	/// One login group, as a group provider lists them and a service describes them.
	/// </summary>
	public class LoginInfo
	{
	}
}
