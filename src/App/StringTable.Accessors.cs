using System;
using System.Text;

namespace App
{
	internal sealed partial class StringTable
	{
		/// <summary>
		/// The encoding every accessor decodes with: two bytes a character, so every offset and
		/// length in an accessor's name is even.
		/// </summary>
		internal static readonly object textEncoding = Encoding.Unicode;

		/// <summary>
		/// A placeholder for the store the accessors read: 213148 bytes, as far as the highest slice
		/// reaches, filled with lowercase letters drawn from a fixed seed. It holds none of the
		/// app's text; each accessor yields a meaningless word of its own.
		/// </summary>
		internal static readonly object encodedBytes = FillPlaceholder(213148);

		/// <summary>
		/// Writes only even indexes and leaves odd bytes zero. In UTF-16 little-endian each
		/// letter-then-zero pair decodes to that letter, so 16 bytes give 8 lowercase letters. An
		/// odd offset would pair a zero with the next letter and decode to some other character.
		/// </summary>
		private static byte[] FillPlaceholder(int size)
		{
			byte[] bytes = new byte[size];
			// A fixed seed gives the same letters each time the table initializes, so every
			// accessor returns the same word on every call.
			Random random = new Random(20261214);
			for (int i = 0; i < size; i += 2)
			{
				// Next(26) returns 0 to 25, so each byte is 'a' through 'z'.
				bytes[i] = (byte)('a' + random.Next(26));
			}
			return bytes;
		}

		// The accessors below are the ones the callers name. An accessor whose name gives an offset
		// and a length reads that slice; every other one reads its own 16-byte slice past 208348.
		internal static string AdapterDatabaseFileName()
		{
			// Both fields are typed object, so every accessor casts them, and a value of another
			// type would throw InvalidCastException on the first call. This run starts at 208348
			// and steps by 16, 8 characters each. 213148 minus 208348 is 4800 bytes, which is 300
			// accessors.
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208348, 16);
		}

		internal static string AdapterSchemaPart1()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208364, 16);
		}

		internal static string AdapterSchemaPart2()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208380, 16);
		}

		internal static string AdapterSchemaPart4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208396, 16);
		}

		internal static string AppKeyText()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208412, 16);
		}

		internal static string AuthorLabel()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208428, 16);
		}

		internal static string BluetoothConnectPermission()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208444, 16);
		}

		internal static string BluetoothScanPermission()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208460, 16);
		}

		internal static string CatalogElementName()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208476, 16);
		}

		internal static string CatalogItemXPath()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208492, 16);
		}

		internal static string ChannelIdNumberFormat()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208508, 16);
		}

		internal static string ChannelIdSeparator()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208524, 16);
		}

		internal static string ChecksumElementName()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208540, 16);
		}

		internal static string ChecksumMismatchMessage()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208556, 16);
		}

		internal static string CoarseLocationPermission()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208572, 16);
		}

		internal static string CodeEntryLabel1()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208588, 16);
		}

		internal static string CodeEntryLabel2()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208604, 16);
		}

		internal static string CodeFormat()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208620, 16);
		}

		internal static string CodeGroupSeparator()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208636, 16);
		}

		internal static string CodeLabel()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208652, 16);
		}

		internal static string ColorsFolderText()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208668, 16);
		}

		internal static string CommentPrefixText()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208684, 16);
		}

		internal static string ConfigFileText()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208700, 16);
		}

		internal static string ConnectionSectionName()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208716, 16);
		}

		internal static string CorruptCatalogMessage()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208732, 16);
		}

		internal static string DatabaseFolderText()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208748, 16);
		}

		internal static string DateLabel()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208764, 16);
		}

		internal static string DecodeCodePrefix()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208780, 16);
		}

		internal static string DecodeCodenameKey()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208796, 16);
		}

		internal static string DecodeContextDelimiter()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208812, 16);
		}

		internal static string DecodeDeviceKey()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208828, 16);
		}

		internal static string DecodeDisplayKey()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208844, 16);
		}

		internal static string DecodeFileName()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208860, 16);
		}

		internal static string DecodeHardwareKey()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208876, 16);
		}

		internal static string DecodeItemElement()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208892, 16);
		}

		internal static string DecodeItemPath()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208908, 16);
		}

		internal static string DecodeItemsElement()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208924, 16);
		}

		internal static string DecodeManufacturerKey()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208940, 16);
		}

		internal static string DecodeModelKey()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208956, 16);
		}

		internal static string DecodeProductKey()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208972, 16);
		}

		internal static string DecodeReleaseKey()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208988, 16);
		}

		internal static string DecodeRootElement()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209004, 16);
		}

		internal static string DecodeSdkKey()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209020, 16);
		}

		internal static string DecodeStatusPrefix()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209036, 16);
		}

		internal static string DecodeTagPrefix()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209052, 16);
		}

		internal static string DecodeTagSuffix()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209068, 16);
		}

		internal static string DecodeText001()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209084, 16);
		}

		internal static string DecodeText015()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209100, 16);
		}

		internal static string DecodeText016()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209116, 16);
		}

		internal static string DecodeText030()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209132, 16);
		}

		internal static string DecodeText035()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209148, 16);
		}

		internal static string DecodeText036()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209164, 16);
		}

		internal static string DecodeText037()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209180, 16);
		}

		internal static string DecodeText038()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209196, 16);
		}

		internal static string DecodeText039()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209212, 16);
		}

		internal static string DecodeText040()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209228, 16);
		}

		internal static string DecodeText041()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209244, 16);
		}

		internal static string DecodeText042()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209260, 16);
		}

		internal static string DecodeText043()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209276, 16);
		}

		internal static string DecodeText044()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209292, 16);
		}

		internal static string DecodeText045()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209308, 16);
		}

		internal static string DecodeText046()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209324, 16);
		}

		internal static string DecodeText047()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209340, 16);
		}

		internal static string DecodeText048()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209356, 16);
		}

		internal static string DecodeText049()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209372, 16);
		}

		internal static string DecodeText050()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209388, 16);
		}

		internal static string DecodeText051()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209404, 16);
		}

		internal static string DecodeText052()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209420, 16);
		}

		internal static string DecodeText053()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209436, 16);
		}

		internal static string DecodeText054()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209452, 16);
		}

		internal static string DecodeText055()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209468, 16);
		}

		internal static string DecodeText056()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209484, 16);
		}

		internal static string DecodeText057()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209500, 16);
		}

		internal static string DecodeText058()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209516, 16);
		}

		internal static string DecodeText059()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209532, 16);
		}

		internal static string DecodeText108()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209548, 16);
		}

		internal static string DecodeText109()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209564, 16);
		}

		internal static string DecodeText112()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209580, 16);
		}

		internal static string DecodeText113()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209596, 16);
		}

		internal static string DecodeText132()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209612, 16);
		}

		internal static string DecodeText133()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209628, 16);
		}

		internal static string DecodeText134()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209644, 16);
		}

		internal static string DecodeText135()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209660, 16);
		}

		internal static string DecodeText136()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209676, 16);
		}

		internal static string DecodeText137()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209692, 16);
		}

		internal static string DecodeText138()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209708, 16);
		}

		internal static string DecodeText139()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209724, 16);
		}

		internal static string DecodeText140()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209740, 16);
		}

		internal static string DecodeText142()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209756, 16);
		}

		internal static string DecodeText144()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209772, 16);
		}

		internal static string DecodeText150()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209788, 16);
		}

		internal static string DecodeText153()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209804, 16);
		}

		internal static string DecodeText159()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209820, 16);
		}

		internal static string DecodeText168()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209836, 16);
		}

		internal static string DecodeText169()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209852, 16);
		}

		internal static string DecodeText170()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209868, 16);
		}

		internal static string DecodeText171()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209884, 16);
		}

		internal static string DecodeText264()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209900, 16);
		}

		internal static string DefaultPermissionExplanation()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209916, 16);
		}

		internal static string DeviceDatabaseFileName()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209932, 16);
		}

		internal static string DeviceFileExtension()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209948, 16);
		}

		internal static string DeviceFilePattern()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209964, 16);
		}

		internal static string DeviceFolderName()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209980, 16);
		}

		internal static string DeviceListElementName()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 209996, 16);
		}

		internal static string DeviceListErrorPrefix()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210012, 16);
		}

		internal static string DeviceListUrl()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210028, 16);
		}

		internal static string DeviceNameElementName()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210044, 16);
		}

		internal static string DeviceNodeName()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210060, 16);
		}

		internal static string DeviceSectionName()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210076, 16);
		}

		internal static string DownloadErrorLog()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210092, 16);
		}

		internal static string DownloadErrorMessage()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210108, 16);
		}

		internal static string DuplicateColumnFormat()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210124, 16);
		}

		internal static string EmptyDownloadMessage()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210140, 16);
		}

		internal static string EmptyFileText()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210156, 16);
		}

		internal static string EmptyPathMessage()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210172, 16);
		}

		internal static string EnumValueFormat()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210188, 16);
		}

		internal static string Error_Adapter_CouldNotDetermineName()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210204, 16);
		}

		internal static string Error_Adapter_CouldNotDetermineVersionNumber()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210220, 16);
		}

		internal static string Error_Adapter_DoesNotHaveUsableVersionNumber()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210236, 16);
		}

		internal static string Error_Adapter_NoAdapter()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210252, 16);
		}

		internal static string EventParameterName()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210268, 16);
		}

		internal static string ExportFolderText()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210284, 16);
		}

		internal static string ExtraLabel()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210300, 16);
		}

		internal static string FifthSessionCaption()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210316, 16);
		}

		internal static string FineLocationPermission()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210332, 16);
		}

		internal static string FirmwareFolderName()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210348, 16);
		}

		internal static string FirstSessionCaption()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210364, 16);
		}

		internal static string FlagLabel()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210380, 16);
		}

		internal static string FourthSessionCaption()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210396, 16);
		}

		internal static string GeneralSectionName()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210412, 16);
		}

		internal static string GetCurrentTabKey()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210428, 16);
		}

		internal static string GetMenuItemsKey()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210444, 16);
		}

		internal static string GetSectionTitle()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210460, 16);
		}

		internal static string GoogleMapsPackageName()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210476, 16);
		}

		internal static string IdAttributeName()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210492, 16);
		}

		internal static string InvalidManifestMessage()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210508, 16);
		}

		internal static string LegacyMapsClassName()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210524, 16);
		}

		internal static string LicenseAssetName()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210540, 16);
		}

		internal static string LocationServiceName()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210556, 16);
		}

		internal static string LocatorParameterName()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210572, 16);
		}

		internal static string LogFolderText()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210588, 16);
		}

		internal static string ManifestFileName()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210604, 16);
		}

		internal static string ManifestSyncErrorPrefix()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210620, 16);
		}

		internal static string ManifestUrlFormat()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210636, 16);
		}

		internal static string MediaMountedReadOnlyState()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210652, 16);
		}

		internal static string MediaMountedState()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210668, 16);
		}

		internal static string MissingSeriesText()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210684, 16);
		}

		internal static string NameElementName()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210700, 16);
		}

		internal static string NameParameterName()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210716, 16);
		}

		internal static string NoShareAppText()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210732, 16);
		}

		internal static string NotesLabel()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210748, 16);
		}

		internal static string NotificationServiceName()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210764, 16);
		}

		internal static string NotifierParameterName()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210780, 16);
		}

		internal static string OptionalFeatureName()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210796, 16);
		}

		internal static string PermissionResultError()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210812, 16);
		}

		internal static string PermissionsNotDefinedFormat()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210828, 16);
		}

		internal static string PlayServicesAvailableText()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210844, 16);
		}

		internal static string PlayServicesErrorFormat()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210860, 16);
		}

		internal static string ProtocolSectionName()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210876, 16);
		}

		internal static string Protocol_SettingInvalidDataLength()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210892, 16);
		}

		internal static string Protocol_SettingNull()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210908, 16);
		}

		internal static string ReadDebugRecipientText()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210924, 16);
		}

		internal static string ReadDebugSubjectFormatText()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210940, 16);
		}

		internal static string ReadMimeTypeText()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210956, 16);
		}

		internal static string ReadPreferenceKeyText()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210972, 16);
		}

		/// <summary>
		/// 76 bytes, so 38 characters. The offset and length in each name must match the arguments.
		/// </summary>
		internal static string ReadText1004Len76()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 1004, 76);
		}

		internal static string ReadText10060Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 10060, 4);
		}

		/// <summary>
		/// 2 bytes, so a single character.
		/// </summary>
		internal static string ReadText10076Len2()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 10076, 2);
		}

		/// <summary>
		/// Ends at 10268 + 42 = 10310, exactly where ReadText10310Len56 begins. The two slices
		/// share no byte.
		/// </summary>
		internal static string ReadText10268Len42()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 10268, 42);
		}

		internal static string ReadText10310Len56()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 10310, 56);
		}

		internal static string ReadText11094Len56()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 11094, 56);
		}

		internal static string ReadText11238Len30()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 11238, 30);
		}

		internal static string ReadText11724Len18()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 11724, 18);
		}

		internal static string ReadText11818Len40()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 11818, 40);
		}

		internal static string ReadText11908Len36()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 11908, 36);
		}

		internal static string ReadText12140Len6()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 12140, 6);
		}

		/// <summary>
		/// Slices may overlap. This one and ReadText1260Len22 start together, and the longer one is
		/// this word plus one more character.
		/// </summary>
		internal static string ReadText1260Len20()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 1260, 20);
		}

		internal static string ReadText1260Len22()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 1260, 22);
		}

		internal static string ReadText12672Len44()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 12672, 44);
		}

		internal static string ReadText126Len24()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 126, 24);
		}

		/// <summary>
		/// Lies inside ReadText1260Len20: (1276 - 1260) / 2 = 8, so it returns that word's
		/// characters 8 and 9, its last two.
		/// </summary>
		internal static string ReadText1276Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 1276, 4);
		}

		/// <summary>
		/// Lies inside ReadText126Len24: (128 - 126) / 2 = 1, so it returns that word's second
		/// character.
		/// </summary>
		internal static string ReadText128Len2()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 128, 2);
		}

		internal static string ReadText1300Len14()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 1300, 14);
		}

		internal static string ReadText13888Len74()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 13888, 74);
		}

		internal static string ReadText14374Len58()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 14374, 58);
		}

		internal static string ReadText14472Len26()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 14472, 26);
		}

		internal static string ReadText1476Len52()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 1476, 52);
		}

		internal static string ReadText14970Len28()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 14970, 28);
		}

		internal static string ReadText15352Len40()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 15352, 40);
		}

		internal static string ReadText1550Len26()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 1550, 26);
		}

		/// <summary>
		/// 15790 + 28 = 15818, so ReadText15818Len14 starts right after this slice.
		/// </summary>
		internal static string ReadText15790Len28()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 15790, 28);
		}

		internal static string ReadText1580Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 1580, 4);
		}

		internal static string ReadText15818Len14()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 15818, 14);
		}

		internal static string ReadText1640Len14()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 1640, 14);
		}

		internal static string ReadText17074Len52()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 17074, 52);
		}

		internal static string ReadText17686Len24()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 17686, 24);
		}

		internal static string ReadText17962Len136()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 17962, 136);
		}

		internal static string ReadText1814Len10()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 1814, 10);
		}

		internal static string ReadText1854Len40()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 1854, 40);
		}

		internal static string ReadText18578Len22()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 18578, 22);
		}

		internal static string ReadText18898Len56()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 18898, 56);
		}

		/// <summary>
		/// 19656 + 136 = 19792, where ReadText19792Len20 begins.
		/// </summary>
		internal static string ReadText19656Len136()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 19656, 136);
		}

		internal static string ReadText19792Len20()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 19792, 20);
		}

		internal static string ReadText20024Len56()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 20024, 56);
		}

		internal static string ReadText20718Len62()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 20718, 62);
		}

		internal static string ReadText21684Len54()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 21684, 54);
		}

		internal static string ReadText21968Len64()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 21968, 64);
		}

		/// <summary>
		/// 22558 + 58 = 22616, where ReadText22616Len32 begins.
		/// </summary>
		internal static string ReadText22558Len58()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 22558, 58);
		}

		internal static string ReadText22616Len32()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 22616, 32);
		}

		internal static string ReadText22928Len54()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 22928, 54);
		}

		internal static string ReadText23026Len128()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 23026, 128);
		}

		/// <summary>
		/// The longest slice, 240 bytes, so 120 characters.
		/// </summary>
		internal static string ReadText23676Len240()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 23676, 240);
		}

		internal static string ReadText24244Len40()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 24244, 40);
		}

		internal static string ReadText24810Len56()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 24810, 56);
		}

		internal static string ReadText25542Len50()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 25542, 50);
		}

		internal static string ReadText2556Len8()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 2556, 8);
		}

		internal static string ReadText25754Len82()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 25754, 82);
		}

		internal static string ReadText26010Len60()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 26010, 60);
		}

		internal static string ReadText26148Len62()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 26148, 62);
		}

		internal static string ReadText26442Len28()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 26442, 28);
		}

		internal static string ReadText26746Len52()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 26746, 52);
		}

		internal static string ReadText26900Len14()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 26900, 14);
		}

		internal static string ReadText26966Len32()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 26966, 32);
		}

		internal static string ReadText27322Len40()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 27322, 40);
		}

		internal static string ReadText27942Len54()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 27942, 54);
		}

		/// <summary>
		/// 28446 + 56 = 28502, where TextAt28502Len8 begins.
		/// </summary>
		internal static string ReadText28446Len56()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 28446, 56);
		}

		internal static string ReadText28904Len52()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 28904, 52);
		}

		internal static string ReadText292Len20()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 292, 20);
		}

		internal static string ReadText29380Len26()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 29380, 26);
		}

		internal static string ReadText29476Len50()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 29476, 50);
		}

		internal static string ReadText30408Len58()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 30408, 58);
		}

		internal static string ReadText30508Len74()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 30508, 74);
		}

		internal static string ReadText30842Len160()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 30842, 160);
		}

		/// <summary>
		/// Lies inside ReadText292Len20: (308 - 292) / 2 = 8, so it returns that word's last two
		/// characters.
		/// </summary>
		internal static string ReadText308Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 308, 4);
		}

		internal static string ReadText31084Len54()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 31084, 54);
		}

		internal static string ReadText31356Len40()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 31356, 40);
		}

		internal static string ReadText31512Len18()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 31512, 18);
		}

		/// <summary>
		/// 32028 + 66 = 32094, where ReadText32094Len74 begins.
		/// </summary>
		internal static string ReadText32028Len66()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 32028, 66);
		}

		internal static string ReadText32094Len74()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 32094, 74);
		}

		internal static string ReadText32538Len42()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 32538, 42);
		}

		internal static string ReadText32602Len232()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 32602, 232);
		}

		internal static string ReadText33082Len36()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 33082, 36);
		}

		internal static string ReadText33674Len16()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 33674, 16);
		}

		internal static string ReadText34116Len78()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 34116, 78);
		}

		internal static string ReadText34338Len68()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 34338, 68);
		}

		internal static string ReadText34612Len120()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 34612, 120);
		}

		/// <summary>
		/// Starts where TextAt34786Len108 ends: 34786 + 108 = 34894.
		/// </summary>
		internal static string ReadText34894Len26()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 34894, 26);
		}

		internal static string ReadText35434Len66()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 35434, 66);
		}

		internal static string ReadText35628Len148()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 35628, 148);
		}

		internal static string ReadText37082Len38()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 37082, 38);
		}

		internal static string ReadText37240Len64()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 37240, 64);
		}

		/// <summary>
		/// 3726 + 86 = 3812, where ReadText3812Len54 begins.
		/// </summary>
		internal static string ReadText3726Len86()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 3726, 86);
		}

		internal static string ReadText37702Len34()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 37702, 34);
		}

		internal static string ReadText38122Len78()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 38122, 78);
		}

		internal static string ReadText3812Len54()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 3812, 54);
		}

		/// <summary>
		/// 38422 + 14 = 38436, where TextAt38436Len120 begins.
		/// </summary>
		internal static string ReadText38422Len14()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 38422, 14);
		}

		/// <summary>
		/// 38940 + 18 = 38958, where ReadText38958Len70 begins.
		/// </summary>
		internal static string ReadText38940Len18()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 38940, 18);
		}

		internal static string ReadText38958Len70()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 38958, 70);
		}

		internal static string ReadText39074Len26()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 39074, 26);
		}

		internal static string ReadText39724Len118()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 39724, 118);
		}

		internal static string ReadText4168Len14()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 4168, 14);
		}

		internal static string ReadText42256Len52()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 42256, 52);
		}

		internal static string ReadText44456Len52()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 44456, 52);
		}

		/// <summary>
		/// 6 bytes, so 3 characters. TestResultAdapter shows it for a result with no comment.
		/// </summary>
		internal static string ReadText44788Len6()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 44788, 6);
		}

		internal static string ReadText45354Len24()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 45354, 24);
		}

		internal static string ReadText45690Len80()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 45690, 80);
		}

		internal static string ReadText4756Len66()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 4756, 66);
		}

		internal static string ReadText47792Len78()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 47792, 78);
		}

		/// <summary>
		/// 4868 + 58 = 4926, where TextAt4926Len90 begins.
		/// </summary>
		internal static string ReadText4868Len58()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 4868, 58);
		}

		/// <summary>
		/// The lowest offset of any accessor here: bytes 4 and 5, one character.
		/// </summary>
		internal static string ReadText4Len2()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 4, 2);
		}

		internal static string ReadText5114Len78()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 5114, 78);
		}

		internal static string ReadText5718Len16()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 5718, 16);
		}

		internal static string ReadText58Len14()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 58, 14);
		}

		internal static string ReadText5900Len28()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 5900, 28);
		}

		internal static string ReadText5978Len42()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 5978, 42);
		}

		internal static string ReadText6260Len34()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 6260, 34);
		}

		/// <summary>
		/// 7090 + 44 = 7134, where ReadText7134Len10 begins.
		/// </summary>
		internal static string ReadText7090Len44()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 7090, 44);
		}

		internal static string ReadText7134Len10()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 7134, 10);
		}

		internal static string ReadText7562Len10()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 7562, 10);
		}

		internal static string ReadText7610Len74()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 7610, 74);
		}

		/// <summary>
		/// 8216 + 56 = 8272, where ReadText8272Len46 begins.
		/// </summary>
		internal static string ReadText8216Len56()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 8216, 56);
		}

		internal static string ReadText8272Len46()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 8272, 46);
		}

		internal static string ReadText8544Len64()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 8544, 64);
		}

		internal static string ReadText856Len20()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 856, 20);
		}

		/// <summary>
		/// Lies inside ReadText856Len20: (872 - 856) / 2 = 8, so it returns that word's last two
		/// characters.
		/// </summary>
		internal static string ReadText872Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 872, 4);
		}

		internal static string ReadText8910Len54()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 8910, 54);
		}

		internal static string ReadText9348Len38()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 9348, 38);
		}

		internal static string ReadText9668Len70()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 9668, 70);
		}

		/// <summary>
		/// Resumes the 16-byte run: ReadPreferenceKeyText ends at 210972 + 16 = 210988. Accessors
		/// are ordered by name, so the run is split up, but its offsets stay consecutive.
		/// </summary>
		internal static string RefreshDevicesError()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 210988, 16);
		}

		internal static string ReportDateFormat()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211004, 16);
		}

		internal static string RequiredAttributeName()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211020, 16);
		}

		internal static string RtlMarkText()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211036, 16);
		}

		internal static string ScanSummaryFormat()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211052, 16);
		}

		internal static string Sdk18FeatureName()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211068, 16);
		}

		internal static string SecondSessionCaption()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211084, 16);
		}

		internal static string SecondaryKeyText()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211100, 16);
		}

		internal static string SendAction()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211116, 16);
		}

		internal static string SensorServiceName()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211132, 16);
		}

		internal static string SensorsParameterName()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211148, 16);
		}

		internal static string SessionDatabaseFileName()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211164, 16);
		}

		internal static string SessionKeyMiddle()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211180, 16);
		}

		internal static string SessionKeyPrefix()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211196, 16);
		}

		internal static string SeventhSessionCaption()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211212, 16);
		}

		internal static string ShareTitleFormat()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211228, 16);
		}

		internal static string ShareWithAppText()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211244, 16);
		}

		internal static string SimpleEventName()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211260, 16);
		}

		internal static string SixthSessionCaption()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211276, 16);
		}

		internal static string SkippedColumnText()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211292, 16);
		}

		internal static string StandardFriendlyName()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211308, 16);
		}

		internal static string StateDataKey()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211324, 16);
		}

		internal static string StatusLabel()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211340, 16);
		}

		internal static string StoreFileText()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211356, 16);
		}

		internal static string StorePathPart1Text()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211372, 16);
		}

		internal static string StorePathPart2Text()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211388, 16);
		}

		internal static string StorePathPart3Text()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211404, 16);
		}

		internal static string SubjectExtraKey()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211420, 16);
		}

		internal static string SummaryLabel()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211436, 16);
		}

		internal static string TempFileExtension()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211452, 16);
		}

		/// <summary>
		/// 8 bytes, so 4 characters.
		/// </summary>
		internal static string TextAt13058Len8()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 13058, 8);
		}

		internal static string TextAt19488Len82()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 19488, 82);
		}

		internal static string TextAt21396Len86()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 21396, 86);
		}

		internal static string TextAt23592Len22()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 23592, 22);
		}

		internal static string TextAt238Len2()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 238, 2);
		}

		internal static string TextAt24306Len94()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 24306, 94);
		}

		/// <summary>
		/// 24458 + 8 = 24466, where TextAt24466Len2 begins.
		/// </summary>
		internal static string TextAt24458Len8()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 24458, 8);
		}

		internal static string TextAt24466Len2()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 24466, 2);
		}

		internal static string TextAt28070Len20()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 28070, 20);
		}

		internal static string TextAt28140Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 28140, 4);
		}

		internal static string TextAt28230Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 28230, 4);
		}

		internal static string TextAt28502Len8()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 28502, 8);
		}

		internal static string TextAt33386Len8()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 33386, 8);
		}

		/// <summary>
		/// 34784 + 2 = 34786, so this single character sits directly before TextAt34786Len108.
		/// </summary>
		internal static string TextAt34784Len2()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 34784, 2);
		}

		internal static string TextAt34786Len108()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 34786, 108);
		}

		internal static string TextAt34972Len28()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 34972, 28);
		}

		internal static string TextAt36708Len28()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 36708, 28);
		}

		internal static string TextAt38436Len120()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 38436, 120);
		}

		internal static string TextAt39246Len30()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 39246, 30);
		}

		internal static string TextAt43400Len36()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 43400, 36);
		}

		internal static string TextAt4368Len12()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 4368, 12);
		}

		/// <summary>
		/// 30 bytes, so 15 characters. Both adapters pass it to GetSystemService and cast the
		/// result to LayoutInflater.
		/// </summary>
		internal static string TextAt44522Len30()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 44522, 30);
		}

		internal static string TextAt452Len14()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 452, 14);
		}

		internal static string TextAt4720Len14()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 4720, 14);
		}

		internal static string TextAt4926Len90()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 4926, 90);
		}

		internal static string TextAt540Len6()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 540, 6);
		}

		internal static string TextAt6044Len12()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 6044, 12);
		}

		internal static string TextAt7700Len16()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 7700, 16);
		}

		internal static string TextAt8394Len16()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 8394, 16);
		}

		internal static string TextAt8980Len10()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 8980, 10);
		}

		internal static string TextAt8994Len10()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 8994, 10);
		}

		/// <summary>
		/// Resumes the 16-byte run after TempFileExtension: 211452 + 16 = 211468.
		/// </summary>
		internal static string ThirdSessionCaption()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211468, 16);
		}

		internal static string TitleLabel()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211484, 16);
		}

		internal static string TroubleCodeStatusFormat()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211500, 16);
		}

		internal static string UnknownSensorTypeMessage()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211516, 16);
		}

		internal static string UrlElementName()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211532, 16);
		}

		internal static string ValueGroupKeyPrefix()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211548, 16);
		}

		internal static string ValueGroupKeySuffix()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211564, 16);
		}

		internal static string ValueWithUnitFormat()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211580, 16);
		}

		internal static string VersionLabel()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211596, 16);
		}

		internal static string VersionPrefix()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211612, 16);
		}

		internal static string WifiChangedAction()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211628, 16);
		}

		internal static string WindowServiceName()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211644, 16);
		}

		internal static string XColumnPrefixText()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211660, 16);
		}

		internal static string YColumnPrefixText()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211676, 16);
		}

		/// <summary>
		/// Continues the run after YColumnPrefixText: 211676 + 16 = 211692.
		/// </summary>
		internal static string aagd()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211692, 16);
		}

		internal static string aage()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211708, 16);
		}

		internal static string aagf()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211724, 16);
		}

		internal static string aagg()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211740, 16);
		}

		internal static string aagh()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211756, 16);
		}

		internal static string aagi()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211772, 16);
		}

		internal static string aagj()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211788, 16);
		}

		internal static string aagk()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211804, 16);
		}

		internal static string aagl()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211820, 16);
		}

		internal static string aagm()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211836, 16);
		}

		internal static string acov()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211852, 16);
		}

		internal static string acow()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211868, 16);
		}

		internal static string acox()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211884, 16);
		}

		internal static string acoy()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211900, 16);
		}

		internal static string acoz()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211916, 16);
		}

		internal static string acpa()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211932, 16);
		}

		internal static string acpb()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211948, 16);
		}

		internal static string acqx()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211964, 16);
		}

		internal static string acqy()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211980, 16);
		}

		internal static string acqz()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 211996, 16);
		}

		internal static string acsd()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212012, 16);
		}

		internal static string acse()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212028, 16);
		}

		internal static string acsf()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212044, 16);
		}

		internal static string acsg()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212060, 16);
		}

		internal static string acsh()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212076, 16);
		}

		internal static string acsi()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212092, 16);
		}

		internal static string acsj()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212108, 16);
		}

		internal static string acsk()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212124, 16);
		}

		internal static string acsu()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212140, 16);
		}

		internal static string acsv()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212156, 16);
		}

		internal static string acsw()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212172, 16);
		}

		internal static string acsx()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212188, 16);
		}

		internal static string acsy()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212204, 16);
		}

		internal static string acsz()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212220, 16);
		}

		internal static string actb()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212236, 16);
		}

		internal static string actc()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212252, 16);
		}

		internal static string actd()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212268, 16);
		}

		internal static string acte()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212284, 16);
		}

		internal static string euu()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212300, 16);
		}

		internal static string euv()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212316, 16);
		}

		internal static string euw()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212332, 16);
		}

		internal static string eux()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212348, 16);
		}

		internal static string euy()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212364, 16);
		}

		internal static string euz()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212380, 16);
		}

		internal static string ewd()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212396, 16);
		}

		internal static string ewe()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212412, 16);
		}

		internal static string ewf()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212428, 16);
		}

		internal static string ewg()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212444, 16);
		}

		internal static string ewh()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212460, 16);
		}

		internal static string ewi()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212476, 16);
		}

		internal static string exa()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212492, 16);
		}

		internal static string exb()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212508, 16);
		}

		internal static string eyd()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212524, 16);
		}

		internal static string eye()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212540, 16);
		}

		internal static string fbu()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212556, 16);
		}

		internal static string fbv()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212572, 16);
		}

		internal static string fbw()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212588, 16);
		}

		internal static string fbx()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212604, 16);
		}

		internal static string fby()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212620, 16);
		}

		internal static string fbz()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212636, 16);
		}

		internal static string fca()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212652, 16);
		}

		internal static string fcb()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212668, 16);
		}

		internal static string fcc()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212684, 16);
		}

		internal static string fcd()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212700, 16);
		}

		internal static string fce()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212716, 16);
		}

		internal static string fcf()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212732, 16);
		}

		internal static string fcg()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212748, 16);
		}

		internal static string fch()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212764, 16);
		}

		internal static string fci()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212780, 16);
		}

		internal static string fcj()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212796, 16);
		}

		internal static string fck()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212812, 16);
		}

		internal static string fcl()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212828, 16);
		}

		internal static string fcm()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212844, 16);
		}

		internal static string fcn()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212860, 16);
		}

		internal static string fco()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212876, 16);
		}

		internal static string fcp()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212892, 16);
		}

		internal static string fcq()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212908, 16);
		}

		internal static string fcr()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212924, 16);
		}

		internal static string fcs()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212940, 16);
		}

		internal static string fct()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212956, 16);
		}

		internal static string fcu()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212972, 16);
		}

		internal static string fcv()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 212988, 16);
		}

		internal static string fcw()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 213004, 16);
		}

		internal static string fcx()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 213020, 16);
		}

		internal static string fcy()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 213036, 16);
		}

		internal static string fcz()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 213052, 16);
		}

		internal static string fda()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 213068, 16);
		}

		internal static string fdb()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 213084, 16);
		}

		internal static string zwy()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 213100, 16);
		}

		internal static string zwz()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 213116, 16);
		}

		/// <summary>
		/// The last slice: 213132 + 16 = 213148, exactly the array length. A slice past it needs a
		/// larger FillPlaceholder size, or GetString throws ArgumentOutOfRangeException.
		/// </summary>
		internal static string zxi()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 213132, 16);
		}
	}
}
