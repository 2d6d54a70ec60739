namespace App.Execution
{
	public partial class HashedIdentity
	{
		readonly UserAccount account;
	}

	/// <summary>
	/// A user's account, known by its identifier.
	/// </summary>
	public class UserAccount
	{
		readonly string identifier;

		public UserAccount(string identifier)
		{
			this.identifier = identifier;
		}

		public string GetIdentifier()
		{
			return identifier;
		}
	}
}
