/*
 * Loads three query text strings once, in the static constructor, from the embedded resource
 * holder. Two are public and one is internal to the assembly, and none can change afterwards.
 */
using Resources.Embedded;

namespace App.Data
{
	public static class QueryTemplates
	{
		public static readonly string PrimaryQuery;
		public static readonly string SecondaryQuery;
		internal static readonly string InternalQuery;

		static QueryTemplates()
		{
			PrimaryQuery   = EncodedPayloadHolder.GetQueryText0();
			SecondaryQuery = EncodedPayloadHolder.GetQueryText1();
			InternalQuery  = EncodedPayloadHolder.GetQueryText2();
		}
	}
}
