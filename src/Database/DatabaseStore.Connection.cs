using SQLite;
namespace Database
{
    public partial class DatabaseStore
    {
        /// <summary>Opens the database at path, read-only or writable and created if absent, with the given key (null: none).</summary>
        private SQLiteConnection OpenConnection(string key)
        {
            var flags = this.IsReadOnly ? SQLiteOpenFlags.ReadOnly : SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create;
            this.connection = new SQLiteConnection(new SQLiteConnectionString(this.path, flags, true, key));
            this.initialized = true;
            return this.connection;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (this.Disposed)
            {
                return;
            }
            if (disposing)
            {
                this.connection?.Close();
            }
            this.Disposed = true;
        }
    }
}
