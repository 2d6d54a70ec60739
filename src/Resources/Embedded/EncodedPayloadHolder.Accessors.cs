using System;
using System.Text;

namespace Resources.Embedded {
	internal sealed partial class EncodedPayloadHolder
	{
		/// <summary>
		/// A placeholder for the unpacked payload the accessors read: 21038 bytes, the size Decode
		/// gives, filled with lowercase letters drawn from a fixed seed, two bytes a letter. The
		/// packed data is not part of the project, so nothing is decoded: the payload holds none of
		/// the app's text, and each accessor yields a meaningless word of its own.
		/// </summary>
		private static readonly object payload = FillPlaceholder(21038);

		/// <summary>
		/// Only even indices are written, and every odd byte stays zero. Each little-endian UTF-16
		/// pair therefore decodes to one lowercase letter, U+0061 to U+007A.
		/// </summary>
		private static byte[] FillPlaceholder(int size)
		{
			byte[] bytes = new byte[size];
			// A fixed seed gives the same letters on every run under one runtime, so each accessor
			// returns the same word each time.
			Random random = new Random(21038);
			// Checking i + 1 < size keeps each pair inside the array. For 21038 bytes the last
			// letter lands at index 21036; with an odd size the final byte would stay zero.
			for (int i = 0; i + 1 < size; i += 2)
			{
				// 'a' + Next(26) ranges from 97 to 122, so the cast to byte never truncates.
				bytes[i] = (byte)('a' + random.Next(26));
			}
			return bytes;
		}

		// An accessor whose name gives an offset and a length reads that slice; every other one
		// reads its own 16-byte slice past 16484.
		internal static string DecodeAt2500Len18()
		{
			// payload is typed object, so every accessor casts it back to byte[]. Offset and
			// length count bytes: 18 bytes from 2500 give nine characters. Both must be even; an
			// odd offset pairs a zero byte with a letter and yields characters outside a to z.
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 2500, 18);
		}

		internal static string GetBinaryExtensionText()
		{
			// Each of these slices is 16 bytes, which is eight characters. They step by 16, so
			// this one ends at 16500, where the next one starts, and no two slices overlap.
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 16484, 16);
		}

		internal static string GetDefaultNameText()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 16500, 16);
		}

		internal static string GetFieldText00()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 16516, 16);
		}

		internal static string GetFieldText02()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 16532, 16);
		}

		internal static string GetFieldText03()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 16548, 16);
		}

		internal static string GetFieldText04()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 16564, 16);
		}

		internal static string GetFieldText05()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 16580, 16);
		}

		internal static string GetFieldText06()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 16596, 16);
		}

		internal static string GetFieldText07()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 16612, 16);
		}

		internal static string GetFieldText08()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 16628, 16);
		}

		internal static string GetFieldText09()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 16644, 16);
		}

		internal static string GetFieldText10()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 16660, 16);
		}

		internal static string GetFieldText11()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 16676, 16);
		}

		internal static string GetFieldText12()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 16692, 16);
		}

		internal static string GetFieldText13()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 16708, 16);
		}

		internal static string GetImportTableText()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 16724, 16);
		}

		internal static string GetKeyColumnText()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 16740, 16);
		}

		internal static string GetLabelText0()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 16756, 16);
		}

		internal static string GetLabelText1()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 16772, 16);
		}

		internal static string GetLogEntryFormatText()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 16788, 16);
		}

		internal static string GetLogWriterArgumentText()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 16804, 16);
		}

		internal static string GetLogWriterText()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 16820, 16);
		}

		internal static string GetOutputNameText()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 16836, 16);
		}

		internal static string GetQueryText0()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 16852, 16);
		}

		internal static string GetQueryText1()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 16868, 16);
		}

		internal static string GetQueryText2()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 16884, 16);
		}

		internal static string GetRecordText00()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 16900, 16);
		}

		internal static string GetRecordText02()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 16916, 16);
		}

		internal static string GetRecordText03()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 16932, 16);
		}

		internal static string GetRecordText04()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 16948, 16);
		}

		internal static string GetRecordText05()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 16964, 16);
		}

		internal static string GetRecordText06()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 16980, 16);
		}

		internal static string GetRecordText07()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 16996, 16);
		}

		internal static string GetRecordText08()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 17012, 16);
		}

		internal static string GetRecordText09()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 17028, 16);
		}

		internal static string GetRecordText10()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 17044, 16);
		}

		internal static string GetRecordText11()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 17060, 16);
		}

		internal static string GetRecordText12()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 17076, 16);
		}

		internal static string GetRecordText13()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 17092, 16);
		}

		internal static string GetRecordText14()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 17108, 16);
		}

		/// <summary>
		/// 32 bytes from 10980 decode to sixteen characters.
		/// </summary>
		internal static string GetTextAt10980x32()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 10980, 32);
		}

		internal static string GetTextAt1336x36()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 1336, 36);
		}

		/// <summary>
		/// 16470 + 14 = 16484, so this slice ends exactly where the run of 16-byte slices begins.
		/// </summary>
		internal static string GetTextAt16470x14()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 16470, 14);
		}

		internal static string GetTextAt1714x28()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 1714, 28);
		}

		internal static string GetTextAt1754x14()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 1754, 14);
		}

		internal static string GetTextAt5672x30()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 5672, 30);
		}

		internal static string GetTextExtensionText()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 17124, 16);
		}

		internal static string Read()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 17140, 16);
		}

		internal static string fgs()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 17156, 16);
		}

		internal static string fgt()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 17172, 16);
		}

		internal static string fgu()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 17188, 16);
		}

		internal static string fgv()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 17204, 16);
		}

		internal static string fgw()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 17220, 16);
		}

		internal static string fgx()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 17236, 16);
		}

		internal static string fgy()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 17252, 16);
		}

		internal static string fgz()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 17268, 16);
		}

		internal static string fha()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 17284, 16);
		}

		internal static string fhb()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 17300, 16);
		}

		internal static string fhc()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 17316, 16);
		}

		internal static string fhe()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 17332, 16);
		}

		internal static string fhf()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 17348, 16);
		}

		internal static string fhg()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 17364, 16);
		}

		internal static string fhh()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 17380, 16);
		}

		internal static string fhk()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 17396, 16);
		}

		internal static string fka()
		{
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 17412, 16);
		}

		internal static string fke()
		{
			// The last slice ends at 17444, inside the 21038 bytes. GetString throws
			// ArgumentOutOfRangeException for any offset and length that run past the end.
			return Encoding.Unicode.GetString((byte[])EncodedPayloadHolder.payload, 17428, 16);
		}
	}
}
