/*
 * Keeps a user account with a hash of its identifier, computed once in the constructor and stored
 * read-only.
 */
using Core;

namespace App.Execution
{
	public partial class HashedIdentity
	{
		readonly string hash;

		public HashedIdentity(UserAccount account)
		{
			this.account = account;
			hash         = HashHelper.ComputeHash(account.GetIdentifier());
		}
	}
}
