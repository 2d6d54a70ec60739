/*
 * Four pages built on a WifiManager. CodeSetPage also has a comparer that treats two trouble-code
 * statuses as equal when their statuses match and IsSameAs holds for their codes.
 */
using System.Collections.Generic;

namespace Core
{
	public class SummaryPage : PageBase
	{
		internal SummaryPage(WifiManager manager) : base(manager)
		{
		}
	}

	public class CodeSetPage : PageBase
	{
		internal CodeSetPage(WifiManager manager) : base(manager)
		{
		}

		private class CodeComparer : IEqualityComparer<TroubleCodeStatus>
		{
			public bool Equals(TroubleCodeStatus code1, TroubleCodeStatus code2)
			{
				return code1.Status == code2.Status && code1.Code.IsSameAs(code2.Code);
			}

			public int GetHashCode(TroubleCodeStatus code)
			{
				// Hashes the text formed from the code and the status. Any two items that Equals
				// accepts must therefore format to the same text, or hash-based sets will not find
				// them.
				return string.Format((string)Resources2.StringResources.CodeKeyFormat(), code.Code, code.Status).GetHashCode();
			}
		}
	}

	public class ChartPage : PageBase
	{
		internal ChartPage(WifiManager manager) : base(manager)
		{
		}
	}

	public class DetailPage : PageBase
	{
		internal DetailPage(WifiManager manager) : base(manager)
		{
		}
	}
}
