/*
 * Lets a device choice result carry the ChoiceItem it was built from, handing that item's display
 * text to ResultBase as the result's text.
 */
#pragma warning disable CS1591
#pragma warning disable CA1304
#pragma warning disable CA1502
#pragma warning disable CA1506
#pragma warning disable CA1806
#pragma warning disable CA1822
#pragma warning disable IDE0022
#pragma warning disable IDE0034
#pragma warning disable IDE0046
#pragma warning disable IDE0060

using Android.OS;
using App.Dialogs.Adapters;

namespace App.Dialogs
{
	internal partial class DeviceChoiceDialog
	{
		private class ResultHolder
			: ResultBase
		{
			private ChoiceItem source;

			/// <summary>
			/// The display text is read once, when the result is created.
			/// </summary>
			internal ResultHolder(ChoiceItem outboundLog)
				: base(outboundLog.GetDisplayText())
			{
				source = outboundLog;
			}

			internal ChoiceItem Source => source;
		}
	}
}
