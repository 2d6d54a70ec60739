namespace App.Data
{
	public partial class SqliteDatabase
	{
		/// <summary>
		/// The file name of the database.
		/// </summary>
		public string Name { get; }

		public void Close()
		{
			connection?.Close();
		}
	}
}
