using SQLite;

namespace App.Storage
{
	public partial class SqliteStore
	{
		/// <summary>
		/// Opens the database at path, read-only or writable and created if absent.
		/// </summary>
		SQLiteConnection CreateDatabase()
		{
			var flags = isReadOnly ? SQLiteOpenFlags.ReadOnly : SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create;
			connection = new SQLiteConnection(path, flags, true);
			return connection;
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposed)
			{
				return;
			}
			if (disposing)
			{
				connection?.Close();
			}
			disposed = true;
		}
	}
}
