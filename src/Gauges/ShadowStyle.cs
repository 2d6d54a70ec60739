/*
 * Describes a drop shadow: an on/off flag, an X and Y offset, a blur radius and a tint. It saves
 * or loads these five values as child elements of an element the caller has already opened.
 * Numbers go through the supplied culture and the tint through ColorCodec, so reading must use the
 * same culture that writing used.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Drawing;
using App;
using ColorUtilities;

namespace Gauges
{
	internal class ShadowStyle
	{
		private bool enabled;

		private Color tint;

		private float blurRadius;

		private float offsetX;

		private float offsetY;

		internal bool Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				enabled = value;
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

		internal float BlurRadius
		{
			get
			{
				return blurRadius;
			}
			set
			{
				blurRadius = value;
			}
		}

		internal float OffsetX
		{
			get
			{
				return offsetX;
			}
			set
			{
				offsetX = value;
			}
		}

		internal float OffsetY
		{
			get
			{
				return offsetY;
			}
			set
			{
				offsetY = value;
			}
		}

		internal void WriteXml(XmlWriter writer, CultureInfo culture)
		{
			writer.WriteStartElement(StringTable.DecodeText035());
			// The flag is written as "True" or "False" whatever the culture, which matches what
			// bool.Parse expects on load.
			writer.WriteString(Enabled.ToString(culture));
			writer.WriteEndElement();
			writer.WriteStartElement(StringTable.DecodeText036());
			writer.WriteString(OffsetX.ToString(culture));
			writer.WriteEndElement();
			writer.WriteStartElement(StringTable.DecodeText037());
			writer.WriteString(OffsetY.ToString(culture));
			writer.WriteEndElement();
			writer.WriteStartElement(StringTable.DecodeText038());
			writer.WriteString(BlurRadius.ToString(culture));
			writer.WriteEndElement();
			writer.WriteStartElement(StringTable.DecodeText039());
			writer.WriteString(ColorCodec.Convert(Tint, culture));
			writer.WriteEndElement();
		}

		/// <summary>
		/// Values are found by element name, not position, so their order in the XML is free. A
		/// missing element throws when its InnerText is read.
		/// </summary>
		internal void ReadXml(XmlNode node, CultureInfo culture)
		{
			Enabled = bool.Parse(node[StringTable.DecodeText035()].InnerText);
			OffsetX = float.Parse(node[StringTable.DecodeText036()].InnerText, culture);
			OffsetY = float.Parse(node[StringTable.DecodeText037()].InnerText, culture);
			BlurRadius = float.Parse(node[StringTable.DecodeText038()].InnerText, culture);
			Tint = ColorCodec.Convert(node[StringTable.DecodeText039()].InnerText, culture);
		}
	}
}
