/*
 * Keeps a local SQLite table of registered devices and, for each device model, a folder holding an
 * XML firmware manifest and the firmware images fetched for it. Device records flow from
 * DeviceDatabase into UpdateCatalog, which derives the manifest URL and the local folder from each
 * record's ModelCode, parses the manifest into CatalogItem lists and checks local images against
 * the parsed model code. Manifest refreshes and image downloads are serialized by two static
 * locks, and LoadCatalog returns nothing until UpdateManifest has stored a valid manifest for that
 * model. DeviceUpdate pairs a record with its catalog and preselects the first required item.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml;
using SQLite;
using App;
using Dialogs;
using Features;
using Schema;

namespace AdapterLicensing
{
	/// <summary>
	/// Plain holder for a titled report over a list of features; ToString puts Title before
	/// Details, with fixed StringTable text between and after them.
	/// </summary>
	internal class SyncReport
	{
		private string title;
		private string details;
		private IList<AdapterFeature> entries;
		private int total;

		internal string Title
		{
			get { return this.title; }
			set { this.title = value; }
		}

		internal string Details
		{
			get { return this.details; }
			set { this.details = value; }
		}

		internal IList<AdapterFeature> Entries
		{
			get { return this.entries; }
			set { this.entries = value; }
		}

		internal int Total
		{
			get { return this.total; }
			set { this.total = value; }
		}

		public override string ToString()
		{
			return this.Title + StringTable.ReadText10060Len4() + this.Details + StringTable.ReadText10076Len2();
		}
	}

	internal static partial class DeviceDatabase
	{
		/// <summary>
		/// The database file sits directly in the folder passed to each method, so callers must
		/// pass the same folder to see the same rows.
		/// </summary>
		private static readonly string databaseFileName = StringTable.DeviceDatabaseFileName();
		/// <summary>
		/// Set only by Synchronize; it reflects whether the devices table held any row at the last
		/// call.
		/// </summary>
		private static bool isSynced;

		internal static bool IsSynced
		{
			get { return isSynced; }
			private set { isSynced = value; }
		}

		/// <summary>
		/// IsPopulated creates the table first, so a fresh folder yields false rather than a
		/// missing-table error.
		/// </summary>
		internal static void Synchronize(string folder)
		{
			using (SQLiteConnection db = OpenConnection(folder))
			{
				IsSynced = IsPopulated(folder);
			}
		}

		/// <summary>
		/// Returns null when the device check fails; otherwise builds a record stamped with local
		/// time and returns whatever SaveDevice returns. FirmwareVersion is stored as text, and
		/// IsOlderThan later parses that text back with Version.TryParse.
		/// </summary>
		internal static DeviceRecord CreateDeviceFromRecord(string folder, DeviceInformation device)
		{
			if (device.__n4db658b46c639b1b2d6aa675())
			{
				DeviceRecord record = new DeviceRecord()
				{
					Name = device.__n83f61c3e40851dbbc68f83be(),
					SerialNumber = device.GetSerialNumber(),
					ModelCode = device.GetModelCode(),
					FirmwareVersion = device.GetFirmwareVersion().ToString(),
					Manufacturer = device.GetManufacturer(),
					RegisteredAt = DateTime.Now
				};

				return SaveDevice(folder, record);
			}

			return null;
		}

		/// <summary>
		/// The table is created first so the query works on a new file; SerialNumber is unique, so
		/// at most one row can match.
		/// </summary>
		internal static bool ContainsSerialNumber(string folder, string serialnumber)
		{
			using (SQLiteConnection db = OpenConnection(folder))
			{
				CreateDevicesListDBTable(db);

				return db.Table<DeviceRecord>().Any(o => o.SerialNumber == serialnumber);
			}
		}

		private static bool IsPopulated(string folder)
		{
			using (SQLiteConnection db = OpenConnection(folder))
			{
				CreateDevicesListDBTable(db);

				return db.Table<DeviceRecord>().Any();
			}
		}

		/// <summary>
		/// sqlite-net creates the table only when it is absent, so this can run before each query.
		/// </summary>
		private static void CreateDevicesListDBTable(SQLiteConnection db)
		{
			db.CreateTable<DeviceRecord>(CreateFlags.None);
		}

		/// <summary>
		/// Removing the file drops every record; the next OpenConnection starts a new empty
		/// database in its place.
		/// </summary>
		internal static void DeleteDatabase(string folder)
		{
			string file = Path.Combine(folder, databaseFileName);
			if (File.Exists(file))
			{
				File.Delete(file);
			}
		}

		/// <summary>
		/// The false argument turns off storing DateTime as ticks, so RegisteredAt is written as
		/// text. Callers own the connection and dispose it.
		/// </summary>
		private static SQLiteConnection OpenConnection(string folder)
		{
			string path = Path.Combine(folder, databaseFileName);
			return new SQLiteConnection(path, false);
		}
	}

	/// <summary>
	/// Id auto-increments as primary key, and SerialNumber has a unique constraint, so inserting a
	/// second row with the same serial fails.
	/// </summary>
	[TableMapping(ColumnNames.ColumnName.Column00)]
	public class DeviceRecord
	{
		private int id;
		private string name;
		private string modelCode;
		private string firmwareVersion;
		private string serialNumber;
		private DateTime registeredAt;
		private string manufacturer;

		[SQLite.Preserve(Conditional = true)]
		[SQLite.AutoIncrementAttribute]
		[SQLite.PrimaryKeyAttribute]
		[ColumnMapping(ColumnNames.ColumnName.Column01)]
		public int Id
		{
			get { return this.id; }
			set { this.id = value; }
		}

		[ColumnMapping(ColumnNames.ColumnName.Column02)]
		[SQLite.Preserve(Conditional = true)]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		[ColumnMapping(ColumnNames.ColumnName.Column03)]
		[SQLite.Preserve(Conditional = true)]
		public string ModelCode
		{
			get { return modelCode; }
			set { modelCode = value; }
		}

		[SQLite.Preserve(Conditional = true)]
		[ColumnMapping(ColumnNames.ColumnName.Column04)]
		public string FirmwareVersion
		{
			get { return firmwareVersion; }
			set { firmwareVersion = value; }
		}

		[SQLite.Preserve(Conditional = true)]
		[SQLite.UniqueAttribute()]
		[ColumnMapping(ColumnNames.ColumnName.Column05)]
		public string SerialNumber
		{
			get { return serialNumber; }
			set { serialNumber = value; }
		}

		[SQLite.Preserve(Conditional = true)]
		[ColumnMapping(ColumnNames.ColumnName.Column06)]
		public DateTime RegisteredAt
		{
			get { return registeredAt; }
			set { registeredAt = value; }
		}

		[SQLite.Preserve(Conditional = true)]
		[ColumnMapping(ColumnNames.ColumnName.Column07)]
		public string Manufacturer
		{
			get { return manufacturer; }
			set { manufacturer = value; }
		}

		/// <summary>
		/// ModelCode is read as hex, so "1A" becomes 26; empty, non-hex or over-FFFF text leaves m
		/// at 0, and the cast yields that zero value.
		/// </summary>
		internal __nfa814cc22ad1c831738f41ea.__nab897fbdedfa502b2d839b6a ParseModelCode()
		{
			ushort m = 0;
			ushort.TryParse(this.ModelCode, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out m);

			return (__nfa814cc22ad1c831738f41ea.__nab897fbdedfa502b2d839b6a)m;
		}

		/// <summary>
		/// Returns true when either string fails to parse, so an unreadable version never counts as
		/// outdated. Example: vers "2.1" against firmware "2.1.0" gives 2.1 &lt;= 2.1.0, which is
		/// true.
		/// </summary>
		internal bool IsNotOlderThan(string vers)
		{
			System.Version v;
			System.Version v2;

			bool success = System.Version.TryParse(vers, out v);
			success &= System.Version.TryParse(this.FirmwareVersion, out v2);

			return !success || v <= v2;
		}

		/// <summary>
		/// Unlike IsNotOlderThan, a parse failure here gives false. Example: vers "3.0" against
		/// firmware "2.9.5" gives true, so RefreshDevices downloads.
		/// </summary>
		internal bool IsOlderThan(string vers)
		{
			System.Version v;
			System.Version v2;

			bool success = System.Version.TryParse(vers, out v);
			success &= System.Version.TryParse(this.FirmwareVersion, out v2);

			return success && v > v2;
		}
	}

	internal static class UpdateCatalog
	{
		/// <summary>
		/// UpdateManifest formats this with the record's ModelCode as argument {0}.
		/// </summary>
		private static readonly string manifestUrlFormat = StringTable.ManifestUrlFormat();
		private static readonly string deviceListUrl = StringTable.DeviceListUrl();
		/// <summary>
		/// manifestLock guards the temp-file swap of a manifest; downloadLock serializes every
		/// image download, even for different devices.
		/// </summary>
		private static object manifestLock = new object();
		private static object downloadLock = new object();

		/// <summary>
		/// Returns an empty list when no manifest is cached. Any parse error, such as a missing
		/// child element or a bad attribute value, is reported, the manifest is deleted, and the
		/// items parsed before the error are still returned.
		/// </summary>
		internal static IList<CatalogItem> LoadCatalog(string folder, DeviceRecord temp)
		{
			List<CatalogItem> firmList = new List<CatalogItem>();

			string file = GetManifestPath(folder, temp);
			if (File.Exists(file))
			{
				try
				{
					XmlDocument xml = new XmlDocument();
					// With no resolver, loading fetches no external DTD or entity resources.
					xml.XmlResolver = null;
					xml.Load(file);
					
					XmlElement catalog = xml[StringTable.CatalogElementName()];
					if (catalog != null)
					{
						foreach (XmlNode parse in catalog.SelectNodes(StringTable.CatalogItemXPath()))
						{
							// The attribute is optional and its absence means not required; a
							// value other than true or false makes bool.Parse throw into the
							// catch.
							XmlAttribute critical = parse.Attributes[StringTable.RequiredAttributeName()];

							CatalogItem item = new CatalogItem()
							{
								Version = parse[StringTable.DecodeText109()].InnerText,
								Name = parse[StringTable.NameElementName()].InnerText,
								Checksum = parse[StringTable.ChecksumElementName()].InnerText,
								IsRequired = critical == null ? false : bool.Parse(critical.InnerText),
								Url = parse[StringTable.UrlElementName()].InnerText,
								IsDownloaded = false
							};

							// The local name is the last '/' segment of the remote Url, inside the
							// model folder that GetDeviceFolder creates.
							string localFile = Path.Combine(GetDeviceFolder(folder, temp), GetFileName(item.Url));
							// If it exists on this device
							if (File.Exists(localFile))
							{
								if (string.IsNullOrEmpty(item.Url))
								{
									File.Delete(localFile);
								}
								else
								{
									// Assure the image exists and checksum matches, otherwise delete it and show as not downloaded
									if (__nfa814cc22ad1c831738f41ea.__n79cf34b187cf095e3735e2f8.__n96dfe483045d5ddfb67c4417(localFile, temp.ParseModelCode()))
									{
										// Url now points at the verified local file, and
										// IsDownloaded lets RefreshDevices skip fetching it again.
										item.Url = localFile;
										item.IsDownloaded = true;
									}
									else
									{
										File.Delete(localFile);
									}
								}
							}
							
							firmList.Add(item);
						}
					}
				}
				catch (Exception ex) 
				{
					// Deleting the broken manifest makes later loads return an empty list until
					// UpdateManifest stores a fresh copy.
					AppBootstrap.ErrorReporter.ReportException(ex, StringTable.CorruptCatalogMessage());
					File.Delete(file);
				}
			}

			return firmList;
		}

		/// <summary>
		/// Only the root catalog element is checked; the items inside are validated later by
		/// LoadCatalog.
		/// </summary>
		internal static bool IsValidManifest(string temp)
		{
			try
			{
				XmlDocument xml = new XmlDocument();
				xml.XmlResolver = null;
				xml.Load(temp);

				return xml[StringTable.CatalogElementName()] != null;
			}
			catch (Exception ex)
			{
				AppBootstrap.ErrorReporter.ReportException(ex, StringTable.InvalidManifestMessage());
				return false;
			}
		}

		/// <summary>
		/// Picks the first item in manifest order whose required attribute was true; null when
		/// there is none or no manifest is cached.
		/// </summary>
		internal static CatalogItem FindRequiredItem(string folder, DeviceRecord db)
		{
			return LoadCatalog(folder, db).FirstOrDefault(o => o.IsRequired);
		}

		/// <summary>
		/// Each device first gets a fresh manifest, then its required image when that image is not
		/// local, has a Url and is newer than the device firmware. Failures are reported per device
		/// so the loop goes on; when the new manifest is invalid, the older cached one is still
		/// used.
		/// </summary>
		internal static void RefreshDevices(string folder, string serialnumber)
		{
			IList<DeviceRecord> devices = DeviceDatabase.GetDevicesBySerialNumber(serialnumber);
			foreach (var device in devices)
			{
				try
				{
					UpdateManifest(folder, device);

					var compatibleFirmware = FindRequiredItem(folder, device);

					if (compatibleFirmware != null && !compatibleFirmware.IsDownloaded && !string.IsNullOrEmpty(compatibleFirmware.Url))
					{
						// If the device version is less than the major release, download the file
						if (device.IsOlderThan(compatibleFirmware.Version))
						{
							DownloadPackage(folder, device, compatibleFirmware.Url);
						}
					}
				}
				catch (Exception ex) 
				{
					AppBootstrap.ErrorReporter.ReportException(ex, StringTable.RefreshDevicesError());
				}
			}
		}

		/// <summary>
		/// Returns the image path in the model folder. An existing file is returned without a new
		/// download or check. When a callback is given, it receives 100 after the file is written.
		/// </summary>
		internal static string DownloadPackage(string folder, DeviceRecord device, string path, Action<int> onProgressPercentageChanged = null)
		{
			if (string.IsNullOrEmpty(path))
			{
				throw new ArgumentException(StringTable.EmptyPathMessage());
			}
			else if (device == null)
			{
				throw new ArgumentNullException(StringTable.DeviceNodeName());
			}

			string filename = GetFileName(path);
			string file = Path.Combine(GetDeviceFolder(folder, device), filename);

			// The lock covers the whole transfer, which also stops two callers writing the same
			// file at once.
			lock (downloadLock)
			{
				// Only download if we don't already have it
				if (!File.Exists(file))
				{
					try
					{
						using (var client = new WebClient())
						{
							if (onProgressPercentageChanged != null)
							{
								client.DownloadProgressChanged += (sender, e) => 
								{
									onProgressPercentageChanged(e.ProgressPercentage);
								};
							}

							DownloadToFile(client, path, file);

							if (onProgressPercentageChanged != null)
							{
								onProgressPercentageChanged(100);
							}
						}

						// A file that fails verification is deleted so the next call downloads it
						// again. The catch below wraps every failure from this try, including this
						// one, in the same exception type with the download error message.
						if (File.Exists(file) && !__nfa814cc22ad1c831738f41ea.__n79cf34b187cf095e3735e2f8.__n96dfe483045d5ddfb67c4417(file, device.ParseModelCode()))
						{
							File.Delete(file);

							throw new __nfa814cc22ad1c831738f41ea.__n83891d7fe85c33e52c8b4e58(StringTable.ChecksumMismatchMessage());
						}
					}
					catch (Exception ex)
					{
						AppBootstrap.ErrorReporter.ReportException(ex, StringTable.DownloadErrorLog());

						throw new __nfa814cc22ad1c831738f41ea.__n83891d7fe85c33e52c8b4e58(StringTable.DownloadErrorMessage());
					}
				}
			}

			return file;
		}

		/// <summary>
		/// The whole body is held in memory and written only after it arrives; an empty or null
		/// body throws, so no zero-length image is saved.
		/// </summary>
		private static void DownloadToFile(WebClient client, string path, string file)
		{
			byte[] data = client.DownloadData(path);
			if (data == null || data.Length == 0)
			{
				throw new Exception(StringTable.EmptyDownloadMessage());
			}

			File.WriteAllBytes(file, data);
		}

		/// <summary>
		/// Returns false only when the remote device list cannot be fetched; per-device manifest
		/// errors are logged and leave the result true. Only devices whose ModelCode matches a
		/// listed id exactly, with case counted, get a manifest refresh.
		/// </summary>
		internal static bool SyncDevices(string folder, string serialnumber)
		{
			bool success = false;

			IList<DeviceRecord> ods = null;
			try
			{
				ods = FetchDeviceList();
				success = true;
			}
			catch (Exception ex)
			{
				AppBootstrap.ErrorReporter.LogMessage(StringTable.DeviceListErrorPrefix() + ex.Message);
			}

			if (success)
			{
				foreach (var item in DeviceDatabase.GetDevicesBySerialNumber(serialnumber))
				{
					try
					{
						if (ods.Any(o => o.ModelCode == item.ModelCode))
						{
							UpdateManifest(folder, item);
						}
					}
					catch (Exception ex)
					{
						AppBootstrap.ErrorReporter.LogMessage(StringTable.ManifestSyncErrorPrefix() + ex.Message);
					}
				}
			}

			return success;
		}
		/// <summary>
		/// Downloads to a temp file beside the manifest and copies it over the old one only when
		/// valid, so a bad download leaves the cached manifest unchanged. Returns whether the copy
		/// happened.
		/// </summary>
		private static bool UpdateManifest(string folder, DeviceRecord ods)
		{
			lock (manifestLock)
			{
				string devFile = GetManifestPath(folder, ods);
				string tmpFile = devFile + StringTable.TempFileExtension();

				string url = string.Format(manifestUrlFormat, ods.ModelCode);

				using (WebClient client = new WebClient())
				{
					client.DownloadFile(url, tmpFile);
				}

				bool successful = IsValidManifest(tmpFile);
				if (successful)
				{
					File.Copy(tmpFile, devFile, true);
				}

				File.Delete(tmpFile);

				return successful;
			}
		}
		/// <summary>
		/// Records from the list carry only ModelCode, from the id attribute, and Name; a missing
		/// element or attribute throws, which SyncDevices logs.
		/// </summary>
		private static IList<DeviceRecord> FetchDeviceList()
		{
			using (WebClient client = new WebClient())
			{
				string data = client.DownloadString(deviceListUrl);

				XmlDocument xml = new XmlDocument();
				xml.XmlResolver = null;
				xml.LoadXml(data);

				List<DeviceRecord> list = new List<DeviceRecord>();

				foreach (XmlNode node in xml[StringTable.DeviceListElementName()].SelectNodes(StringTable.DeviceNodeName()))
				{
					string id = node.Attributes[StringTable.IdAttributeName()].InnerText;
					string name = node[StringTable.DeviceNameElementName()].InnerText;

					list.Add(new DeviceRecord() { ModelCode = id, Name = name });
				}

				return list;
			}
		}

		/// <summary>
		/// Removes the manifests and images of every model; GetDeviceFolder recreates folders as
		/// they are needed.
		/// </summary>
		internal static void ClearCache(string folder)
		{
			string firmwaresRootFolder = Path.Combine(folder, StringTable.FirmwareFolderName());
			if (Directory.Exists(firmwaresRootFolder))
			{
				Directory.Delete(firmwaresRootFolder, true);
			}
		}

		/// <summary>
		/// Example: "a/b/fw.bin" gives "fw.bin"; text without '/' is returned whole.
		/// </summary>
		private static string GetFileName(string path)
		{
			return path.Split('/', StringSplitOptions.None).Last();
		}

		// Returns firmware version filename based on the type provided.
		private static string GetManifestPath(string folder, DeviceRecord ods)
		{
			return Path.Combine(GetDeviceFolder(folder, ods), StringTable.ManifestFileName());
		}

		/// <summary>
		/// CreateDirectory does nothing for an existing folder, so each path getter can create the
		/// model folder before it is used.
		/// </summary>
		private static string GetDeviceFolder(string folder, DeviceRecord ods)
		{
			string firmwaresRootFolder = Path.Combine(folder, StringTable.FirmwareFolderName(), ods.ModelCode);
			System.IO.Directory.CreateDirectory(firmwaresRootFolder);

			return firmwaresRootFolder;
		}
	}

	/// <summary>
	/// Url holds the remote address until LoadCatalog finds a verified local copy, then holds that
	/// local path.
	/// </summary>
	internal class CatalogItem
	{
		private string version;
		private string name;
		private string checksum;
		private bool isDownloaded;
		private string url;
		private bool isRequired;

		internal string Version
		{
			get { return this.version; }
			set { this.version = value; }
		}

		internal string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		internal string Checksum
		{
			get { return this.checksum; }
			set { this.checksum = value; }
		}

		internal bool IsDownloaded
		{
			get { return this.isDownloaded; }
			set { this.isDownloaded = value; }
		}

		internal string Url
		{
			get { return this.url; }
			set { this.url = value; }
		}

		internal bool IsRequired
		{
			get { return this.isRequired; }
			set { this.isRequired = value; }
		}
	}

	/// <summary>
	/// SelectedItem starts at the first required item, or null when there is none, and can be
	/// replaced later; a null firmware list makes FirstOrDefault throw.
	/// </summary>
	internal class DeviceUpdate
	{
		private DeviceRecord device;
		private IList<CatalogItem> items;
		private CatalogItem selectedItem;

		internal DeviceUpdate(DeviceRecord device, IList<CatalogItem> firmware)
		{
			Device = device;
			Items = firmware;

			SelectedItem = firmware.FirstOrDefault(o => o.IsRequired);
		}

		internal DeviceRecord Device
		{
			get { return this.device; }
			private set { this.device = value; }
		}

		internal IList<CatalogItem> Items
		{
			get { return this.items; }
			private set { this.items = value; }
		}

		internal CatalogItem SelectedItem
		{
			get { return this.selectedItem; }
			set { this.selectedItem = value; }
		}
	}
}
