/*
 * Formats a byte count as a scaled decimal followed by a unit text from the string table.
 */
using App;

namespace AddOnStore
{
	static class SizeFormatter
	{
		internal static string FormatSize(long bytes)
		{
			decimal size = (decimal)bytes;
			string unit;
			// Strictly greater: exactly 1073741824 bytes takes the else branch and shows 1024.
			if (size > 1073741824m)
			{
				size /= 1073741824;
				unit = StringTable.TextAt28230Len4();
			}
			else
			{
				size /= 1048576;
				unit = StringTable.TextAt28140Len4();
			}
			return string.Format(StringTable.TextAt28070Len20(), size, unit);
		}
	}
}
