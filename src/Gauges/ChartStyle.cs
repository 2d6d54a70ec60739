/*
 * Holds a chart's appearance settings (size, depth, colours, visibility, scale, rotation, opacity
 * and a list of colour stops) and round-trips them through XML. WriteXml emits the stops as one
 * wrapped group, then one child element per setting. Numbers are formatted in the supplied culture
 * and colours are converted by ColorCodec. ReadXml rebuilds the stop list and then reads each
 * setting by element name. Writing and reading must use the same culture: 1.5 written as "1,5"
 * under a comma-decimal culture would not parse back under a dot-decimal one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Drawing;
using App;
using ColorUtilities;

namespace Gauges
{
	internal class ChartStyle
	{
		/// <summary>
		/// Only the constructor and ReadXml assign this, so it is never null on a constructed
		/// instance. ReadXml swaps in a new list, so a reference taken earlier does not see the
		/// loaded stops.
		/// </summary>
		internal List<ColorStop> Stops
		{
			get;
			private set;
		}

		internal float Width
		{
			get;
			set;
		}

		internal float Height
		{
			get;
			set;
		}

		internal float Depth
		{
			get;
			set;
		}

		internal Color ShadowColor
		{
			get;
			set;
		}

		internal bool Visible
		{
			get;
			set;
		}

		internal float Scale
		{
			get;
			set;
		}

		internal float Rotation
		{
			get;
			set;
		}

		internal Color HighlightColor
		{
			get;
			set;
		}

		internal float Opacity
		{
			get;
			set;
		}

		internal Color BorderColor
		{
			get;
			set;
		}

		internal ChartStyle() 
		{
			Stops = new List<ColorStop>();
		}

		/// <summary>
		/// Writes into whichever element the caller has open, so the caller owns the enclosing
		/// start and end tags. Each stop gets its own wrapper element around the fields that
		/// ColorStop.WriteXml emits.
		/// </summary>
		internal virtual void WriteXml(XmlWriter writer, CultureInfo culture)
		{
			writer.WriteStartElement(StringTable.DecodeText059());
			foreach (ColorStop stop in Stops) {
				writer.WriteStartElement(StringTable.DecodeText015());
				stop.WriteXml(writer, culture);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
			writer.WriteStartElement(StringTable.DecodeText049());
			writer.WriteString(Width.ToString(culture));
			writer.WriteEndElement();
			writer.WriteStartElement(StringTable.DecodeText050());
			writer.WriteString(Height.ToString(culture));
			writer.WriteEndElement();
			writer.WriteStartElement(StringTable.DecodeText051());
			writer.WriteString(Depth.ToString(culture));
			writer.WriteEndElement();
			writer.WriteStartElement(StringTable.DecodeText052());
			writer.WriteString(ColorCodec.Convert(ShadowColor, culture));
			writer.WriteEndElement();
			writer.WriteStartElement(StringTable.DecodeText053());
			// bool.ToString ignores the culture and yields "True" or "False", which bool.Parse in
			// ReadXml accepts.
			writer.WriteString(Visible.ToString(culture));
			writer.WriteEndElement();
			writer.WriteStartElement(StringTable.DecodeText054());
			writer.WriteString(Scale.ToString(culture));
			writer.WriteEndElement();
			writer.WriteStartElement(StringTable.DecodeText055());
			writer.WriteString(Rotation.ToString(culture));
			writer.WriteEndElement();
			writer.WriteStartElement(StringTable.DecodeText056());
			writer.WriteString(ColorCodec.Convert(HighlightColor, culture));
			writer.WriteEndElement();
			writer.WriteStartElement(StringTable.DecodeText057());
			writer.WriteString(Opacity.ToString(culture));
			writer.WriteEndElement();
			writer.WriteStartElement(StringTable.DecodeText058());
			writer.WriteString(ColorCodec.Convert(BorderColor, culture));
			writer.WriteEndElement();
		}

		/// <summary>
		/// Settings are looked up by child name, so their order in the XML does not matter. A
		/// missing element makes the indexer return null, and the InnerText access then throws.
		/// </summary>
		internal virtual void ReadXml(XmlNode node, CultureInfo culture)
		{
			// A fresh list means an empty selection leaves no stops instead of keeping the earlier
			// ones.
			Stops = new List<ColorStop>();
			foreach (XmlNode child in node.SelectNodes(StringTable.DecodeText048())) {
				Stops.Add(ColorStop.ReadXml(child, culture));
			}
			Width = float.Parse(node[StringTable.DecodeText049()].InnerText, culture);
			Height = float.Parse(node[StringTable.DecodeText050()].InnerText, culture);
			Depth = float.Parse(node[StringTable.DecodeText051()].InnerText, culture);
			ShadowColor = ColorCodec.Convert(node[StringTable.DecodeText052()].InnerText, culture);
			Visible = bool.Parse(node[StringTable.DecodeText053()].InnerText);
			Scale = float.Parse(node[StringTable.DecodeText054()].InnerText, culture);
			Rotation = float.Parse(node[StringTable.DecodeText055()].InnerText, culture);
			HighlightColor = ColorCodec.Convert(node[StringTable.DecodeText056()].InnerText, culture);
			Opacity = float.Parse(node[StringTable.DecodeText057()].InnerText, culture);
			BorderColor = ColorCodec.Convert(node[StringTable.DecodeText058()].InnerText, culture);
		}
	}
}
