using System.Text;

namespace App
{
	internal sealed partial class StringTable
	{
		/// <summary>
		/// Each accessor in this class decodes exactly 10 bytes starting at the offset in its name.
		/// The result is a new string on every call, and nothing here caches it. The method name
		/// and the literal offset must stay equal. Callers pick an entry by name, so changing only
		/// the number would silently return different text.
		/// </summary>
		internal static object DecodeStringAt82624()
		{
			// The count argument of Encoding.GetString is in bytes, not characters. How many
			// characters come back therefore depends on the encoding held in textEncoding. With a
			// two-byte encoding, 10 bytes give 5 characters; with a one-byte encoding they give
			// 10. Offset 82624 reads bytes 82624 through 82633.
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 82624, 10);
		}

		/// <summary>
		/// The entries are not stored in offset order. This one reads 82654 through 82663, 30 bytes
		/// after the previous entry's start, so the 20 bytes in between belong to no accessor in
		/// this group.
		/// </summary>
		internal static object DecodeStringAt82654()
		{
			// Each call casts both fields again. If textEncoding holds something that is not an
			// Encoding, or encodedBytes something that is not a byte array, the cast throws
			// InvalidCastException. A null textEncoding survives the cast, and the call on it then
			// throws NullReferenceException. A null encodedBytes reaches GetString, which throws
			// ArgumentNullException. Any of these fails every accessor in the class at once.
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 82654, 10);
		}

		/// <summary>
		/// StringTable is partial, so an accessor with this name in any other part of the class
		/// fails to compile. Because each name carries its offset, this also means one offset can
		/// have only one accessor under this naming.
		/// </summary>
		internal static object DecodeStringAt82724()
		{
			// The encoding's decoder fallback decides what happens to bytes that do not form valid
			// text. With an exception fallback, GetString throws DecoderFallbackException. With a
			// replacement fallback, the call succeeds and the result holds replacement characters
			// instead.
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 82724, 10);
		}

		internal static object DecodeStringAt82910()
		{
			// GetString always returns a string, and the value only leaves typed as object. A
			// caller that casts the result back to string therefore cannot get an
			// InvalidCastException from this value.
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 82910, 10);
		}

		internal static object DecodeStringAt83002()
		{
			// Both fields are read when the call runs, not when the class loads. Replacing
			// encodedBytes or textEncoding, or writing into the array, changes what every later
			// call returns. None of these accessors writes to either field or to the array.
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 83002, 10);
		}

		internal static object DecodeStringAt83042()
		{
			// The fixed count of 10 also matters for variable-length encodings such as UTF-8. A
			// multi-byte sequence that runs past the tenth byte is cut off, and its leading bytes
			// go to the decoder fallback. The read never reaches beyond offset plus 10.
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 83042, 10);
		}

		internal static object DecodeStringAt83200()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 83200, 10);
		}

		/// <summary>
		/// The offset here, 70612, is lower than those of its neighbours. Offsets in this class do
		/// not grow with position in the file, so a new accessor cannot assume the next free slot
		/// follows the last method shown.
		/// </summary>
		internal static object DecodeStringAt70612()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 70612, 10);
		}

		internal static object DecodeStringAt83318()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 83318, 10);
		}

		internal static object DecodeStringAt83378()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 83378, 10);
		}

		internal static object DecodeStringAt83492()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 83492, 10);
		}

		internal static object DecodeStringAt29110()
		{
			// Like 70612, 29110 is one of a dozen offsets below 82624 mixed into the run. Others
			// are 342, 3366, 6044, 15544, 17230, 24412, 26718, 32580, 46712 and 64074. This read
			// only needs a store of 29120 bytes.
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 29110, 10);
		}

		internal static object DecodeStringAt83986()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 83986, 10);
		}

		internal static object DecodeStringAt84016()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 84016, 10);
		}

		internal static object DecodeStringAt84312()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 84312, 10);
		}

		/// <summary>
		/// The window here, 88850–88859, starts on the very next byte after the 88840 entry further
		/// down the class, which covers 88840–88849. The two reads touch with no gap between them.
		/// Lowering this offset, or raising 88840, by even one byte makes them share bytes. Their
		/// places in the file are far apart, so nothing nearby warns of this.
		/// </summary>
		internal static object DecodeStringAt88850()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 88850, 10);
		}

		/// <summary>
		/// Listed after 88850, this entry reads 84550–84559. That is 30 bytes below the start of
		/// the 84590 entry that follows it in the file.
		/// </summary>
		internal static object DecodeStringAt84550()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 84550, 10);
		}

		internal static object DecodeStringAt84590()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 84590, 10);
		}

		internal static object DecodeStringAt84768()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 84768, 10);
		}

		internal static object DecodeStringAt84876()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 84876, 10);
		}

		/// <summary>
		/// 162212 is well past the surrounding range. GetString throws ArgumentOutOfRangeException
		/// unless encodedBytes holds at least offset plus 10 bytes, here 162222, so a shorter store
		/// fails only when this accessor is called.
		/// </summary>
		internal static object DecodeStringAt162212()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 162212, 10);
		}

		internal static object DecodeStringAt85016()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 85016, 10);
		}

		internal static object DecodeStringAt85204()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 85204, 10);
		}

		internal static object DecodeStringAt85288()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 85288, 10);
		}

		internal static object DecodeStringAt85534()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 85534, 10);
		}

		internal static object DecodeStringAt85570()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 85570, 10);
		}

		internal static object DecodeStringAt85670()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 85670, 10);
		}

		internal static object DecodeStringAt85844()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 85844, 10);
		}

		/// <summary>
		/// The 85844 entry covers 85844–85853. That leaves the 12 bytes 85854–85865 unused before
		/// this window starts at 85866.
		/// </summary>
		internal static object DecodeStringAt85866()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 85866, 10);
		}

		/// <summary>
		/// Though listed after 85866, this window, 84692–84701, lies between 84590 (ending 84599)
		/// and 84768. There are 92 free bytes below it and 66 above.
		/// </summary>
		internal static object DecodeStringAt84692()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 84692, 10);
		}

		internal static object DecodeStringAt86100()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 86100, 10);
		}

		internal static object DecodeStringAt86280()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 86280, 10);
		}

		internal static object DecodeStringAt86440()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 86440, 10);
		}

		internal static object DecodeStringAt86550()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 86550, 10);
		}

		internal static object DecodeStringAt86570()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 86570, 10);
		}

		internal static object DecodeStringAt86704()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 86704, 10);
		}

		internal static object DecodeStringAt86956()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 86956, 10);
		}

		/// <summary>
		/// This entry needs a store of at least 202482 bytes (202472 + 10). A shorter encodedBytes
		/// throws on this call only, while accessors with lower offsets keep working.
		/// </summary>
		internal static object DecodeStringAt202472()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 202472, 10);
		}

		internal static object DecodeStringAt87348()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 87348, 10);
		}

		internal static object DecodeStringAt87460()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 87460, 10);
		}

		internal static object DecodeStringAt87528()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 87528, 10);
		}

		internal static object DecodeStringAt87638()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 87638, 10);
		}

		internal static object DecodeStringAt87668()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 87668, 10);
		}

		internal static object DecodeStringAt87822()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 87822, 10);
		}

		internal static object DecodeStringAt88080()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 88080, 10);
		}

		internal static object DecodeStringAt88106()
		{
			// The 88080 entry ends at 88089, leaving 16 bytes before 88106. That gap cannot hold
			// another 10-byte entry on an even offset without touching one side. For example,
			// 88090 ends at 88099, and 88096 ends at 88105.
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 88106, 10);
		}

		internal static object DecodeStringAt88334()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 88334, 10);
		}

		internal static object DecodeStringAt88568()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 88568, 10);
		}

		internal static object DecodeStringAt88760()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 88760, 10);
		}

		/// <summary>
		/// This window, 88840–88849, ends one byte before the 88850 entry near the top of the
		/// class. Raising this offset at all makes the two reads overlap.
		/// </summary>
		internal static object DecodeStringAt88840()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 88840, 10);
		}

		internal static object DecodeStringAt88926()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 88926, 10);
		}

		internal static object DecodeStringAt89044()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 89044, 10);
		}

		/// <summary>
		/// The offset 3366 sits near the start of the store. Entries from any region can share this
		/// class, because every accessor reads the same shared array.
		/// </summary>
		internal static object DecodeStringAt3366()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 3366, 10);
		}

		internal static object DecodeStringAt17230()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 17230, 10);
		}

		internal static object DecodeStringAt89492()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 89492, 10);
		}

		internal static object DecodeStringAt89704()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 89704, 10);
		}

		internal static object DecodeStringAt89784()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 89784, 10);
		}

		internal static object DecodeStringAt89856()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 89856, 10);
		}

		internal static object DecodeStringAt89998()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 89998, 10);
		}

		/// <summary>
		/// 102580 is listed among offsets near 90000, but it reads 102580–102589. That is 36 bytes
		/// after the 102534 window ends at 102543, and well before 102768.
		/// </summary>
		internal static object DecodeStringAt102580()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 102580, 10);
		}

		internal static object DecodeStringAt90288()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 90288, 10);
		}

		internal static object DecodeStringAt90418()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 90418, 10);
		}

		internal static object DecodeStringAt90500()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 90500, 10);
		}

		internal static object DecodeStringAt90634()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 90634, 10);
		}

		internal static object DecodeStringAt90666()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 90666, 10);
		}

		internal static object DecodeStringAt90782()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 90782, 10);
		}

		internal static object DecodeStringAt91018()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 91018, 10);
		}

		internal static object DecodeStringAt91122()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 91122, 10);
		}

		internal static object DecodeStringAt91202()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 91202, 10);
		}

		internal static object DecodeStringAt91286()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 91286, 10);
		}

		internal static object DecodeStringAt91322()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 91322, 10);
		}

		internal static object DecodeStringAt91416()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 91416, 10);
		}

		internal static object DecodeStringAt91592()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 91592, 10);
		}

		internal static object DecodeStringAt91768()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 91768, 10);
		}

		/// <summary>
		/// This entry sits after 91768 in the file, but its bytes lie near 113226, whose window
		/// ends at 113235. That leaves 38 bytes before 113274. The next used window after this
		/// one's last byte, 113283, starts at 113392.
		/// </summary>
		internal static object DecodeStringAt113274()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 113274, 10);
		}

		internal static object DecodeStringAt91974()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 91974, 10);
		}

		internal static object DecodeStringAt92148()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 92148, 10);
		}

		internal static object DecodeStringAt92186()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 92186, 10);
		}

		internal static object DecodeStringAt173688()
		{
			// This read needs a store of at least 173698 bytes. It is one of several entries above
			// 162212 whose calls throw ArgumentOutOfRangeException on a shorter store, while every
			// entry at or below 117950 keeps working.
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 173688, 10);
		}

		internal static object DecodeStringAt92626()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 92626, 10);
		}

		internal static object DecodeStringAt92652()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 92652, 10);
		}

		internal static object DecodeStringAt129634()
		{
			// 129634 is the lowest offset here above the 117950 run, and needs at least 129644
			// bytes. It is listed among offsets near 92000.
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 129634, 10);
		}

		internal static object DecodeStringAt92828()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 92828, 10);
		}

		internal static object DecodeStringAt93068()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 93068, 10);
		}

		internal static object DecodeStringAt93248()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 93248, 10);
		}

		internal static object DecodeStringAt93278()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 93278, 10);
		}

		internal static object DecodeStringAt93406()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 93406, 10);
		}

		internal static object DecodeStringAt93620()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 93620, 10);
		}

		internal static object DecodeStringAt93898()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 93898, 10);
		}

		internal static object DecodeStringAt93978()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 93978, 10);
		}

		internal static object DecodeStringAt93998()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 93998, 10);
		}

		internal static object DecodeStringAt152182()
		{
			// 152182, 153202 and 154090 all lie within about 2000 bytes of each other, but are
			// spread across the class. Their windows end at 152191, 153211 and 154099, so none of
			// them overlap.
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 152182, 10);
		}

		internal static object DecodeStringAt94408()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 94408, 10);
		}

		internal static object DecodeStringAt94570()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 94570, 10);
		}

		internal static object DecodeStringAt94636()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 94636, 10);
		}

		internal static object DecodeStringAt94818()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 94818, 10);
		}

		internal static object DecodeStringAt94894()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 94894, 10);
		}

		internal static object DecodeStringAt94946()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 94946, 10);
		}

		internal static object DecodeStringAt95210()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 95210, 10);
		}

		internal static object DecodeStringAt95240()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 95240, 10);
		}

		internal static object DecodeStringAt95354()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 95354, 10);
		}

		internal static object DecodeStringAt95416()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 95416, 10);
		}

		internal static object DecodeStringAt95706()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 95706, 10);
		}

		internal static object DecodeStringAt95832()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 95832, 10);
		}

		internal static object DecodeStringAt95910()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 95910, 10);
		}

		internal static object DecodeStringAt96044()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 96044, 10);
		}

		internal static object DecodeStringAt96350()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 96350, 10);
		}

		internal static object DecodeStringAt96448()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 96448, 10);
		}

		internal static object DecodeStringAt96552()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 96552, 10);
		}

		/// <summary>
		/// At 342 this is the lowest offset here. Any offset must be zero or more, or GetString
		/// throws ArgumentOutOfRangeException.
		/// </summary>
		internal static object DecodeStringAt342()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 342, 10);
		}

		internal static object DecodeStringAt96640()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 96640, 10);
		}

		internal static object DecodeStringAt26718()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 26718, 10);
		}

		internal static object DecodeStringAt96770()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 96770, 10);
		}

		/// <summary>
		/// The 96770 entry ends at 96779. Starting at 96790 leaves exactly 10 unused bytes,
		/// 96780–96789, which is room for one more entry at 96780 and no other offset.
		/// </summary>
		internal static object DecodeStringAt96790()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 96790, 10);
		}

		internal static object DecodeStringAt97082()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 97082, 10);
		}

		/// <summary>
		/// 86148 lies between 86100 and 86280, which other accessors use. The 10-byte windows
		/// 86100–86109 and 86148–86157 do not overlap. A new offset must likewise avoid overlapping
		/// a used window unless shared bytes are intended.
		/// </summary>
		internal static object DecodeStringAt86148()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 86148, 10);
		}

		internal static object DecodeStringAt97290()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 97290, 10);
		}

		internal static object DecodeStringAt97340()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 97340, 10);
		}

		internal static object DecodeStringAt97626()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 97626, 10);
		}

		internal static object DecodeStringAt97834()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 97834, 10);
		}

		internal static object DecodeStringAt98018()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 98018, 10);
		}

		internal static object DecodeStringAt98162()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 98162, 10);
		}

		internal static object DecodeStringAt98282()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 98282, 10);
		}

		internal static object DecodeStringAt98406()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 98406, 10);
		}

		internal static object DecodeStringAt98596()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 98596, 10);
		}

		internal static object DecodeStringAt98644()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 98644, 10);
		}

		internal static object DecodeStringAt98712()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 98712, 10);
		}

		internal static object DecodeStringAt98776()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 98776, 10);
		}

		internal static object DecodeStringAt98880()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 98880, 10);
		}

		internal static object DecodeStringAt99224()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 99224, 10);
		}

		internal static object DecodeStringAt99276()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 99276, 10);
		}

		internal static object DecodeStringAt99396()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 99396, 10);
		}

		internal static object DecodeStringAt99672()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 99672, 10);
		}

		internal static object DecodeStringAt99806()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 99806, 10);
		}

		internal static object DecodeStringAt153202()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 153202, 10);
		}

		internal static object DecodeStringAt99996()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 99996, 10);
		}

		internal static object DecodeStringAt185072()
		{
			// This entry needs at least 185082 bytes. A store of, say, 170000 bytes would serve
			// 162212, which needs 162222, yet still throw on 173688 and here.
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 185072, 10);
		}

		internal static object DecodeStringAt200320()
		{
			// At least 200330 bytes are needed here. That lies between the 185082 that 185072
			// needs and the 202482 that 202472 needs, so stores of those sizes fail on different
			// subsets of these high entries.
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 200320, 10);
		}

		internal static object DecodeStringAt100374()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 100374, 10);
		}

		internal static object DecodeStringAt100474()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 100474, 10);
		}

		internal static object DecodeStringAt32580()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 32580, 10);
		}

		internal static object DecodeStringAt46712()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 46712, 10);
		}

		internal static object DecodeStringAt100772()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 100772, 10);
		}

		internal static object DecodeStringAt100878()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 100878, 10);
		}

		internal static object DecodeStringAt101048()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 101048, 10);
		}

		internal static object DecodeStringAt101068()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 101068, 10);
		}

		internal static object DecodeStringAt101390()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 101390, 10);
		}

		internal static object DecodeStringAt101450()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 101450, 10);
		}

		internal static object DecodeStringAt101544()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 101544, 10);
		}

		internal static object DecodeStringAt101654()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 101654, 10);
		}

		internal static object DecodeStringAt101810()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 101810, 10);
		}

		internal static object DecodeStringAt101934()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 101934, 10);
		}

		internal static object DecodeStringAt102010()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 102010, 10);
		}

		internal static object DecodeStringAt102150()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 102150, 10);
		}

		internal static object DecodeStringAt102252()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 102252, 10);
		}

		internal static object DecodeStringAt102342()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 102342, 10);
		}

		internal static object DecodeStringAt102470()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 102470, 10);
		}

		internal static object DecodeStringAt102534()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 102534, 10);
		}

		internal static object DecodeStringAt102768()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 102768, 10);
		}

		internal static object DecodeStringAt102966()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 102966, 10);
		}

		internal static object DecodeStringAt103190()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 103190, 10);
		}

		internal static object DecodeStringAt103356()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 103356, 10);
		}

		internal static object DecodeStringAt103394()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 103394, 10);
		}

		internal static object DecodeStringAt103546()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 103546, 10);
		}

		internal static object DecodeStringAt103684()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 103684, 10);
		}

		internal static object DecodeStringAt103888()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 103888, 10);
		}

		internal static object DecodeStringAt104006()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 104006, 10);
		}

		internal static object DecodeStringAt104214()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 104214, 10);
		}

		internal static object DecodeStringAt104270()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 104270, 10);
		}

		internal static object DecodeStringAt104400()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 104400, 10);
		}

		internal static object DecodeStringAt104448()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 104448, 10);
		}

		internal static object DecodeStringAt104566()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 104566, 10);
		}

		internal static object DecodeStringAt104612()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 104612, 10);
		}

		internal static object DecodeStringAt104804()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 104804, 10);
		}

		/// <summary>
		/// 115596 is listed among offsets near 105000, but its bytes sit just past the 115576 entry
		/// further down, which ends at 115585. Exactly 10 bytes, 115586–115595, lie between the two
		/// windows. Any new offset in that gap must be exactly 115586 to fit without overlap.
		/// </summary>
		internal static object DecodeStringAt115596()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 115596, 10);
		}

		internal static object DecodeStringAt105502()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 105502, 10);
		}

		internal static object DecodeStringAt105648()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 105648, 10);
		}

		internal static object DecodeStringAt154090()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 154090, 10);
		}

		internal static object DecodeStringAt105928()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 105928, 10);
		}

		internal static object DecodeStringAt106010()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 106010, 10);
		}

		internal static object DecodeStringAt106180()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 106180, 10);
		}

		internal static object DecodeStringAt6044()
		{
			// 6044 reads 6044–6053. It is among the smallest offsets here, so a truncated store
			// that still passes this call says nothing about the higher entries.
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 6044, 10);
		}

		internal static object DecodeStringAt106334()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 106334, 10);
		}

		internal static object DecodeStringAt106452()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 106452, 10);
		}

		internal static object DecodeStringAt106652()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 106652, 10);
		}

		internal static object DecodeStringAt106754()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 106754, 10);
		}

		internal static object DecodeStringAt107020()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 107020, 10);
		}

		internal static object DecodeStringAt107192()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 107192, 10);
		}

		internal static object DecodeStringAt107382()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 107382, 10);
		}

		/// <summary>
		/// 107426 and 107436 are exactly 10 bytes apart, so these two windows touch without
		/// overlapping: 107426–107435 and 107436–107445. Moving either offset by even one byte
		/// would make them share bytes.
		/// </summary>
		internal static object DecodeStringAt107426()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 107426, 10);
		}

		/// <summary>
		/// This window starts right after the previous entry's last byte. See the note above about
		/// touching windows.
		/// </summary>
		internal static object DecodeStringAt107436()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 107436, 10);
		}

		internal static object DecodeStringAt107590()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 107590, 10);
		}

		/// <summary>
		/// 107830 and 107840 are adjacent 10-byte windows, the same back-to-back layout as 107426
		/// and 107436.
		/// </summary>
		internal static object DecodeStringAt107830()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 107830, 10);
		}

		internal static object DecodeStringAt107840()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 107840, 10);
		}

		internal static object DecodeStringAt107950()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 107950, 10);
		}

		internal static object DecodeStringAt108052()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 108052, 10);
		}

		internal static object DecodeStringAt15544()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 15544, 10);
		}

		internal static object DecodeStringAt108446()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 108446, 10);
		}

		internal static object DecodeStringAt108696()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 108696, 10);
		}

		internal static object DecodeStringAt108794()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 108794, 10);
		}

		internal static object DecodeStringAt108976()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 108976, 10);
		}

		internal static object DecodeStringAt109092()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 109092, 10);
		}

		internal static object DecodeStringAt109186()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 109186, 10);
		}

		internal static object DecodeStringAt109346()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 109346, 10);
		}

		internal static object DecodeStringAt109492()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 109492, 10);
		}

		internal static object DecodeStringAt109622()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 109622, 10);
		}

		internal static object DecodeStringAt109906()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 109906, 10);
		}

		internal static object DecodeStringAt110028()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 110028, 10);
		}

		internal static object DecodeStringAt110114()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 110114, 10);
		}

		internal static object DecodeStringAt110322()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 110322, 10);
		}

		internal static object DecodeStringAt110424()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 110424, 10);
		}

		internal static object DecodeStringAt24412()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 24412, 10);
		}

		internal static object DecodeStringAt110764()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 110764, 10);
		}

		/// <summary>
		/// 206680 is the highest offset in this class. The store must hold at least 206690 bytes
		/// for every accessor here to succeed.
		/// </summary>
		internal static object DecodeStringAt206680()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 206680, 10);
		}

		internal static object DecodeStringAt111204()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 111204, 10);
		}

		internal static object DecodeStringAt111224()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 111224, 10);
		}

		internal static object DecodeStringAt111252()
		{
			// 111224 ends at 111233, so 18 bytes, 111234–111251, separate it from this window.
			// That is too small for a second entry that avoids both neighbours, unless the entry
			// is only 8 bytes wide.
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 111252, 10);
		}

		internal static object DecodeStringAt111346()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 111346, 10);
		}

		internal static object DecodeStringAt111486()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 111486, 10);
		}

		/// <summary>
		/// As with several pairs here, 20 bytes apart, the 111486 window ends at 111495. This
		/// leaves 111496–111505 free, exactly one entry's width.
		/// </summary>
		internal static object DecodeStringAt111506()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 111506, 10);
		}

		internal static object DecodeStringAt111902()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 111902, 10);
		}

		internal static object DecodeStringAt112196()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 112196, 10);
		}

		internal static object DecodeStringAt112300()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 112300, 10);
		}

		internal static object DecodeStringAt112360()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 112360, 10);
		}

		internal static object DecodeStringAt112418()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 112418, 10);
		}

		internal static object DecodeStringAt112734()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 112734, 10);
		}

		internal static object DecodeStringAt112956()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 112956, 10);
		}

		internal static object DecodeStringAt113226()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 113226, 10);
		}

		/// <summary>
		/// 64074 falls outside the run of offsets around it. Its position in the file says nothing
		/// about where its bytes are.
		/// </summary>
		internal static object DecodeStringAt64074()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 64074, 10);
		}

		internal static object DecodeStringAt113392()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 113392, 10);
		}

		internal static object DecodeStringAt113412()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 113412, 10);
		}

		internal static object DecodeStringAt113492()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 113492, 10);
		}

		internal static object DecodeStringAt113512()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 113512, 10);
		}

		internal static object DecodeStringAt114014()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 114014, 10);
		}

		internal static object DecodeStringAt114034()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 114034, 10);
		}

		internal static object DecodeStringAt114234()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 114234, 10);
		}

		internal static object DecodeStringAt114290()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 114290, 10);
		}

		internal static object DecodeStringAt114336()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 114336, 10);
		}

		internal static object DecodeStringAt114442()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 114442, 10);
		}

		internal static object DecodeStringAt114546()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 114546, 10);
		}

		internal static object DecodeStringAt114822()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 114822, 10);
		}

		internal static object DecodeStringAt115194()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 115194, 10);
		}

		internal static object DecodeStringAt115394()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 115394, 10);
		}

		internal static object DecodeStringAt115468()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 115468, 10);
		}

		internal static object DecodeStringAt115576()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 115576, 10);
		}

		internal static object DecodeStringAt115728()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 115728, 10);
		}

		internal static object DecodeStringAt115914()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 115914, 10);
		}

		internal static object DecodeStringAt115966()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 115966, 10);
		}

		internal static object DecodeStringAt116034()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 116034, 10);
		}

		internal static object DecodeStringAt116304()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 116304, 10);
		}

		internal static object DecodeStringAt116456()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 116456, 10);
		}

		internal static object DecodeStringAt116492()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 116492, 10);
		}

		internal static object DecodeStringAt116622()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 116622, 10);
		}

		internal static object DecodeStringAt116758()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 116758, 10);
		}

		internal static object DecodeStringAt117122()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 117122, 10);
		}

		internal static object DecodeStringAt117316()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 117316, 10);
		}

		internal static object DecodeStringAt117390()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 117390, 10);
		}

		internal static object DecodeStringAt117528()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 117528, 10);
		}

		internal static object DecodeStringAt117796()
		{
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 117796, 10);
		}

		/// <summary>
		/// Every offset in this class is even, and every entry is 10 bytes long. With a two-byte
		/// encoding this keeps each read on a character boundary. An odd offset would split a
		/// character and decode as different text.
		/// </summary>
		internal static object DecodeStringAt117950()
		{
			// This read ends at 117959, the top of the ordered run that begins at 82624. Offsets
			// above it, such as 129634 or 206680, appear scattered through the class rather than
			// after this method.
			return ((Encoding)StringTable.textEncoding).GetString((byte[])StringTable.encodedBytes, 117950, 10);
		}
	}
}
