using System.Collections.Generic;
using System.IO;
using System.Linq;
using SQLite;
using Dialogs;

namespace AdapterLicensing
{
	internal static partial class DeviceDatabase
	{
		/// <summary>
		/// Stores the device, or updates the stored one with its serial number, and returns the
		/// stored record.
		/// </summary>
		internal static DeviceRecord nf(string folder, DeviceRecord record) => SaveDevice(folder, record);

		internal static DeviceRecord SaveDevice(string folder, DeviceRecord record)
		{
			using (SQLiteConnection db = OpenConnection(folder))
			{
				CreateDevicesListDBTable(db);
				DeviceRecord stored = db.Table<DeviceRecord>().Where(o => o.SerialNumber == record.SerialNumber).FirstOrDefault();
				if (stored != null)
				{
					record.Id = stored.Id;
					db.Update(record);
				}
				else
				{
					db.Insert(record);
				}
				return record;
			}
		}

		/// <summary>The stored device with the serial number, or null.</summary>
		internal static DeviceRecord nF(string folder, string serialNumber)
		{
			using (SQLiteConnection db = OpenConnection(folder))
			{
				CreateDevicesListDBTable(db);
				return db.Table<DeviceRecord>().Where(o => o.SerialNumber == serialNumber).FirstOrDefault();
			}
		}

		/// <summary>The devices with the serial number in the app's device database.</summary>
		internal static IList<DeviceRecord> GetDevicesBySerialNumber(string serialNumber)
		{
			DeviceRecord device = nF(AppBootstrap.DatabaseDirectory, serialNumber);
			return device == null ? new List<DeviceRecord>() : new List<DeviceRecord> { device };
		}

		/// <summary>Every device stored in the folder's device database.</summary>
		internal static IList<DeviceRecord> LimitLogFiles(string folder)
		{
			using (SQLiteConnection db = OpenConnection(folder))
			{
				CreateDevicesListDBTable(db);
				return db.Table<DeviceRecord>().ToList();
			}
		}
	}
}

namespace __nfa814cc22ad1c831738f41ea
{
	/// <summary>An adapter model, by its hexadecimal model code.</summary>
	internal enum __nab897fbdedfa502b2d839b6a : ushort
	{
	}

	/// <summary>A firmware download that failed or gave a bad image.</summary>
	internal class __n83891d7fe85c33e52c8b4e58 : System.Exception
	{
		internal __n83891d7fe85c33e52c8b4e58(string message) : base(message)
		{
		}
	}

	internal static class __n79cf34b187cf095e3735e2f8
	{
		/// <summary>
		/// Whether a firmware image file is usable for the model: it must hold data. The image
		/// format (and any checksum in it) is not part of the project, so nothing more is checked.
		/// </summary>
		internal static bool __n96dfe483045d5ddfb67c4417(string file, __nab897fbdedfa502b2d839b6a model)
		{
			return File.Exists(file) && new FileInfo(file).Length > 0;
		}
	}
}
