/*
 * Opens a SQLite file through SQLite-net and names the instance by the file name part of the path.
 * A ReadOnlyDatabase opens it read-only, and any other instance opens it read-write without the
 * create flag, so the file must already exist. Dispose closes the connection. A nested comparer
 * treats measurement records as equal when their ids match.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SQLite;

namespace App.Data
{
	public class ReadOnlyDatabase : SqliteDatabase
	{
		public ReadOnlyDatabase(string path) : base(path)
		{
		}
	}

	public partial class SqliteDatabase : IDisposable
	{
		SQLiteConnection connection;
		string label;

		public SqliteDatabase(string path)
		{
			Name       = Path.GetFileName(path);
			// Opened read-only for the read-only subclass and read-write otherwise, and the
			// third argument stores DateTime values as ticks.
			connection = new SQLiteConnection(path, this is ReadOnlyDatabase ? SQLiteOpenFlags.ReadOnly : SQLiteOpenFlags.ReadWrite, true);
		}

		public void Dispose()
		{
			Close();
		}

		/// <summary>
		/// Equality and hash both use Id alone, so a set built with this comparer keeps one record
		/// per id even when other fields differ.
		/// </summary>
		internal class MeasurementComparer : IEqualityComparer<MeasurementRecord>
		{
			public bool Equals(MeasurementRecord first, MeasurementRecord second)
			{
				return first.Id == second.Id;
			}

			public int GetHashCode(MeasurementRecord record)
			{
				return record.Id;
			}
		}
	}
}
