using SQLite;

namespace App.Storage
{
	/// <summary>
	/// The database stores' base under the name this store uses; its open database is the base's.
	/// </summary>
	public abstract class StoreBase : global::Database.DatabaseStoreBase
	{
		protected SQLiteConnection Database
		{
			get { return Connection; }
			set { Connection = value; }
		}
	}
}
