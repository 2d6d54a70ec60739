/*
 * Immutable pair of a time format and a decimal-count choice for displaying values; the
 * parameterless constructor picks Seconds and Auto. The enums carry description attributes for
 * display text. Auto gets a resource-based description, the digit counts get literal digits, and
 * DateAndTime gets a phrase, while Seconds has none.
 */
using System.ComponentModel;
using WelmeBex.Resources.General;

namespace App.Reporting
{
	public class DisplayOptions
	{
		/// <summary>
		/// A const is copied into callers at compile time; the parameterless constructor writes
		/// TimeFormat.Seconds itself, so changing the default means updating both.
		/// </summary>
		public const TimeFormat DefaultTimeFormat = TimeFormat.Seconds;
		readonly TimeFormat timeFormat;
		readonly NumberOfDecimals numberOfDecimals;

		public DisplayOptions() : this(TimeFormat.Seconds, NumberOfDecimals.Auto)
		{
		}

		public DisplayOptions(TimeFormat timeFormat, NumberOfDecimals numberOfDecimals)
		{
			this.timeFormat       = timeFormat;
			this.numberOfDecimals = numberOfDecimals;
		}

		public TimeFormat GetTimeFormat() => timeFormat;

		public NumberOfDecimals GetNumberOfDecimals() => numberOfDecimals;

		public enum NumberOfDecimals
		{
			[GeneralResourcefulDescription(StringsKeys.Auto)]
			Auto,
			[Description("1")]
			One,
			[Description("2")]
			Two,
			[Description("3")]
			Three,
			[Description("4")]
			Four,
			[Description("5")]
			Five
		}

		public enum TimeFormat
		{
			Seconds,
			[Description("Date and Time")]
			DateAndTime
		}
	}
}
