/*
 * Keeps an ordered list of threshold rules and writes it as one wrapper element holding an element
 * per rule, each filled by ThresholdRule.WriteXml.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using App;

namespace Gauges
{
	internal class RuleSet
	{
		private List<ThresholdRule> rules = new List<ThresholdRule>();

		internal List<ThresholdRule> Rules
		{
			get
			{
				return rules;
			}
			private set
			{
				rules = value;
			}
		}

		internal void WriteXml(XmlWriter writer, CultureInfo culture)
		{
			writer.WriteStartElement(StringTable.DecodeText045());
			foreach (ThresholdRule rule in Rules) {
				writer.WriteStartElement(StringTable.DecodeText030());
				rule.WriteXml(writer, culture);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// A null node is allowed and yields an empty rule list rather than an exception.
		/// </summary>
		internal void ReadXml(XmlNode node, CultureInfo culture)
		{
			Rules = new List<ThresholdRule>();
			if (node != null) {
				foreach (XmlNode child in node.SelectNodes(StringTable.DecodeText044())) {
					Rules.Add(ThresholdRule.ReadXml(child, culture));
				}
			}
		}
	}
}
