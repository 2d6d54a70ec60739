/*
 * Loads two display label strings once, in the static constructor, from the embedded resource
 * holder; neither can change afterwards.
 */
using Resources.Embedded;

namespace App.Data
{
	public static class DisplayLabels
	{
		public static readonly string PrimaryLabel;
		public static readonly string SecondaryLabel;

		static DisplayLabels()
		{
			PrimaryLabel   = EncodedPayloadHolder.GetLabelText0();
			SecondaryLabel = EncodedPayloadHolder.GetLabelText1();
		}
	}
}
