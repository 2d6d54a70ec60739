/*
 * SQLite-backed store that keeps its path and read-only flag and builds its database in the
 * constructor. Dispose and the finalizer both go through Dispose(bool), with true passed only from
 * Dispose. GC.SuppressFinalize keeps the finalizer from running again after an explicit Dispose.
 */
using System;
using SQLite;

namespace App.Storage
{
	public partial class SqliteStore : StoreBase, IDisposable
	{
		readonly bool isReadOnly;
		readonly string path;
		SQLiteConnection connection;
		bool disposed;

		public SqliteStore(string path, bool isReadOnly = false)
		{
			this.path       = path;
			this.isReadOnly = isReadOnly;
			// Path and flag are assigned first, so they are already set when CreateDatabase is
			// called.
			Database        = CreateDatabase();
		}

		~SqliteStore()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
