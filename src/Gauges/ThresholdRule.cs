/*
 * Decides whether a reading falls in a band defined by two comparisons, and stores the highlight
 * colour for that band. Matches passes only when the reading satisfies both the Value test and the
 * Limit test, and a ComparisonOperator chooses each test. WriteXml and ReadXml persist the two
 * targets, the two operators as integers, and the colour.
 */
using System;
using System.Globalization;
using System.Xml;
using NumericUtilities;
using ColorUtilities;
using App;

namespace Gauges
{
	internal class ThresholdRule
	{
		private double value;

		private ComparisonOperator comparison;

		private System.Drawing.Color highlight;

		private double limit;

		private ComparisonOperator limitComparison;

		internal double Value
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value = value;
			}
		}

		internal ComparisonOperator Comparison
		{
			get
			{
				return comparison;
			}
			set
			{
				comparison = value;
			}
		}

		internal System.Drawing.Color Highlight
		{
			get
			{
				return highlight;
			}
			set
			{
				highlight = value;
			}
		}

		internal double Limit
		{
			get
			{
				return limit;
			}
			set
			{
				limit = value;
			}
		}

		internal ComparisonOperator LimitComparison
		{
			get
			{
				return limitComparison;
			}
			set
			{
				limitComparison = value;
			}
		}

		/// <summary>
		/// Example: Value 10 with GreaterThan and Limit 20 with LessThan gives true for 15 and
		/// false for 10 or 25. Setting LimitComparison to Always turns this into a one-sided test.
		/// </summary>
		internal bool Matches(double reading)
		{
			return Matches(reading, Value, Comparison) && Matches(reading, Limit, LimitComparison);
		}

		private static bool Matches(double reading, double target, ComparisonOperator comparisonOperator)
		{
			// Equality goes through DoubleExtensions.NearlyEquals with tolerance 1E-06 rather than
			// ==. Any operator not listed falls to default and never matches.
			switch (comparisonOperator) {
			case ComparisonOperator.Always:
				return true;
			case ComparisonOperator.Equal:
				return DoubleExtensions.NearlyEquals(reading, target, 1E-06);
			case ComparisonOperator.GreaterThan:
				return reading > target;
			case ComparisonOperator.LessThan:
				return reading < target;
			case ComparisonOperator.NotEqual:
				return !DoubleExtensions.NearlyEquals(reading, target, 1E-06);
			default:
				return false;
			}
		}

		internal void WriteXml(XmlWriter writer, CultureInfo culture)
		{
			writer.WriteStartElement(StringTable.DecodeText040());
			writer.WriteString(Value.ToString(culture));
			writer.WriteEndElement();
			writer.WriteStartElement(StringTable.DecodeText041());
			// Operators are stored by numeric value, so renumbering the enum would change the
			// meaning of saved files.
			writer.WriteString(((int)Comparison).ToString(culture));
			writer.WriteEndElement();
			writer.WriteStartElement(StringTable.DecodeText042());
			writer.WriteString(Limit.ToString(culture));
			writer.WriteEndElement();
			writer.WriteStartElement(StringTable.DecodeText043());
			writer.WriteString(((int)LimitComparison).ToString(culture));
			writer.WriteEndElement();
			writer.WriteStartElement(StringTable.DecodeText039());
			writer.WriteString(ColorCodec.Convert(Highlight, culture));
			writer.WriteEndElement();
		}

		/// <summary>
		/// The integer read back is cast without a range check, so an unknown number gives an
		/// operator that Matches treats as false.
		/// </summary>
		internal static ThresholdRule ReadXml(XmlNode node, CultureInfo culture)
		{
			return new ThresholdRule
			{
				Value = double.Parse(node[StringTable.DecodeText040()].InnerText, culture),
				Comparison = (ComparisonOperator)int.Parse(node[StringTable.DecodeText041()].InnerText, culture),
				Limit = double.Parse(node[StringTable.DecodeText042()].InnerText, culture),
				LimitComparison = (ComparisonOperator)int.Parse(node[StringTable.DecodeText043()].InnerText, culture),
				Highlight = ColorCodec.Convert(node[StringTable.DecodeText039()].InnerText, culture)
			};
		}
	}
}
