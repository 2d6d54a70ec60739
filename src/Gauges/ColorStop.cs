/*
 * A single colour stop is a position, a spread and a tint, stored as three culture-formatted child
 * elements. WriteXml writes them into the element the caller opened, and the static ReadXml builds
 * a new instance by reading each child by name.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Drawing;
using App;
using ColorUtilities;

namespace Gauges
{
	internal class ColorStop
	{
		private float position;

		private float spread;

		private Color tint;

		internal float Position
		{
			get
			{
				return position;
			}
			set
			{
				position = value;
			}
		}

		internal float Spread
		{
			get
			{
				return spread;
			}
			set
			{
				spread = value;
			}
		}

		internal Color Tint
		{
			get
			{
				return tint;
			}
			set
			{
				tint = value;
			}
		}

		internal void WriteXml(XmlWriter writer, CultureInfo culture)
		{
			writer.WriteStartElement(StringTable.DecodeText046());
			writer.WriteString(Position.ToString(culture));
			writer.WriteEndElement();
			writer.WriteStartElement(StringTable.DecodeText047());
			writer.WriteString(Spread.ToString(culture));
			writer.WriteEndElement();
			writer.WriteStartElement(StringTable.DecodeText039());
			writer.WriteString(ColorCodec.Convert(Tint, culture));
			writer.WriteEndElement();
		}

		/// <summary>
		/// A missing child element makes the lookup return null and the InnerText access throw. The
		/// tint uses the same element-name key as ShadowStyle and ThresholdRule.
		/// </summary>
		internal static ColorStop ReadXml(XmlNode node, CultureInfo culture)
		{
			return new ColorStop
			{
				Position = float.Parse(node[StringTable.DecodeText046()].InnerText, culture),
				Spread = float.Parse(node[StringTable.DecodeText047()].InnerText, culture),
				Tint = ColorCodec.Convert(node[StringTable.DecodeText039()].InnerText, culture)
			};
		}
	}
}
