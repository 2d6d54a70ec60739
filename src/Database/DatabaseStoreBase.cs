using SQLite;
namespace Database
{
    /// <summary>Base of the database stores: holds the open database.</summary>
    public abstract class DatabaseStoreBase
    {
        protected SQLiteConnection Connection;
    }
}
