using System.Text;

namespace App
{
	internal sealed partial class StringTable
	{
		/// <summary>
		/// Every lookup in this class has the same shape. It decodes `count` bytes starting at
		/// `index` in StringTable.encodedBytes, using StringTable.textEncoding. The third argument
		/// is a byte count, not a character count. A 4-byte slice can therefore decode to fewer
		/// than 4 characters, depending on the encoding.
		/// </summary>
		internal static object GetStringAt320Len4()
		{
			// The slice is bytes 320 to 323 inclusive. Encoding.GetString throws
			// ArgumentOutOfRangeException if index + count exceeds the array length.
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 320, 4);
		}

		/// <summary>
		/// This slice covers bytes 196934 to 196971, because 196934 + 38 = 196972, the exclusive
		/// end.
		/// </summary>
		internal static object GetStringAt196934Len38()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 196934, 38);
		}

		/// <summary>
		/// This slice covers bytes 197582 to 197623 (197582 + 42 = 197624).
		/// </summary>
		internal static object GetStringAt197582Len42()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 197582, 42);
		}

		/// <summary>
		/// This slice covers bytes 198338 to 198373 (198338 + 36 = 198374).
		/// </summary>
		internal static object GetStringAt198338Len36()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 198338, 36);
		}

		/// <summary>
		/// This slice covers bytes 22 and 23. GetStringAt20Len4 reads 20 to 23 and
		/// GetStringAt22Len4 reads 22 to 25, so those two lookups contain these same bytes.
		/// Changing bytes 22 and 23 changes all three results.
		/// </summary>
		internal static object GetStringAt22Len2()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 22, 2);
		}

		/// <summary>
		/// Bytes 492 and 493 are also the first half of GetStringAt492Len4 and the second half of
		/// GetStringAt490Len4. Keep all three in mind when editing that region.
		/// </summary>
		internal static object GetStringAt492Len2()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 492, 2);
		}

		/// <summary>
		/// Bytes 24 and 25 are shared with GetStringAt22Len4 (22 to 25) and GetStringAt24Len4 (24
		/// to 27).
		/// </summary>
		internal static object GetStringAt24Len2()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 24, 2);
		}

		/// <summary>
		/// Bytes 20 and 21 are the leading bytes of GetStringAt20Len4, which spans 20 to 23.
		/// </summary>
		internal static object GetStringAt20Len2()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 20, 2);
		}

		internal static object GetStringAt156Len2()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 156, 2);
		}

		internal static object GetStringAt282Len2()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 282, 2);
		}

		internal static object GetStringAt208Len2()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208, 2);
		}

		internal static object GetStringAt106Len2()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 106, 2);
		}

		internal static object GetStringAt284Len2()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 284, 2);
		}

		internal static object GetStringAt464Len2()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 464, 2);
		}

		/// <summary>
		/// The slice starts at index 0, the first byte of the block. A zero index is valid, as long
		/// as the array has at least 2 bytes.
		/// </summary>
		internal static object GetStringAt0Len2()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 0, 2);
		}

		/// <summary>
		/// Bytes 1294 and 1295 sit inside both GetStringAt1292Len4 (1292 to 1295) and
		/// GetStringAt1296Len4's neighbour range. Overlapping lookups here must stay consistent.
		/// </summary>
		internal static object GetStringAt1294Len2()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 1294, 2);
		}

		internal static object GetStringAt42Len2()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 42, 2);
		}

		internal static object GetStringAt698Len2()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 698, 2);
		}

		/// <summary>
		/// Bytes 866 and 867 are the second half of GetStringAt864Len4, which spans 864 to 867.
		/// </summary>
		internal static object GetStringAt866Len2()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 866, 2);
		}

		/// <summary>
		/// Bytes 810 and 811 are the second half of GetStringAt808Len4, which spans 808 to 811.
		/// </summary>
		internal static object GetStringAt810Len2()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 810, 2);
		}

		/// <summary>
		/// GetStringAt3804Len4 spans 3804 to 3807, so it shares bytes 3806 and 3807 with this slice
		/// (3806 to 3809).
		/// </summary>
		internal static object GetStringAt3806Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 3806, 4);
		}

		/// <summary>
		/// Three lookups overlap in two-byte steps: 5734 to 5737, 5736 to 5739 and 5738 to 5741.
		/// Editing bytes 5736 to 5739 affects more than one result.
		/// </summary>
		internal static object GetStringAt5738Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 5738, 4);
		}

		/// <summary>
		/// This slice, 5734 to 5737, overlaps GetStringAt5736Len4 on bytes 5736 and 5737.
		/// </summary>
		internal static object GetStringAt5734Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 5734, 4);
		}

		internal static object GetStringAt5624Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 5624, 4);
		}

		internal static object GetStringAt11704Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 11704, 4);
		}

		/// <summary>
		/// GetStringAt37402Len4 starts two bytes later. The pair covers 37400 to 37405, with 37402
		/// and 37403 shared.
		/// </summary>
		internal static object GetStringAt37400Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 37400, 4);
		}

		internal static object GetStringAt5380Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 5380, 4);
		}

		/// <summary>
		/// GetStringAt5284Len4 (5284 to 5287) overlaps this slice (5282 to 5285) on bytes 5284 and
		/// 5285.
		/// </summary>
		internal static object GetStringAt5282Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 5282, 4);
		}

		/// <summary>
		/// GetStringAt5234Len4 (5234 to 5237) overlaps this slice (5232 to 5235) on bytes 5234 and
		/// 5235.
		/// </summary>
		internal static object GetStringAt5232Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 5232, 4);
		}

		internal static object GetStringAt5036Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 5036, 4);
		}

		internal static object GetStringAt85520Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 85520, 4);
		}

		internal static object GetStringAt4918Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 4918, 4);
		}

		internal static object GetStringAt4822Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 4822, 4);
		}

		internal static object GetStringAt4808Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 4808, 4);
		}

		internal static object GetStringAt4734Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 4734, 4);
		}

		internal static object GetStringAt4662Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 4662, 4);
		}

		internal static object GetStringAt79798Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 79798, 4);
		}

		internal static object GetStringAt4342Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 4342, 4);
		}

		internal static object GetStringAt2036Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 2036, 4);
		}

		internal static object GetStringAt3852Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 3852, 4);
		}

		internal static object GetStringAt4236Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 4236, 4);
		}

		internal static object GetStringAt4222Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 4222, 4);
		}

		internal static object GetStringAt4200Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 4200, 4);
		}

		internal static object GetStringAt4106Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 4106, 4);
		}

		internal static object GetStringAt4068Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 4068, 4);
		}

		internal static object GetStringAt3882Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 3882, 4);
		}

		/// <summary>
		/// This slice, 3804 to 3807, overlaps GetStringAt3806Len4.
		/// </summary>
		internal static object GetStringAt3804Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 3804, 4);
		}

		internal static object GetStringAt3742Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 3742, 4);
		}

		internal static object GetStringAt3738Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 3738, 4);
		}

		internal static object GetStringAt542Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 542, 4);
		}

		internal static object GetStringAt3696Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 3696, 4);
		}

		/// <summary>
		/// GetStringAt3552Len4 (3552 to 3555) shares bytes 3552 and 3553 with this slice (3550 to
		/// 3553).
		/// </summary>
		internal static object GetStringAt3550Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 3550, 4);
		}

		internal static object GetStringAt131762Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 131762, 4);
		}

		internal static object GetStringAt3506Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 3506, 4);
		}

		/// <summary>
		/// GetStringAt3482Len4 (3482 to 3485) shares bytes 3482 and 3483 with this slice (3480 to
		/// 3483).
		/// </summary>
		internal static object GetStringAt3480Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 3480, 4);
		}

		internal static object GetStringAt3362Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 3362, 4);
		}

		internal static object GetStringAt3326Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 3326, 4);
		}

		internal static object GetStringAt3300Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 3300, 4);
		}

		internal static object GetStringAt3286Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 3286, 4);
		}

		internal static object GetStringAt3272Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 3272, 4);
		}

		internal static object GetStringAt3146Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 3146, 4);
		}

		/// <summary>
		/// GetStringAt2268Len4 (2268 to 2271) shares bytes 2270 and 2271 with this slice (2270 to
		/// 2273).
		/// </summary>
		internal static object GetStringAt2270Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 2270, 4);
		}

		internal static object GetStringAt3132Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 3132, 4);
		}

		internal static object GetStringAt21816Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 21816, 4);
		}

		internal static object GetStringAt2868Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 2868, 4);
		}

		internal static object GetStringAt254Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 254, 4);
		}

		internal static object GetStringAt2820Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 2820, 4);
		}

		internal static object GetStringAt2636Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 2636, 4);
		}

		internal static object GetStringAt2602Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 2602, 4);
		}

		internal static object GetStringAt2510Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 2510, 4);
		}

		internal static object GetStringAt2486Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 2486, 4);
		}

		internal static object GetStringAt2398Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 2398, 4);
		}

		/// <summary>
		/// This is the middle slice of the 5734, 5736 and 5738 chain. Its bytes 5736 to 5739 appear
		/// in both neighbouring lookups.
		/// </summary>
		internal static object GetStringAt5736Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 5736, 4);
		}

		internal static object GetStringAt2268Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 2268, 4);
		}

		internal static object GetStringAt2252Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 2252, 4);
		}

		internal static object GetStringAt2174Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 2174, 4);
		}

		/// <summary>
		/// Lookups at 2170, 2172 and 2174 step by 2 with length 4. Together they cover 2170 to
		/// 2177, and each inner pair of bytes belongs to two results.
		/// </summary>
		internal static object GetStringAt2170Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 2170, 4);
		}

		/// <summary>
		/// GetStringAt2158Len4 (2158 to 2161) overlaps this slice (2156 to 2159) on bytes 2158 and
		/// 2159.
		/// </summary>
		internal static object GetStringAt2156Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 2156, 4);
		}

		internal static object GetStringAt2152Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 2152, 4);
		}

		/// <summary>
		/// The lookups at 2114, 2116, 2118, 2120 and 2122 are each 4 bytes long and spaced 2 apart.
		/// They form one overlapping run from 2114 to 2125.
		/// </summary>
		internal static object GetStringAt2116Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 2116, 4);
		}

		/// <summary>
		/// GetStringAt2042Len4 (2042 to 2045) overlaps this slice (2040 to 2043).
		/// GetStringAt2036Len4 ends at 2039, just before it.
		/// </summary>
		internal static object GetStringAt2040Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 2040, 4);
		}

		internal static object GetStringAt1868Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 1868, 4);
		}

		internal static object GetStringAt122334Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 122334, 4);
		}

		internal static object GetStringAt1668Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 1668, 4);
		}

		/// <summary>
		/// GetStringAt666Len4 (666 to 669) and this slice (668 to 671) share bytes 668 and 669.
		/// </summary>
		internal static object GetStringAt668Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 668, 4);
		}

		internal static object GetStringAt1516Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 1516, 4);
		}

		internal static object GetStringAt1310Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 1310, 4);
		}

		/// <summary>
		/// The lookups at 1292, 1294 (length 2) and 1296 together cover 1292 to 1299.
		/// </summary>
		internal static object GetStringAt1296Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 1296, 4);
		}

		internal static object GetStringAt1292Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 1292, 4);
		}

		internal static object GetStringAt1258Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 1258, 4);
		}

		internal static object GetStringAt1168Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 1168, 4);
		}

		internal static object GetStringAt1154Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 1154, 4);
		}

		internal static object GetStringAt32514Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 32514, 4);
		}

		internal static object GetStringAt1088Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 1088, 4);
		}

		internal static object GetStringAt1040Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 1040, 4);
		}

		internal static object GetStringAt952Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 952, 4);
		}

		internal static object GetStringAt864Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 864, 4);
		}

		internal static object GetStringAt808Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 808, 4);
		}

		internal static object GetStringAt7628Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 7628, 4);
		}

		internal static object GetStringAt684Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 684, 4);
		}

		internal static object GetStringAt666Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 666, 4);
		}

		/// <summary>
		/// GetStringAt368Len4 (368 to 371) shares bytes 368 and 369 with this slice (366 to 369).
		/// </summary>
		internal static object GetStringAt366Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 366, 4);
		}

		internal static object GetStringAt490Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 490, 4);
		}

		/// <summary>
		/// GetStringAt462Len4 (462 to 465) shares bytes 462 and 463 with this slice (460 to 463).
		/// GetStringAt464Len2 reads bytes 464 and 465.
		/// </summary>
		internal static object GetStringAt460Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 460, 4);
		}

		/// <summary>
		/// This slice, 22 to 25, is exactly GetStringAt22Len2 followed by GetStringAt24Len2.
		/// </summary>
		internal static object GetStringAt22Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 22, 4);
		}

		/// <summary>
		/// GetStringAt390Len4 (390 to 393) shares bytes 390 and 391 with this slice (388 to 391).
		/// </summary>
		internal static object GetStringAt388Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 388, 4);
		}

		/// <summary>
		/// GetStringAt340Len4 (340 to 343) shares bytes 340 and 341 with this slice (338 to 341).
		/// </summary>
		internal static object GetStringAt338Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 338, 4);
		}

		internal static object GetStringAt280Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 280, 4);
		}

		internal static object GetStringAt206Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 206, 4);
		}

		internal static object GetStringAt104Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 104, 4);
		}

		internal static object GetStringAt12342Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 12342, 4);
		}

		internal static object GetStringAt27068Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 27068, 4);
		}

		internal static object GetStringAt122712Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 122712, 4);
		}

		/// <summary>
		/// GetStringAt10140Len4 starts at 10140, directly after this slice ends at 10139. The two
		/// do not overlap.
		/// </summary>
		internal static object GetStringAt10136Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 10136, 4);
		}

		/// <summary>
		/// This lookup reads the highest bytes in the class: 208344 + 4 = 208348. encodedBytes must
		/// hold at least 208348 bytes, or this call throws ArgumentOutOfRangeException.
		/// </summary>
		internal static object GetStringAt208344Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 208344, 4);
		}

		internal static object GetStringAt34402Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 34402, 4);
		}

		internal static object GetStringAt8758Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 8758, 4);
		}

		internal static object GetStringAt368Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 368, 4);
		}

		internal static object GetStringAt56146Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 56146, 4);
		}

		internal static object GetStringAt89654Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 89654, 4);
		}

		internal static object GetStringAt54774Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 54774, 4);
		}

		internal static object GetStringAt11062Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 11062, 4);
		}

		internal static object GetStringAt13162Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 13162, 4);
		}

		internal static object GetStringAt207660Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 207660, 4);
		}

		internal static object GetStringAt17192Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 17192, 4);
		}

		internal static object GetStringAt35388Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 35388, 4);
		}

		internal static object GetStringAt2172Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 2172, 4);
		}

		/// <summary>
		/// The 13160 and 13162 slices overlap on bytes 13162 and 13163.
		/// </summary>
		internal static object GetStringAt13160Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 13160, 4);
		}

		internal static object GetStringAt115934Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 115934, 4);
		}

		internal static object GetStringAt492Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 492, 4);
		}

		internal static object GetStringAt2120Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 2120, 4);
		}

		internal static object GetStringAt192380Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 192380, 4);
		}

		internal static object GetStringAt35246Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 35246, 4);
		}

		internal static object GetStringAt207122Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 207122, 4);
		}

		internal static object GetStringAt207074Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 207074, 4);
		}

		internal static object GetStringAt47016Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 47016, 4);
		}

		internal static object GetStringAt32660Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 32660, 4);
		}

		internal static object GetStringAt29192Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 29192, 4);
		}

		internal static object GetStringAt201636Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 201636, 4);
		}

		internal static object GetStringAt23470Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 23470, 4);
		}

		internal static object GetStringAt206642Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 206642, 4);
		}

		internal static object GetStringAt13142Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 13142, 4);
		}

		internal static object GetStringAt7414Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 7414, 4);
		}

		internal static object GetStringAt33934Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 33934, 4);
		}

		internal static object GetStringAt200528Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 200528, 4);
		}

		internal static object GetStringAt29184Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 29184, 4);
		}

		internal static object GetStringAt15358Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 15358, 4);
		}

		internal static object GetStringAt45584Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 45584, 4);
		}

		internal static object GetStringAt48162Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 48162, 4);
		}

		internal static object GetStringAt51540Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 51540, 4);
		}

		internal static object GetStringAt44386Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 44386, 4);
		}

		internal static object GetStringAt39850Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 39850, 4);
		}

		internal static object GetStringAt19554Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 19554, 4);
		}

		internal static object GetStringAt96994Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 96994, 4);
		}

		internal static object GetStringAt17046Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 17046, 4);
		}

		internal static object GetStringAt15500Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 15500, 4);
		}

		internal static object GetStringAt205688Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 205688, 4);
		}

		internal static object GetStringAt3552Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 3552, 4);
		}

		internal static object GetStringAt123946Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 123946, 4);
		}

		internal static object GetStringAt205504Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 205504, 4);
		}

		internal static object GetStringAt205378Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 205378, 4);
		}

		internal static object GetStringAt37402Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 37402, 4);
		}

		internal static object GetStringAt160978Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 160978, 4);
		}

		internal static object GetStringAt205274Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 205274, 4);
		}

		internal static object GetStringAt462Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 462, 4);
		}

		internal static object GetStringAt2158Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 2158, 4);
		}

		internal static object GetStringAt205018Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 205018, 4);
		}

		internal static object GetStringAt10140Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 10140, 4);
		}

		internal static object GetStringAt121396Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 121396, 4);
		}

		internal static object GetStringAt14266Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 14266, 4);
		}

		internal static object GetStringAt17054Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 17054, 4);
		}

		internal static object GetStringAt170922Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 170922, 4);
		}

		internal static object GetStringAt92672Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 92672, 4);
		}

		internal static object GetStringAt204452Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 204452, 4);
		}

		internal static object GetStringAt27056Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 27056, 4);
		}

		internal static object GetStringAt204370Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 204370, 4);
		}

		/// <summary>
		/// Bytes 28 to 31 follow GetStringAt26Len4 (26 to 29), so bytes 28 and 29 are shared.
		/// </summary>
		internal static object GetStringAt28Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 28, 4);
		}

		internal static object GetStringAt177928Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 177928, 4);
		}

		internal static object GetStringAt2114Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 2114, 4);
		}

		internal static object GetStringAt161138Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 161138, 4);
		}

		internal static object GetStringAt21238Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 21238, 4);
		}

		internal static object GetStringAt203398Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 203398, 4);
		}

		/// <summary>
		/// The 203394 and 203398 slices are adjacent and do not overlap. Together they cover 203394
		/// to 203401.
		/// </summary>
		internal static object GetStringAt203394Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 203394, 4);
		}

		internal static object GetStringAt24Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 24, 4);
		}

		internal static object GetStringAt59906Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 59906, 4);
		}

		internal static object GetStringAt203266Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 203266, 4);
		}

		internal static object GetStringAt202946Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 202946, 4);
		}

		internal static object GetStringAt201782Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 201782, 4);
		}

		internal static object GetStringAt202846Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 202846, 4);
		}

		internal static object GetStringAt202816Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 202816, 4);
		}

		internal static object GetStringAt169680Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 169680, 4);
		}

		internal static object GetStringAt202802Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 202802, 4);
		}

		internal static object GetStringAt2122Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 2122, 4);
		}

		internal static object GetStringAt34712Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 34712, 4);
		}

		internal static object GetStringAt71156Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 71156, 4);
		}

		internal static object GetStringAt202482Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 202482, 4);
		}

		internal static object GetStringAt164852Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 164852, 4);
		}

		internal static object GetStringAt27024Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 27024, 4);
		}

		internal static object GetStringAt160948Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 160948, 4);
		}

		internal static object GetStringAt202236Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 202236, 4);
		}

		internal static object GetStringAt202210Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 202210, 4);
		}

		internal static object GetStringAt21232Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 21232, 4);
		}

		internal static object GetStringAt5284Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 5284, 4);
		}

		internal static object GetStringAt93292Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 93292, 4);
		}

		/// <summary>
		/// This slice, 20 to 23, is GetStringAt20Len2 followed by GetStringAt22Len2.
		/// </summary>
		internal static object GetStringAt20Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 20, 4);
		}

		internal static object GetStringAt2118Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 2118, 4);
		}

		internal static object GetStringAt201812Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 201812, 4);
		}

		internal static object GetStringAt26Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 26, 4);
		}

		/// <summary>
		/// The 201810 and 201812 slices overlap on bytes 201812 and 201813.
		/// </summary>
		internal static object GetStringAt201810Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 201810, 4);
		}

		internal static object GetStringAt17200Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 17200, 4);
		}

		internal static object GetStringAt24276Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 24276, 4);
		}

		internal static object GetStringAt201496Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 201496, 4);
		}

		internal static object GetStringAt160938Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 160938, 4);
		}

		internal static object GetStringAt38488Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 38488, 4);
		}

		internal static object GetStringAt206244Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 206244, 4);
		}

		internal static object GetStringAt89648Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 89648, 4);
		}

		internal static object GetStringAt390Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 390, 4);
		}

		internal static object GetStringAt161456Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 161456, 4);
		}

		internal static object GetStringAt88580Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 88580, 4);
		}

		internal static object GetStringAt36526Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 36526, 4);
		}

		internal static object GetStringAt81004Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 81004, 4);
		}

		internal static object GetStringAt95880Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 95880, 4);
		}

		internal static object GetStringAt7410Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 7410, 4);
		}

		internal static object GetStringAt201020Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 201020, 4);
		}

		internal static object GetStringAt200926Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 200926, 4);
		}

		internal static object GetStringAt200826Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 200826, 4);
		}

		internal static object GetStringAt200778Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 200778, 4);
		}

		internal static object GetStringAt20972Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 20972, 4);
		}

		internal static object GetStringAt182774Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 182774, 4);
		}

		internal static object GetStringAt3482Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 3482, 4);
		}

		internal static object GetStringAt2358Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 2358, 4);
		}

		internal static object GetStringAt25230Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 25230, 4);
		}

		internal static object GetStringAt45578Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 45578, 4);
		}

		internal static object GetStringAt116478Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 116478, 4);
		}

		internal static object GetStringAt5234Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 5234, 4);
		}

		internal static object GetStringAt2042Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 2042, 4);
		}

		internal static object GetStringAt200180Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 200180, 4);
		}

		internal static object GetStringAt200166Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 200166, 4);
		}

		internal static object GetStringAt37418Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 37418, 4);
		}

		internal static object GetStringAt27008Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 27008, 4);
		}

		/// <summary>
		/// GetStringAt17200Len4 (17200 to 17203) and this slice (17202 to 17205) share bytes 17202
		/// and 17203.
		/// </summary>
		internal static object GetStringAt17202Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 17202, 4);
		}

		internal static object GetStringAt34354Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 34354, 4);
		}

		internal static object GetStringAt340Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 340, 4);
		}

		internal static object GetStringAt199772Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 199772, 4);
		}

		internal static object GetStringAt161040Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 161040, 4);
		}

		internal static object GetStringAt13132Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 13132, 4);
		}

		internal static object GetStringAt39506Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 39506, 4);
		}

		internal static object GetStringAt199472Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 199472, 4);
		}

		internal static object GetStringAt95098Len4()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 95098, 4);
		}

		internal static object GetStringAt199428Len10()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 199428, 10);
		}

		internal static object GetStringAt199316Len10()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 199316, 10);
		}

		internal static object GetStringAt199160Len12()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 199160, 12);
		}

		internal static object GetStringAt198912Len20()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 198912, 20);
		}

		internal static object GetStringAt198528Len22()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 198528, 22);
		}

		internal static object GetStringAt198398Len6()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 198398, 6);
		}

		/// <summary>
		/// This is the longest slice in the class, covering bytes 12654 to 12799 (12654 + 146 =
		/// 12800).
		/// </summary>
		internal static object GetStringAt12654Len146()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 12654, 146);
		}

		internal static object GetStringAt10938Len102()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 10938, 102);
		}

		/// <summary>
		/// This slice ends at 205672, because 205562 + 110 = 205672. It lies within the 208348
		/// bytes required by GetStringAt208344Len4.
		/// </summary>
		internal static object GetStringAt205562Len110()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 205562, 110);
		}

		/// <summary>
		/// This slice covers bytes 8576 to 8725 (8576 + 150 = 8726).
		/// </summary>
		internal static object GetStringAt8576Len150()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 8576, 150);
		}

		internal static object GetStringAt7004Len34()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 7004, 34);
		}

		internal static object GetStringAt13414Len44()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 13414, 44);
		}
	}
}
