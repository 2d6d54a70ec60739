using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using AdapterProtocol;
using App.Dialogs.Adapters;
using Core;
using Packets;

namespace ConnectionTypes
{
    /// <summary>The freeze frames (service 02) the vehicle keeps.</summary>
    internal class FreezeFrameCollection : FlagResult
    {
        private readonly List<FreezeFrame> frames;

        internal FreezeFrameCollection(List<FreezeFrame> frames)
        {
            this.frames = frames;
        }

        internal List<FreezeFrame> GetFrames() => frames;

        /// <summary>
        /// With no frames, HasData is false while HasNoCodes is true, since All holds on an empty
        /// list.
        /// </summary>
        internal bool HasData() => frames.Any(f => f.HasGroups());

        /// <summary>Frames were kept though no trouble code caused them.</summary>
        internal bool HasNoCodes() => frames.All(f => f.GetCode() == null);

        internal override bool IsSet() => HasData();

        /// <summary>Reads frame 0: the code that stored it and each parameter it holds.</summary>
        internal static FreezeFrameCollection Read(AdapterSession session, UnitSystem units)
        {
            var frames = new List<FreezeFrame>();
            // PID 02 of service 02 holds the trouble code that stored the frame, so it is read
            // once here and skipped in the loop.
            byte[] code = Ask(session, 0x02);
            var rows = new List<RankedDetailItem>();
            var shown = new HashSet<SensorParameter>();
            uint bits = 0;
            // Blocks 0x00, 0x20, ... 0xE0 are asked in turn. The next block is asked only while
            // the lowest bit of the last map is set, since that bit says the following map is
            // supported.
            for (int block = 0; block <= 0xE0 && (block == 0 || (bits & 1) != 0); block += 0x20)
            {
                byte[] map = Ask(session, (byte)block);
                // The four bytes form a big-endian word: 0xBE 0x1F 0xA8 0x13 gives 0xBE1FA813,
                // whose low bit 1 asks the next block. A missing or short reply gives 0, which
                // lists no parameter and ends the loop.
                bits = map != null && map.Length >= 4 ? (uint)(map[0] << 24 | map[1] << 16 | map[2] << 8 | map[3]) : 0;
                foreach (ParameterDefinition definition in BitFlagDecoder<PID>.FromWord(bits, block).OfType<ParameterDefinition>())
                {
                    // Multiples of 0x20 are support maps and 0x02 is the code, so neither is read
                    // as a value.
                    byte[] data = definition.SensorNumber % 0x20 == 0 || definition.SensorNumber == 0x02 ? null : Ask(session, (byte)definition.SensorNumber);
                    if (data != null)
                        // Parameters sharing a number decode the same bytes: each value is shown once.
                        foreach (KeyValuePair<SensorParameter, double> value in definition.Decoder.ParseBytes(data, DateTime.Now, units).Values.Where(v => shown.Add(v.Key)))
                            rows.Add(new RankedDetailItem(value.Key.Name, value.Value.ToString("0.##", CultureInfo.CurrentCulture), 0));
                }
            }
            // Only the first code parsed is kept.
            TroubleCodeStatus trouble = code == null ? null : TroubleCodeStatus.Parse(code, TroubleCodeStatus3.None, null).FirstOrDefault();
            // A frame is kept only with a code or a value, so a vehicle with neither gives an
            // empty collection.
            if (trouble != null || rows.Count > 0)
                frames.Add(new FreezeFrame(0, trouble == null ? null : new RankedDetailItem(trouble.DisplayCode, trouble.Text, 0), rows));
            return new FreezeFrameCollection(frames);
        }

        /// <summary>The data bytes of a parameter of frame 0, or null when the vehicle has none.</summary>
        private static byte[] Ask(AdapterSession session, byte pid)
        {
            try
            {
                // The request names frame 0. Skip(3) drops the reply's service byte, PID and frame
                // number, leaving the data bytes. Only NoDataReceivedException becomes null; other
                // errors reach the caller.
                byte[] message = session.Request(new CommandMessage(0x02, pid, 0x00), StatusReader.Timeout)[0];
                return message.Skip(3).ToArray();
            }
            catch (NoDataReceivedException)
            {
                return null;
            }
        }

        internal void WriteXml(XmlWriter writer, CultureInfo culture)
        {
            foreach (FreezeFrame frame in frames)
            {
                writer.WriteStartElement("Frame");
                // ReadXml parses this number with the culture it is given, so both sides need the
                // same culture. The values were already formatted as text when read and are not
                // parsed back.
                writer.WriteAttributeString("Number", frame.GetTitle().ToString(culture));
                if (frame.GetCode() != null)
                    WriteRow(writer, "Code", frame.GetCode());
                foreach (DetailItem row in frame.Rows)
                    WriteRow(writer, "Row", row);
                writer.WriteEndElement();
            }
        }

        private static void WriteRow(XmlWriter writer, string element, DetailItem row)
        {
            writer.WriteStartElement(element);
            writer.WriteAttributeString("Name", row.Name);
            writer.WriteString(row.Value);
            writer.WriteEndElement();
        }

        internal static FreezeFrameCollection ReadXml(XmlNode node, CultureInfo culture)
        {
            // A row without a Name attribute throws. Each row is read back with rank 0.
            RankedDetailItem Row(XmlNode n) => new RankedDetailItem(n.Attributes["Name"].Value, n.InnerText, 0);
            return new FreezeFrameCollection(node.SelectNodes("Frame").Cast<XmlNode>().Select(f => new FreezeFrame(
                int.Parse(f.Attributes["Number"].Value, culture),
                f.SelectSingleNode("Code") is XmlNode code ? Row(code) : null,
                f.SelectNodes("Row").Cast<XmlNode>().Select(Row).ToList())).ToList());
        }
    }

    /// <summary>One freeze frame: the code that stored it and the values it holds.</summary>
    internal class FreezeFrame
    {
        private readonly int number;
        private readonly RankedDetailItem code;

        internal FreezeFrame(int number, RankedDetailItem code, List<RankedDetailItem> rows)
        {
            this.number = number;
            this.code = code;
            Rows = rows;
        }

        internal List<RankedDetailItem> Rows { get; }

        internal int GetTitle() => number;

        internal RankedDetailItem GetCode() => code;

        internal bool HasGroups() => Rows.Count > 0;

        /// <summary>
        /// All rows form one group.
        /// </summary>
        internal IEnumerable<List<RankedDetailItem>> GetGroups()
        {
            yield return Rows;
        }
    }
}
