using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Core {
    public partial class StatusCodedException {
        /// <summary>
        /// The message names the state the adapter was found in.
        /// </summary>
        private static string FormatMessage(SwitchState2 state) {
            return EnumDisplay.GetDisplayName(state);
        }

        /// <summary>
        /// A state carries no address.
        /// </summary>
        private static string FormatAddress(SwitchState2 state) {
            return string.Empty;
        }
    }

    public partial class ReadingCollection {
        /// <summary>
        /// The six fuel readings, each made on first use.
        /// </summary>
        private ConnectedReading[] AllReadings {
            get {
                return new[] {
                    first ??= Make(FuelMetric.InstantFuelEconomy, MeasureUnit.FuelEconomy),
                    second ??= Make(FuelMetric.TotalFuelEconomy, MeasureUnit.FuelEconomy),
                    third ??= Make(FuelMetric.FuelRate, MeasureUnit.FuelRate),
                    fourth ??= Make(FuelMetric.InstantCO2Rate, MeasureUnit.CO2Rate),
                    fifth ??= Make(FuelMetric.TotalCO2, MeasureUnit.Mass),
                    sixth ??= Make(FuelMetric.CO2Flow, MeasureUnit.Massflow)
                };
            }
        }

        private static ConnectedReading Make(FuelMetric metric, MeasureUnit unit) {
            return new ConnectedReading(metric, unit, new ParameterInfo(EnumDisplay.GetDisplayName(metric)));
        }
    }

    /// <summary>
    /// The decoding half of the decoders. A decoder reads the payload of one answer (the bytes
    /// after the service and PID bytes) into the values of its parameter's PID, one per position,
    /// and makes readings of them. Byte x at index i reads as NaN when the answer is shorter, and a
    /// NaN value is left out, so optional trailing values simply do not appear.
    /// </summary>
    internal abstract partial class PacketBase {
        private SensorParameter[] sources;

        /// <summary>
        /// The parameter this decoder was built for. The parameter sets it.
        /// </summary>
        internal ModelComponent Owner { get; set; }

        /// <summary>
        /// The shortest answer accepted: the secondary size. It equals the primary size unless a
        /// decoder reads values that may be missing from a short answer.
        /// </summary>
        internal int MinimumSize {
            get { return secondarySize; }
        }

        /// <summary>
        /// The parameters of the owner's PID that this decoder type reads, in the order of their
        /// positions; the owner alone when the table has none.
        /// </summary>
        protected SensorParameter[] Sources {
            get {
                if (sources == null) {
                    List<SensorParameter> found = new List<SensorParameter>();
                    ParameterDefinition owner = Owner as ParameterDefinition;
                    ParameterDefinition next;
                    while (owner != null && (next = ParameterTable.Find(PID.Standard, owner.SensorNumber, found.Count)) != null && next.Decoder != null && next.Decoder.GetType() == GetType()) {
                        found.Add(next);
                    }
                    sources = found.Count > 0 ? found.ToArray() : new SensorParameter[] { Owner };
                }
                return sources;
            }
        }

        protected SensorParameter Source(int position) {
            return Sources[position];
        }

        /// <summary>
        /// Rejects an answer shorter than the minimum size, keeping the raw answer as hex text.
        /// </summary>
        protected byte[] Check(byte[] data) {
            if (data == null || data.Length < MinimumSize) {
                throw new ResponseDataException(data == null ? string.Empty : BitConverter.ToString(data));
            }
            return data;
        }

        /// <summary>
        /// The values, by position from 0.
        /// </summary>
        protected SensorValue Values(DateTime timestamp, params double[] values) {
            SensorValue result = new SensorValue(timestamp);
            for (int position = 0; position < values.Length; position++) {
                result.Add(Source(position), values[position]);
            }
            return result;
        }

        /// <summary>
        /// The values, by position from 0, where byte A tells which the vehicle supports: bit n
        /// for position n + 1. An unsupported value is left out.
        /// </summary>
        protected SensorValue Supported(byte[] d, DateTime timestamp, params double[] values) {
            for (int position = 1; position < values.Length; position++) {
                values[position] = If(d, position - 1, values[position]);
            }
            return Values(timestamp, values);
        }

        /// <summary>
        /// A number reading, or a yes/no reading for a parameter whose range is 0 to 1 without a
        /// unit.
        /// </summary>
        protected static TimedReading Reading(SensorParameter parameter, DateTime timestamp, double value, UnitSystem units) {
            Interval range = parameter.Range == null ? null : parameter.Range.Range;
            if (parameter.Unit == MeasureUnit.None && range != null && range.Min == 0 && range.Max == 1 && parameter is ModelComponent) {
                return new ChoiceEvent((ModelComponent)parameter, timestamp, value != 0, WelmeBex.Resources.General.Strings.YesText, WelmeBex.Resources.General.Strings.NoText);
            }
            return new ScaledReading(parameter, timestamp, value, units);
        }

        protected static double U8(byte[] d, int at) {
            return at < d.Length ? d[at] : double.NaN;
        }

        protected static double U16(byte[] d, int at) {
            return at + 1 < d.Length ? d[at] << 8 | d[at + 1] : double.NaN;
        }

        protected static double S16(byte[] d, int at) {
            return at + 1 < d.Length ? (short)(d[at] << 8 | d[at + 1]) : double.NaN;
        }

        protected static double U24(byte[] d, int at) {
            return at + 2 < d.Length ? d[at] << 16 | d[at + 1] << 8 | d[at + 2] : double.NaN;
        }

        protected static double U32(byte[] d, int at) {
            return at + 3 < d.Length ? (uint)(d[at] << 24 | d[at + 1] << 16 | d[at + 2] << 8 | d[at + 3]) : double.NaN;
        }

        protected static double S32(byte[] d, int at) {
            return at + 3 < d.Length ? d[at] << 24 | d[at + 1] << 16 | d[at + 2] << 8 | d[at + 3] : double.NaN;
        }

        /// <summary>
        /// Byte A followed by count values of the same form, value(i) for i from 0.
        /// </summary>
        protected static double[] Series(byte[] d, int count, Func<int, double> value) {
            return new[] { U8(d, 0) }.Concat(Enumerable.Range(0, count).Select(value)).ToArray();
        }

        /// <summary>count bits of byte at, from bit shift up.</summary>
        protected static double Bits(byte[] d, int at, int shift, int count) {
            return at < d.Length ? d[at] >> shift & ((1 << count) - 1) : double.NaN;
        }

        /// <summary>The value when bit n of byte A is set, else none.</summary>
        protected static double If(byte[] d, int bit, double value) {
            return (d[0] >> bit & 1) != 0 ? value : double.NaN;
        }

        /// <summary>100x/255 %.</summary>
        protected static double Pct(byte[] d, int at) {
            return U8(d, at) * 100 / 255;
        }

        /// <summary>A trim: 100x/128 - 100 %.</summary>
        protected static double Trim(byte[] d, int at) {
            return (U8(d, at) - 128) * 100 / 128;
        }

        /// <summary>x - 40 °C.</summary>
        protected static double Temp(byte[] d, int at) {
            return U8(d, at) - 40;
        }

        /// <summary>(256x+y)/10 - 40 °C.</summary>
        protected static double Temp16(byte[] d, int at) {
            return U16(d, at) / 10 - 40;
        }

        /// <summary>The first four bytes as one big-endian word, missing bytes counted as 0.</summary>
        protected static double Word(byte[] d) {
            uint word = 0;
            for (int index = 0; index < 4; index++) {
                word = word << 8 | (index < d.Length ? d[index] : 0u);
            }
            return word;
        }

        protected static byte[] Bytes(uint word) {
            return new[] { (byte)(word >> 24), (byte)(word >> 16), (byte)(word >> 8), (byte)word };
        }
    }

    internal abstract partial class SizedPacketBase {
        public override SensorValue ParseBytes(byte[] data, DateTime timestamp, UnitSystem units) => ComputeValue(Check(data), timestamp).Read(this, units);

        internal override TimedReading ParseReading(SensorParameter parameter, DateTime timestamp, double value, UnitSystem units) => Reading(parameter, timestamp, value, units);
    }

    internal abstract partial class PayloadPacketBase {
        public override SensorValue ParseBytes(byte[] data, DateTime timestamp, UnitSystem units) => ComputeValue(Check(data), timestamp).Read(this, units);

        internal override TimedReading ParseReading(SensorParameter parameter, DateTime timestamp, double value, UnitSystem units) => Reading(parameter, timestamp, value, units);
    }

    /// <summary>
    /// Reads an answer given as ASCII text, such as the adapter's voltage "12.3V".
    /// </summary>
    internal abstract partial class TimestampedPacketBase {
        public override SensorValue ParseBytes(byte[] data, DateTime timestamp, UnitSystem units) => ComputeValue(Encoding.ASCII.GetString(Check(data)), timestamp).Read(this, units);

        internal override TimedReading ParseReading(SensorParameter parameter, DateTime timestamp, double value, UnitSystem units) => Reading(parameter, timestamp, value, units);
    }

    /// <summary>
    /// The number of the text, without a trailing unit letter.
    /// </summary>
    internal partial class TimestampedPacket {
        protected override SensorValue ComputeValue(string text, DateTime timestamp) {
            double value;
            if (!double.TryParse(text.Trim().TrimEnd('V', 'v'), NumberStyles.Float, CultureInfo.InvariantCulture, out value)) {
                throw new ResponseDataException(text);
            }
            return Values(timestamp, value);
        }
    }

    /// <summary>A percentage, 100A/255 %.</summary>
    internal abstract partial class SizedPacketVariantA {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => new SensorValue(t).Add(PrimarySource, Pct(d, 0));
    }

    /// <summary>A temperature, A - 40 °C.</summary>
    internal abstract partial class SizedPacketVariantB {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => new SensorValue(t).Add(SecondarySource, Temp(d, 0));
    }

    /// <summary>A catalyst temperature, (256A+B)/10 - 40 °C.</summary>
    internal abstract partial class SizedPacketVariantC {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => new SensorValue(t).Add(TertiarySource, Temp16(d, 0));
    }

    /// <summary>Two fuel trims, 100x/128 - 100 %; the second bank's byte B may be missing.</summary>
    internal abstract partial class QuadPacketBase {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => new SensorValue(t).Add(FirstQuadSource, Trim(d, 0)).Add(SecondQuadSource, Trim(d, 1));
    }

    /// <summary>
    /// An oxygen sensor: voltage A/200 V and short term fuel trim 100B/128 - 100 %; B = FF means
    /// the sensor is not used for trim, and no trim is given.
    /// </summary>
    internal abstract partial class DualSlotPacketBase {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => new SensorValue(t).Add(FirstSlotSource, U8(d, 0) / 200).Add(SecondSlotSource, d[1] == 0xFF ? double.NaN : Trim(d, 1));
    }

    /// <summary>Two secondary oxygen sensor trims, 100x/128 - 100 %; B may be missing.</summary>
    internal abstract partial class PairedPacketBase {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => new SensorValue(t).Add(LeadSource, Trim(d, 0)).Add(TrailSource, Trim(d, 1));
    }

    /// <summary>
    /// A wide range oxygen sensor: equivalence ratio 0.0000305(256A+B) and voltage
    /// 0.000122(256C+D) V, each times its shared scale (1 unless PID 4F gives maximum values).
    /// </summary>
    internal abstract partial class ScaledPacketBase {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => new SensorValue(t).Add(ScaledSourceA, U16(d, 0) * 0.0000305 * UnitScaleX).Add(ScaledSourceB, U16(d, 2) * 0.000122 * UnitScaleY);
    }

    /// <summary>
    /// A wide range oxygen sensor: equivalence ratio 0.0000305(256A+B) and current
    /// (256C+D)/256 - 128 mA, each times its shared scale.
    /// </summary>
    internal abstract partial class OffsetPacketBase {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => new SensorValue(t).Add(OffsetSourceA, U16(d, 0) * 0.0000305 * OffsetScaleX).Add(OffsetSourceB, (U16(d, 2) / 256 - 128) * OffsetScaleY);
    }

    /// <summary>
    /// A support byte A shows the byte itself, bit by bit.
    /// </summary>
    internal abstract partial class FixedSizePacketBase {
        internal override TimedReading ParseReading(SensorParameter parameter, DateTime timestamp, double value, UnitSystem units) {
            if (parameter == Source(0) && parameter is ModelComponent) {
                return new FlagEvent((ModelComponent)parameter, timestamp, (byte)value);
            }
            return base.ParseReading(parameter, timestamp, value, units);
        }
    }

    /// <summary>Support byte A, then four temperatures of (256x+y)/10 - 40 °C, bit n of A for sensor n + 1.</summary>
    internal abstract partial class MultiSourcePacketBase {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) {
            SensorValue value = new SensorValue(t).Add(PrimaryValueSource, U8(d, 0));
            SensorParameter[] sources = ValueSources;
            for (int index = 0; index < sources.Length; index++) {
                value.Add(sources[index], If(d, index, Temp16(d, 1 + 2 * index)));
            }
            return value;
        }
    }

    /// <summary>
    /// Support byte A, then two four-byte times (s) per AECD, bit n of A for the times of the
    /// AECD n + 1.
    /// </summary>
    internal abstract partial class ArrayPacketBase {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) {
            SensorValue value = new SensorValue(t).Add(PrimaryArraySource, U8(d, 0));
            SensorParameter[] sources = ArraySources;
            for (int index = 0; index < sources.Length; index++) {
                value.Add(sources[index], If(d, index / 2, U32(d, 1 + 4 * index)));
            }
            return value;
        }
    }

    /// <summary>
    /// Support byte A, four concentrations (100(256x+y)/65535 %, bits 0 to 3) and four lambdas
    /// (7.99(256x+y)/65535, bits 4 to 7).
    /// </summary>
    internal abstract partial class TripleSourcePacketBase {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) {
            SensorValue value = new SensorValue(t).Add(FirstTripleSource, U8(d, 0));
            SensorParameter[] second = SecondTripleSources, third = ThirdTripleSources;
            for (int index = 0; index < second.Length; index++) {
                value.Add(second[index], If(d, index, U16(d, 1 + 2 * index) * 100 / 65535));
            }
            for (int index = 0; index < third.Length; index++) {
                value.Add(third[index], If(d, 4 + index, U16(d, 9 + 2 * index) * 7.99 / 65535));
            }
            return value;
        }
    }

    /// <summary>Support byte A, then eight counts of 256x+y, bit n of A for count n + 1.</summary>
    internal abstract partial class OctetPacketBase {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) {
            SensorValue value = new SensorValue(t).Add(OctetSource1, U8(d, 0));
            SensorParameter[] counts = { OctetSource2, OctetSource3, OctetSource4, OctetSource5, OctetSource6, OctetSource7, OctetSource8, OctetSource9 };
            for (int index = 0; index < counts.Length; index++) {
                value.Add(counts[index], If(d, index, U16(d, 1 + 2 * index)));
            }
            return value;
        }
    }

    /// <summary>
    /// A supported-PID bitmap: the four bytes as one word; its reading lists the parameters of
    /// the PIDs whose bits are set.
    /// </summary>
    internal abstract partial class ReadingPacketBase {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => new SensorValue(t).Add(PrimaryReadingSource, U32(d, 0));

        internal override TimedReading ParseReading(SensorParameter parameter, DateTime timestamp, double value, UnitSystem units) {
            return new CompositeEvent((ModelComponent)parameter, timestamp, ReadingParser(Bytes((uint)value)).Cast<ModelComponent>().ToList(), value);
        }

        protected static Func<byte[], List<SensorParameter>> Parser(Func<byte[], List<PID>> decode) {
            return bytes => decode(bytes).Cast<SensorParameter>().ToList();
        }
    }

    /// <summary>PID 05: engine coolant temperature, A - 40 °C.</summary>
    internal partial class PacketVariantB1 {
        protected override SensorParameter SecondarySource => Source(0);
    }
    /// <summary>PID 5C: engine oil temperature, A - 40 °C.</summary>
    internal partial class PacketVariantB2 {
        protected override SensorParameter SecondarySource => Source(0);
    }
    /// <summary>PID 04: calculated engine load, 100A/255 %.</summary>
    internal partial class PacketVariantA1 {
        protected override SensorParameter PrimarySource => Source(0);
    }
    /// <summary>PID 3C: catalyst temperature bank 1 sensor 1, (256A+B)/10 - 40 °C.</summary>
    internal partial class PacketVariantC1 {
        protected override SensorParameter TertiarySource => Source(0);
    }
    /// <summary>PID 3E: catalyst temperature bank 1 sensor 2, (256A+B)/10 - 40 °C.</summary>
    internal partial class PacketVariantC2 {
        protected override SensorParameter TertiarySource => Source(0);
    }
    /// <summary>PID 3D: catalyst temperature bank 2 sensor 1, (256A+B)/10 - 40 °C.</summary>
    internal partial class PacketVariantC3 {
        protected override SensorParameter TertiarySource => Source(0);
    }
    /// <summary>PID 3F: catalyst temperature bank 2 sensor 2, (256A+B)/10 - 40 °C.</summary>
    internal partial class PacketVariantC4 {
        protected override SensorParameter TertiarySource => Source(0);
    }
    /// <summary>PID 06: short term fuel trim banks 1 and 3.</summary>
    internal partial class QuadPacketVariant1 {
        protected override SensorParameter FirstQuadSource => Source(0);
        protected override SensorParameter SecondQuadSource => Source(1);
    }
    /// <summary>PID 08: short term fuel trim banks 2 and 4.</summary>
    internal partial class QuadPacketVariant2 {
        protected override SensorParameter FirstQuadSource => Source(0);
        protected override SensorParameter SecondQuadSource => Source(1);
    }
    /// <summary>PID 07: long term fuel trim banks 1 and 3.</summary>
    internal partial class QuadPacketVariant3 {
        protected override SensorParameter FirstQuadSource => Source(0);
        protected override SensorParameter SecondQuadSource => Source(1);
    }
    /// <summary>PID 09: long term fuel trim banks 2 and 4.</summary>
    internal partial class QuadPacketVariant4 {
        protected override SensorParameter FirstQuadSource => Source(0);
        protected override SensorParameter SecondQuadSource => Source(1);
    }
    /// <summary>PID 14: oxygen sensor 1, voltage and short term fuel trim.</summary>
    internal partial class DualSlotPacket1 {
        protected override SensorParameter FirstSlotSource => Source(0);
        protected override SensorParameter SecondSlotSource => Source(1);
    }
    /// <summary>PID 15: oxygen sensor 2, voltage and short term fuel trim.</summary>
    internal partial class DualSlotPacket2 {
        protected override SensorParameter FirstSlotSource => Source(0);
        protected override SensorParameter SecondSlotSource => Source(1);
    }
    /// <summary>PID 16: oxygen sensor 3, voltage and short term fuel trim.</summary>
    internal partial class DualSlotPacket3 {
        protected override SensorParameter FirstSlotSource => Source(0);
        protected override SensorParameter SecondSlotSource => Source(1);
    }
    /// <summary>PID 17: oxygen sensor 4, voltage and short term fuel trim.</summary>
    internal partial class DualSlotPacket4 {
        protected override SensorParameter FirstSlotSource => Source(0);
        protected override SensorParameter SecondSlotSource => Source(1);
    }
    /// <summary>PID 18: oxygen sensor 5, voltage and short term fuel trim.</summary>
    internal partial class DualSlotPacket5 {
        protected override SensorParameter FirstSlotSource => Source(0);
        protected override SensorParameter SecondSlotSource => Source(1);
    }
    /// <summary>PID 19: oxygen sensor 6, voltage and short term fuel trim.</summary>
    internal partial class DualSlotPacket6 {
        protected override SensorParameter FirstSlotSource => Source(0);
        protected override SensorParameter SecondSlotSource => Source(1);
    }
    /// <summary>PID 1A: oxygen sensor 7, voltage and short term fuel trim.</summary>
    internal partial class DualSlotPacket7 {
        protected override SensorParameter FirstSlotSource => Source(0);
        protected override SensorParameter SecondSlotSource => Source(1);
    }
    /// <summary>PID 1B: oxygen sensor 8, voltage and short term fuel trim.</summary>
    internal partial class DualSlotPacket8 {
        protected override SensorParameter FirstSlotSource => Source(0);
        protected override SensorParameter SecondSlotSource => Source(1);
    }
    /// <summary>PID 55: short term secondary oxygen sensor trim, banks 1 and 3.</summary>
    internal partial class PairedPacket1 {
        protected override SensorParameter LeadSource => Source(0);
        protected override SensorParameter TrailSource => Source(1);
    }
    /// <summary>PID 56: long term secondary oxygen sensor trim, banks 1 and 3.</summary>
    internal partial class PairedPacket2 {
        protected override SensorParameter LeadSource => Source(0);
        protected override SensorParameter TrailSource => Source(1);
    }
    /// <summary>PID 57: short term secondary oxygen sensor trim, banks 2 and 4.</summary>
    internal partial class PairedPacket3 {
        protected override SensorParameter LeadSource => Source(0);
        protected override SensorParameter TrailSource => Source(1);
    }
    /// <summary>PID 58: long term secondary oxygen sensor trim, banks 2 and 4.</summary>
    internal partial class PairedPacket4 {
        protected override SensorParameter LeadSource => Source(0);
        protected override SensorParameter TrailSource => Source(1);
    }
    /// <summary>PID 24: oxygen sensor 1 (wide range), equivalence ratio and voltage.</summary>
    internal partial class ScaledPacket1 {
        protected override SensorParameter ScaledSourceA => Source(0);
        protected override SensorParameter ScaledSourceB => Source(1);
    }
    /// <summary>PID 25: oxygen sensor 2 (wide range), equivalence ratio and voltage.</summary>
    internal partial class ScaledPacket2 {
        protected override SensorParameter ScaledSourceA => Source(0);
        protected override SensorParameter ScaledSourceB => Source(1);
    }
    /// <summary>PID 26: oxygen sensor 3 (wide range), equivalence ratio and voltage.</summary>
    internal partial class ScaledPacket3 {
        protected override SensorParameter ScaledSourceA => Source(0);
        protected override SensorParameter ScaledSourceB => Source(1);
    }
    /// <summary>PID 27: oxygen sensor 4 (wide range), equivalence ratio and voltage.</summary>
    internal partial class ScaledPacket4 {
        protected override SensorParameter ScaledSourceA => Source(0);
        protected override SensorParameter ScaledSourceB => Source(1);
    }
    /// <summary>PID 28: oxygen sensor 5 (wide range), equivalence ratio and voltage.</summary>
    internal partial class ScaledPacket5 {
        protected override SensorParameter ScaledSourceA => Source(0);
        protected override SensorParameter ScaledSourceB => Source(1);
    }
    /// <summary>PID 29: oxygen sensor 6 (wide range), equivalence ratio and voltage.</summary>
    internal partial class ScaledPacket6 {
        protected override SensorParameter ScaledSourceA => Source(0);
        protected override SensorParameter ScaledSourceB => Source(1);
    }
    /// <summary>PID 2A: oxygen sensor 7 (wide range), equivalence ratio and voltage.</summary>
    internal partial class ScaledPacket7 {
        protected override SensorParameter ScaledSourceA => Source(0);
        protected override SensorParameter ScaledSourceB => Source(1);
    }
    /// <summary>PID 2B: oxygen sensor 8 (wide range), equivalence ratio and voltage.</summary>
    internal partial class ScaledPacket8 {
        protected override SensorParameter ScaledSourceA => Source(0);
        protected override SensorParameter ScaledSourceB => Source(1);
    }
    /// <summary>PID 34: oxygen sensor 1 (wide range), equivalence ratio and current.</summary>
    internal partial class OffsetPacket1 {
        protected override SensorParameter OffsetSourceA => Source(0);
        protected override SensorParameter OffsetSourceB => Source(1);
    }
    /// <summary>PID 35: oxygen sensor 2 (wide range), equivalence ratio and current.</summary>
    internal partial class OffsetPacket2 {
        protected override SensorParameter OffsetSourceA => Source(0);
        protected override SensorParameter OffsetSourceB => Source(1);
    }
    /// <summary>PID 36: oxygen sensor 3 (wide range), equivalence ratio and current.</summary>
    internal partial class OffsetPacket3 {
        protected override SensorParameter OffsetSourceA => Source(0);
        protected override SensorParameter OffsetSourceB => Source(1);
    }
    /// <summary>PID 37: oxygen sensor 4 (wide range), equivalence ratio and current.</summary>
    internal partial class OffsetPacket4 {
        protected override SensorParameter OffsetSourceA => Source(0);
        protected override SensorParameter OffsetSourceB => Source(1);
    }
    /// <summary>PID 38: oxygen sensor 5 (wide range), equivalence ratio and current.</summary>
    internal partial class OffsetPacket5 {
        protected override SensorParameter OffsetSourceA => Source(0);
        protected override SensorParameter OffsetSourceB => Source(1);
    }
    /// <summary>PID 39: oxygen sensor 6 (wide range), equivalence ratio and current.</summary>
    internal partial class OffsetPacket6 {
        protected override SensorParameter OffsetSourceA => Source(0);
        protected override SensorParameter OffsetSourceB => Source(1);
    }
    /// <summary>PID 3A: oxygen sensor 7 (wide range), equivalence ratio and current.</summary>
    internal partial class OffsetPacket7 {
        protected override SensorParameter OffsetSourceA => Source(0);
        protected override SensorParameter OffsetSourceB => Source(1);
    }
    /// <summary>PID 3B: oxygen sensor 8 (wide range), equivalence ratio and current.</summary>
    internal partial class OffsetPacket8 {
        protected override SensorParameter OffsetSourceA => Source(0);
        protected override SensorParameter OffsetSourceB => Source(1);
    }
    /// <summary>PID 0A: fuel pressure, 3A kPa.</summary>
    internal partial class SizedPacket1 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U8(d, 0) * 3);
    }
    /// <summary>PID 0B: intake manifold absolute pressure, A kPa.</summary>
    internal partial class SizedPacket2 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U8(d, 0) * SizedScale);
    }
    /// <summary>PID 0C: engine speed, (256A+B)/4 rpm.</summary>
    internal partial class SizedPacket3 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U16(d, 0) / 4);
    }
    /// <summary>PID 0D: vehicle speed, A km/h.</summary>
    internal partial class SizedPacket4 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U8(d, 0));
    }
    /// <summary>PID 0E: timing advance, A/2 - 64 ° before TDC.</summary>
    internal partial class SizedPacket5 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U8(d, 0) / 2 - 64);
    }
    /// <summary>PID 10: mass air flow rate, (256A+B)/100 g/s.</summary>
    internal partial class SizedPacket6 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t,
            U16(d, 0) / 100 * SizedPacketScale);
    }
    /// <summary>PID 11: absolute throttle position, 100A/255 %.</summary>
    internal partial class PayloadPacketVariant1 {
        protected override SensorParameter PrimarySource => Source(0);
    }
    /// <summary>PID 1F: run time since engine start, 256A+B s.</summary>
    internal partial class SizedPacket7 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U16(d, 0));
    }
    /// <summary>PID 21: distance traveled with the malfunction indicator lamp on, 256A+B km.</summary>
    internal partial class SizedPacket8 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U16(d, 0));
    }
    /// <summary>PID 22: fuel rail pressure relative to manifold vacuum, 0.079(256A+B) kPa.</summary>
    internal partial class SizedPacket9 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U16(d, 0) * 0.079);
    }
    /// <summary>PID 23: fuel rail gauge pressure, 10(256A+B) kPa.</summary>
    internal partial class SizedPacket10 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U16(d, 0) * 10);
    }
    /// <summary>PID 59: fuel rail absolute pressure, 10(256A+B) kPa.</summary>
    internal partial class SizedPacket11 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U16(d, 0) * 10);
    }
    /// <summary>PID 2F: fuel tank level input, 100A/255 %.</summary>
    internal partial class PayloadPacketVariant2 {
        protected override SensorParameter PrimarySource => Source(0);
    }
    /// <summary>PID 30: warm-ups since codes cleared, A.</summary>
    internal partial class SizedPacket12 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U8(d, 0));
    }
    /// <summary>PID 31: distance traveled since codes cleared, 256A+B km.</summary>
    internal partial class SizedPacket13 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U16(d, 0));
    }
    /// <summary>PID 32: evaporative system vapor pressure, signed (256A+B)/4 Pa.</summary>
    internal partial class SizedPacket14 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, S16(d, 0) / 4);
    }
    /// <summary>PID 54: evaporative system vapor pressure, signed 256A+B Pa.</summary>
    internal partial class SizedPacket15 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, S16(d, 0));
    }
    /// <summary>PID 53: absolute evaporative system vapor pressure, (256A+B)/200 kPa, given in Pa.</summary>
    internal partial class SizedPacket16 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U16(d, 0) * 5);
    }
    /// <summary>PID 33: absolute barometric pressure, A kPa.</summary>
    internal partial class SizedPacket17 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U8(d, 0));
    }
    /// <summary>PID 42: control module voltage, (256A+B)/1000 V.</summary>
    internal partial class SizedPacket18 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U16(d, 0) / 1000);
    }
    /// <summary>PID 43: absolute load value, 100(256A+B)/255 %.</summary>
    internal partial class SizedPacket19 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U16(d, 0) * 100 / 255);
    }
    /// <summary>PID 44: commanded equivalence ratio, 0.0000305(256A+B).</summary>
    internal partial class SizedPacket20 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t,
            U16(d, 0) * 0.0000305 * SizedPacketScaleB);
    }
    /// <summary>PID 45: relative throttle position, 100A/255 %.</summary>
    internal partial class PayloadPacketVariant3 {
        protected override SensorParameter PrimarySource => Source(0);
    }
    /// <summary>PID 47: absolute throttle position B, 100A/255 %.</summary>
    internal partial class PayloadPacketVariant4 {
        protected override SensorParameter PrimarySource => Source(0);
    }
    /// <summary>PID 48: absolute throttle position C, 100A/255 %.</summary>
    internal partial class PayloadPacketVariant5 {
        protected override SensorParameter PrimarySource => Source(0);
    }
    /// <summary>PID 49: accelerator pedal position D, 100A/255 %.</summary>
    internal partial class PayloadPacketVariant6 {
        protected override SensorParameter PrimarySource => Source(0);
    }
    /// <summary>PID 4A: accelerator pedal position E, 100A/255 %.</summary>
    internal partial class PayloadPacketVariant7 {
        protected override SensorParameter PrimarySource => Source(0);
    }
    /// <summary>PID 4B: accelerator pedal position F, 100A/255 %.</summary>
    internal partial class PayloadPacketVariant8 {
        protected override SensorParameter PrimarySource => Source(0);
    }
    /// <summary>PID 4C: commanded throttle actuator, 100A/255 %.</summary>
    internal partial class PayloadPacketVariant9 {
        protected override SensorParameter PrimarySource => Source(0);
    }
    /// <summary>PID 4D: time run with the malfunction indicator lamp on, 256A+B min.</summary>
    internal partial class SizedPacket21 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U16(d, 0));
    }
    /// <summary>PID 4E: time since trouble codes cleared, 256A+B min.</summary>
    internal partial class SizedPacket22 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U16(d, 0));
    }
    /// <summary>PID 2D: EGR error, 100A/128 - 100 %.</summary>
    internal partial class SizedPacket23 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, Trim(d, 0));
    }
    /// <summary>PID 13: oxygen sensors present, bits 0 to 3 bank 1 and bits 4 to 7 bank 2.</summary>
    internal partial class SizedPacket24 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U8(d, 0));
        internal override TimedReading ParseReading(SensorParameter parameter, DateTime timestamp, double value, UnitSystem units)
        {
            int a = (int)value;
            return new SensorPairResult((ModelComponent)parameter, timestamp, new FourSensorFlags((a & 1) != 0, (a & 2) != 0, (a & 4) != 0, (a & 8) != 0), new FourSensorFlags((a & 16) != 0, (a & 32) != 0, (a & 64) != 0, (a & 128) != 0), (byte)a);
        }
    }
    /// <summary>PID 1D: oxygen sensors present, two bits for each of banks 1 to 4.</summary>
    internal partial class SizedPacket25 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U8(d, 0));
        internal override TimedReading ParseReading(SensorParameter parameter, DateTime timestamp, double value, UnitSystem units)
        {
            int a = (int)value;
            return new QuadSensorResult((ModelComponent)parameter, timestamp, new TwoSensorFlags((a & 1) != 0, (a & 2) != 0), new TwoSensorFlags((a & 4) != 0, (a & 8) != 0), new TwoSensorFlags((a & 16) != 0, (a & 32) != 0), new TwoSensorFlags((a & 64) != 0, (a & 128) != 0), (byte)a);
        }
    }
    /// <summary>PID 51: fuel type.</summary>
    internal partial class SizedPacket26 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U8(d, 0));
        internal override TimedReading ParseReading(SensorParameter parameter, DateTime timestamp, double value, UnitSystem units) => new StatusChange((ModelComponent)parameter, (FuelType)value, timestamp) { alsk = EnumDisplay.GetDisplayName((FuelType)value) };
    }
    /// <summary>PID 5E: engine fuel rate, (256A+B)/20 L/h.</summary>
    internal partial class SizedPacket27 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U16(d, 0) / 20);
    }
    /// <summary>PID 5D: fuel injection timing, (256A+B)/128 - 210 °.</summary>
    internal partial class SizedPacket28 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U16(d, 0) / 128 - 210);
    }
    /// <summary>PID 03: fuel system status of systems 1 and 2 (B is 0 without a second system).</summary>
    internal partial class SizedPacket29 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t,
            U8(d, 0), d[1] == 0 ? double.NaN : d[1]);
        internal override TimedReading ParseReading(SensorParameter parameter, DateTime timestamp, double value, UnitSystem units) => new StateChange((ParameterDefinition)parameter, (FuelSystemStatus)value, timestamp) { alsk = EnumDisplay.GetDisplayName((FuelSystemStatus)value) };
    }
    /// <summary>PID 12: commanded secondary air status, one bit of A.</summary>
    internal partial class SizedPacket30 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U8(d, 0));
        internal override TimedReading ParseReading(SensorParameter parameter, DateTime timestamp, double value, UnitSystem units) => new LevelChange(timestamp, (SecondaryAirStatus)value) { alsk = EnumDisplay.GetDisplayName((SecondaryAirStatus)value) };
    }
    /// <summary>PID 1C: OBD standards the vehicle conforms to.</summary>
    internal partial class SizedPacket31 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U8(d, 0));
        internal override TimedReading ParseReading(SensorParameter parameter, DateTime timestamp, double value, UnitSystem units) => new ModeChange(timestamp, (ObdStandard)value) { alsk = EnumDisplay.GetDisplayName((ObdStandard)value) };
    }
    /// <summary>PID 1E: auxiliary input status, bit 0 power take off.</summary>
    internal partial class SizedPacket32 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, Bits(d, 0, 0, 1));
        internal override TimedReading ParseReading(SensorParameter parameter, DateTime timestamp, double value, UnitSystem units) => new PhaseEvent((AuxiliaryInputStatus)value, timestamp) { alsk = EnumDisplay.GetDisplayName((AuxiliaryInputStatus)value) };
    }
    /// <summary>
    /// PID 4F: maximum equivalence ratio (A), oxygen sensor voltage (B V), current (C mA) and
    /// manifold pressure (10D kPa).
    /// </summary>
    internal partial class PayloadPacketVariant10 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U32(d, 0));
        internal override TimedReading ParseReading(SensorParameter parameter, DateTime timestamp, double value, UnitSystem units)
        {
            byte[] d = Bytes((uint)value);
            return new QuadMeasurement(timestamp, d[0], d[1], d[2], d[3] * 10d, value);
        }
    }
    /// <summary>PID 50: maximum air flow rate, 10A g/s.</summary>
    internal partial class PayloadPacketVariant11 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U8(d, 0) * 10);
        internal override TimedReading ParseReading(SensorParameter parameter, DateTime timestamp, double value, UnitSystem units) => new Measurement(timestamp, value);
    }
    /// <summary>PID 41: monitor status this drive cycle.</summary>
    internal partial class PayloadPacketVariant12 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, Word(d));
        internal override TimedReading ParseReading(SensorParameter parameter, DateTime timestamp, double value, UnitSystem units) => new LookupEvent(new ReadinessMonitor((uint)value), timestamp, value);
    }
    /// <summary>PID 01: monitor status since trouble codes were cleared.</summary>
    internal partial class PayloadPacketVariant13 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, Word(d));
        internal override TimedReading ParseReading(SensorParameter parameter, DateTime timestamp, double value, UnitSystem units) => new TableEvent((ModelComponent)parameter, timestamp, new TroubleCodeEntry((uint)value), value);
    }
    /// <summary>PID 5F: emission requirements the vehicle is designed to.</summary>
    internal partial class SizedPacket33 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U8(d, 0));
        internal override TimedReading ParseReading(SensorParameter parameter, DateTime timestamp, double value, UnitSystem units) => new StageEvent((HeavyDutyEmissionStandard)value, timestamp) { alsk = EnumDisplay.GetDisplayName((HeavyDutyEmissionStandard)value) };
    }
    /// <summary>PID 00: PIDs 01 to 20 supported.</summary>
    internal partial class ReadingPacket1 {
        internal override SensorParameter PrimaryReadingSource => Source(0);
        internal override Func<byte[], List<SensorParameter>> ReadingParser => Parser(BitFlagDecoder<PID>.FromBytesAt0);
    }
    /// <summary>PID 20: PIDs 21 to 40 supported.</summary>
    internal partial class ReadingPacket2 {
        internal override SensorParameter PrimaryReadingSource => Source(0);
        internal override Func<byte[], List<SensorParameter>> ReadingParser => Parser(BitFlagDecoder<PID>.FromBytesAt32);
    }
    /// <summary>PID 40: PIDs 41 to 60 supported.</summary>
    internal partial class ReadingPacket3 {
        internal override SensorParameter PrimaryReadingSource => Source(0);
        internal override Func<byte[], List<SensorParameter>> ReadingParser => Parser(BitFlagDecoder<PID>.FromBytesAt64);
    }
    /// <summary>PID 60: PIDs 61 to 80 supported.</summary>
    internal partial class ReadingPacket4 {
        internal override SensorParameter PrimaryReadingSource => Source(0);
        internal override Func<byte[], List<SensorParameter>> ReadingParser => Parser(BitFlagDecoder<PID>.FromBytesAt96);
    }
    /// <summary>PID 80: PIDs 81 to A0 supported.</summary>
    internal partial class ReadingPacket5 {
        internal override SensorParameter PrimaryReadingSource => Source(0);
        internal override Func<byte[], List<SensorParameter>> ReadingParser => Parser(BitFlagDecoder<PID>.FromBytesAt128);
    }
    /// <summary>PID A0: PIDs A1 to C0 supported.</summary>
    internal partial class ReadingPacket6 {
        internal override SensorParameter PrimaryReadingSource => Source(0);
        internal override Func<byte[], List<SensorParameter>> ReadingParser => Parser(BitFlagDecoder<PID>.FromBytesAt160);
    }
    /// <summary>PID C0: PIDs C1 to E0 supported.</summary>
    internal partial class ReadingPacket7 {
        internal override SensorParameter PrimaryReadingSource => Source(0);
        internal override Func<byte[], List<SensorParameter>> ReadingParser => Parser(BitFlagDecoder<PID>.FromBytesAt192);
    }
    /// <summary>PID E0: PIDs E1 to 100 supported.</summary>
    internal partial class ReadingPacket8 {
        internal override SensorParameter PrimaryReadingSource => Source(0);
        internal override Func<byte[], List<SensorParameter>> ReadingParser => Parser(BitFlagDecoder<PID>.FromBytesAt224);
    }
    /// <summary>PID 100: PIDs 101 to 120 supported.</summary>
    internal partial class ReadingPacket9 {
        internal override SensorParameter PrimaryReadingSource => Source(0);
        internal override Func<byte[], List<SensorParameter>> ReadingParser => Parser(BitFlagDecoder<PID>.FromBytesAt256);
    }
    /// <summary>PID 5B: hybrid battery pack remaining life, 100A/255 %.</summary>
    internal partial class PayloadPacketVariant14 {
        protected override SensorParameter PrimarySource => Source(0);
    }
    /// <summary>PID 5A: relative accelerator pedal position, 100A/255 %.</summary>
    internal partial class PayloadPacketVariant15 {
        protected override SensorParameter PrimarySource => Source(0);
    }
    /// <summary>PID 0F: intake air temperature, A - 40 °C.</summary>
    internal partial class SecondaryPacket1 {
        protected override SensorParameter SecondarySource => Source(0);
    }
    /// <summary>PID 2C: commanded EGR, 100A/255 %.</summary>
    internal partial class PayloadPacketVariant16 {
        protected override SensorParameter PrimarySource => Source(0);
    }
    /// <summary>PID 2E: commanded evaporative purge, 100A/255 %.</summary>
    internal partial class PayloadPacketVariant17 {
        protected override SensorParameter PrimarySource => Source(0);
    }
    /// <summary>PID 52: ethanol fuel, 100A/255 %.</summary>
    internal partial class PayloadPacketVariant18 {
        protected override SensorParameter PrimarySource => Source(0);
    }
    /// <summary>PID 46: ambient air temperature, A - 40 °C.</summary>
    internal partial class SecondaryPacket2 {
        protected override SensorParameter SecondarySource => Source(0);
    }
    /// <summary>PID 61: driver's demand engine torque, A - 125 %.</summary>
    internal partial class SizedPacket34 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U8(d, 0) - 125);
    }
    /// <summary>PID 62: actual engine torque, A - 125 %.</summary>
    internal partial class SizedPacket35 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U8(d, 0) - 125);
    }
    /// <summary>PID 63: engine reference torque, 256A+B Nm.</summary>
    internal partial class SizedPacket36 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U16(d, 0));
    }
    /// <summary>PID 64: engine percent torque at idle and points 1 to 4, each byte - 125 %.</summary>
    internal partial class SizedPacket37 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t,
            U8(d, 0) - 125, U8(d, 1) - 125, U8(d, 2) - 125, U8(d, 3) - 125, U8(d, 4) - 125);
    }
    /// <summary>
    /// PID 65: auxiliary inputs and outputs: the states of B bits 0 to 3 and the gear of B bits 4
    /// to 7.
    /// </summary>
    internal partial class FixedPacket1 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), Bits(d, 1, 0, 1), Bits(d, 1, 1, 1), Bits(d, 1, 2, 1), Bits(d, 1, 3, 1), Bits(d, 1, 4, 4));
    }
    /// <summary>PID 66: mass air flow sensors A and B, (256x+y)/32 g/s.</summary>
    internal partial class FixedPacket2 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            Bits(d, 0, 0, 2), U16(d, 1) / 32, U16(d, 3) / 32);
    }
    /// <summary>PID 67: engine coolant temperature sensors 1 and 2, x - 40 °C.</summary>
    internal partial class FixedPacket3 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            Bits(d, 0, 0, 2), Temp(d, 1), Temp(d, 2));
    }
    /// <summary>PID 68: intake air temperature, bank 1 and 2 sensors 1 to 3, x - 40 °C.</summary>
    internal partial class FixedPacket4 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            Series(d, 6, i => Temp(d, 1 + i)));
    }
    /// <summary>PID 69: commanded and actual EGR duty cycle and EGR error, A and B.</summary>
    internal partial class FixedPacket5 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), Pct(d, 1), Pct(d, 2), Trim(d, 3), Pct(d, 4), Pct(d, 5), Trim(d, 6));
    }
    /// <summary>PID 6A: commanded and relative intake air flow position, A and B, 100x/255 %.</summary>
    internal partial class FixedPacket6 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            Series(d, 4, i => Pct(d, 1 + i)));
    }
    /// <summary>
    /// PID 6B: EGR temperature, bank 1 and 2 sensors 1 and 2; a set bit 4 to 7 of A marks a wide
    /// range value (4x - 40 °C).
    /// </summary>
    internal partial class SizedPacket38 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            Series(d, 4, i => (d[0] >> 4 + i & 1) != 0 ? U8(d, 1 + i) * 4 - 40 : Temp(d, 1 + i)));
    }
    /// <summary>PID 6C: commanded and relative throttle actuator position, A and B, 100x/255 %.</summary>
    internal partial class FixedPacket7 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            Series(d, 4, i => Pct(d, 1 + i)));
    }
    /// <summary>
    /// PID 6D: fuel pressure control system: commanded and actual rail pressure (10(256x+y) kPa)
    /// and rail temperature (x - 40 °C), A and B.
    /// </summary>
    internal partial class FixedPacket8 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), U16(d, 1) * 10, U16(d, 3) * 10, Temp(d, 5), U16(d, 6) * 10, U16(d, 8) * 10, Temp(d, 10));
    }
    /// <summary>
    /// PID 6E: injection pressure control system: commanded and actual pressure A and B, 10(256x+y)
    /// kPa.
    /// </summary>
    internal partial class FixedPacket9 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            Series(d, 4, i => U16(d, 1 + 2 * i) * 10));
    }
    /// <summary>PID 6F: turbocharger compressor inlet pressure A and B, 1 kPa.</summary>
    internal partial class SizedPacket39 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), U8(d, 1), U8(d, 2));
    }
    /// <summary>
    /// PID 70: boost pressure control: commanded and sensed pressure A and B ((256x+y)/32 kPa),
    /// control states of byte J.
    /// </summary>
    internal partial class FixedPacket10 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), U16(d, 1) / 32, U16(d, 3) / 32, U16(d, 5) / 32, U16(d, 7) / 32, Bits(d, 9, 0, 2),
            Bits(d, 9, 2, 2));
    }
    /// <summary>
    /// PID 71: variable geometry turbo control: commanded and actual position A and B (100x/255 %),
    /// control states of byte F.
    /// </summary>
    internal partial class FixedPacket11 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), Pct(d, 1), Pct(d, 2), Pct(d, 3), Pct(d, 4), Bits(d, 5, 0, 2), Bits(d, 5, 2, 2));
    }
    /// <summary>PID 72: wastegate control: commanded and actual position A and B, 100x/255 %.</summary>
    internal partial class FixedPacket12 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            Series(d, 4, i => Pct(d, 1 + i)));
    }
    /// <summary>PID 73: exhaust pressure banks 1 and 2, (256x+y)/100 kPa.</summary>
    internal partial class FixedPacket13 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), U16(d, 1) / 100, U16(d, 3) / 100);
    }
    /// <summary>PID 74: turbocharger A and B speed, 10(256x+y) rpm.</summary>
    internal partial class FixedPacket14 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), U16(d, 1) * 10, U16(d, 3) * 10);
    }
    /// <summary>
    /// PID 75: turbocharger A temperatures: compressor inlet and outlet (x - 40 °C), turbine inlet
    /// and outlet ((256x+y)/10 - 40 °C).
    /// </summary>
    internal partial class FixedPacket15 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), Temp(d, 1), Temp(d, 2), Temp16(d, 3), Temp16(d, 5));
    }
    /// <summary>
    /// PID 76: turbocharger B temperatures: compressor inlet and outlet (x - 40 °C), turbine inlet
    /// and outlet ((256x+y)/10 - 40 °C).
    /// </summary>
    internal partial class FixedPacket16 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), Temp(d, 1), Temp(d, 2), Temp16(d, 3), Temp16(d, 5));
    }
    /// <summary>PID 77: charge air cooler temperature, bank 1 and 2 sensors 1 and 2, x - 40 °C.</summary>
    internal partial class FixedPacket17 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            Series(d, 4, i => Temp(d, 1 + i)));
    }
    /// <summary>PID 78: exhaust gas temperature bank 1.</summary>
    internal partial class MultiSourcePacket1 {
        protected override SensorParameter PrimaryValueSource => Source(0);
        protected override SensorParameter[] ValueSources => Sources.Skip(1).ToArray();
    }
    /// <summary>PID 79: exhaust gas temperature bank 2.</summary>
    internal partial class MultiSourcePacket2 {
        protected override SensorParameter PrimaryValueSource => Source(0);
        protected override SensorParameter[] ValueSources => Sources.Skip(1).ToArray();
    }
    /// <summary>PID 98: exhaust gas temperature bank 1, sensors 5 to 8.</summary>
    internal partial class MultiSourcePacket3 {
        protected override SensorParameter PrimaryValueSource => Source(0);
        protected override SensorParameter[] ValueSources => Sources.Skip(1).ToArray();
    }
    /// <summary>PID 99: exhaust gas temperature bank 2, sensors 5 to 8.</summary>
    internal partial class MultiSourcePacket4 {
        protected override SensorParameter PrimaryValueSource => Source(0);
        protected override SensorParameter[] ValueSources => Sources.Skip(1).ToArray();
    }
    /// <summary>
    /// PID 7A: diesel particulate filter bank 1: signed delta pressure, inlet and outlet pressure,
    /// x/100 kPa.
    /// </summary>
    internal partial class FixedPacket18 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), S16(d, 1) / 100, U16(d, 3) / 100, U16(d, 5) / 100);
    }
    /// <summary>
    /// PID 7B: diesel particulate filter bank 2: signed delta pressure, inlet and outlet pressure,
    /// x/100 kPa.
    /// </summary>
    internal partial class FixedPacket19 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), S16(d, 1) / 100, U16(d, 3) / 100, U16(d, 5) / 100);
    }
    /// <summary>PID 7C: diesel particulate filter temperatures, (256x+y)/10 - 40 °C.</summary>
    internal partial class FixedPacket20 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            Series(d, 4, i => Temp16(d, 1 + 2 * i)));
    }
    /// <summary>PID 7D: NOx NTE control area status.</summary>
    internal partial class SizedPacket40 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U8(d, 0));
    }
    /// <summary>PID 7E: PM NTE control area status.</summary>
    internal partial class SizedPacket41 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U8(d, 0));
    }
    /// <summary>PID 7F: engine run time: total, idle and PTO, four bytes s.</summary>
    internal partial class FixedPacket21 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), U32(d, 1), U32(d, 5), U32(d, 9));
    }
    /// <summary>PID 81: engine run time for AECD 1 to 5.</summary>
    internal partial class ArrayPacket1 {
        protected override SensorParameter PrimaryArraySource => Source(0);
        protected override SensorParameter[] ArraySources => Sources.Skip(1).ToArray();
    }
    /// <summary>PID 82: engine run time for AECD 6 to 10.</summary>
    internal partial class ArrayPacket2 {
        protected override SensorParameter PrimaryArraySource => Source(0);
        protected override SensorParameter[] ArraySources => Sources.Skip(1).ToArray();
    }
    /// <summary>PID 89: engine run time for AECD 11 to 15.</summary>
    internal partial class ArrayPacket3 {
        protected override SensorParameter PrimaryArraySource => Source(0);
        protected override SensorParameter[] ArraySources => Sources.Skip(1).ToArray();
    }
    /// <summary>PID 8A: engine run time for AECD 16 to 20.</summary>
    internal partial class ArrayPacket4 {
        protected override SensorParameter PrimaryArraySource => Source(0);
        protected override SensorParameter[] ArraySources => Sources.Skip(1).ToArray();
    }
    /// <summary>PID 83: NOx sensor concentration, bank 1 and 2 sensors 1 and 2, 256x+y ppm.</summary>
    internal partial class FixedPacket22 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            Series(d, 4, i => U16(d, 1 + 2 * i)));
    }
    /// <summary>PID 84: manifold surface temperature, A - 40 °C.</summary>
    internal partial class SecondaryPacket3 {
        protected override SensorParameter SecondarySource => Source(0);
    }
    /// <summary>
    /// PID 85: NOx control reagent: average and demanded consumption (0.005(256x+y) L/h), tank
    /// level (100x/255 %), NOx warning time (four bytes s).
    /// </summary>
    internal partial class FixedPacket23 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), U16(d, 1) * 0.005, U16(d, 3) * 0.005, Pct(d, 5), U32(d, 6));
    }
    /// <summary>PID 86: particulate matter sensor banks 1 and 2, (256x+y)/80 mg/m³.</summary>
    internal partial class FixedPacket24 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), U16(d, 1) / 80, U16(d, 3) / 80);
    }
    /// <summary>PID 87: intake manifold absolute pressure A and B, (256x+y)/32 kPa.</summary>
    internal partial class FixedPacket25 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), U16(d, 1) / 32, U16(d, 3) / 32);
    }
    /// <summary>
    /// PID 88: SCR inducement system: status A, four half-byte states of B and C, five distances
    /// (256x+y km).
    /// </summary>
    internal partial class SizedPacket42 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t,
            U8(d, 0), Bits(d, 1, 0, 4), Bits(d, 1, 4, 4), Bits(d, 2, 0, 4), Bits(d, 2, 4, 4), U16(d, 3),
            U16(d, 5), U16(d, 7), U16(d, 9), U16(d, 11));
    }
    /// <summary>
    /// PID 8B: diesel aftertreatment status: the state byte B and its bits 0 to 3, the normalized
    /// regeneration trigger (100C/255 %), average time (256D+E min) and distance (256F+G km)
    /// between regenerations; bit n of A supports value n + 2.
    /// </summary>
    internal partial class FixedPacket26 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t,
            U8(d, 0), U8(d, 1), If(d, 0, Bits(d, 1, 0, 1)), If(d, 1, Bits(d, 1, 1, 1)),
            If(d, 2, Bits(d, 1, 2, 1)), If(d, 3, Bits(d, 1, 3, 1)), If(d, 4, Pct(d, 2)), If(d, 5, U16(d, 3)),
            If(d, 6, U16(d, 5)));
    }
    /// <summary>PID 8C: oxygen sensors (wide range), concentration and lambda.</summary>
    internal partial class TripleSourcePacket1 {
        protected override SensorParameter FirstTripleSource => Source(0);
        protected override SensorParameter[] SecondTripleSources => Sources.Skip(1).Take(4).ToArray();
        protected override SensorParameter[] ThirdTripleSources => Sources.Skip(5).ToArray();
    }
    /// <summary>PID 9C: oxygen sensors (wide range), bank 2, concentration and lambda.</summary>
    internal partial class TripleSourcePacket2 {
        protected override SensorParameter FirstTripleSource => Source(0);
        protected override SensorParameter[] SecondTripleSources => Sources.Skip(1).Take(4).ToArray();
        protected override SensorParameter[] ThirdTripleSources => Sources.Skip(5).ToArray();
    }
    /// <summary>PID 8D: throttle position G, 100A/255 %.</summary>
    internal partial class PayloadPacketVariant19 {
        protected override SensorParameter PrimarySource => Source(0);
    }
    /// <summary>PID 8E: engine friction percent torque, A - 125 %.</summary>
    internal partial class SizedPacket43 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U8(d, 0) - 125);
    }
    /// <summary>
    /// PID 8F: particulate matter sensor output, banks 1 (bit 0 of A) and 2 (bit 1): status byte,
    /// its bits 0 and 1, signed output of x/100 %.
    /// </summary>
    internal partial class FixedPacket27 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t,
            U8(d, 0), If(d, 0, U8(d, 1)), If(d, 0, Bits(d, 1, 0, 1)), If(d, 0, Bits(d, 1, 1, 1)),
            If(d, 0, S16(d, 2) / 100), If(d, 1, U8(d, 4)), If(d, 1, Bits(d, 4, 0, 1)),
            If(d, 1, Bits(d, 4, 1, 1)), If(d, 1, S16(d, 5) / 100));
    }
    /// <summary>
    /// PID 90: WWH-OBD vehicle information: indicator status (bits 0-1 of A), readiness (bits 2-5),
    /// bit 6, indicator time (256B+C h).
    /// </summary>
    internal partial class SizedPacket44 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t,
            Bits(d, 0, 0, 2), Bits(d, 0, 2, 4), Bits(d, 0, 6, 1), U16(d, 1));
    }
    /// <summary>PID 91: WWH-OBD ECU information: state (bits 0-3 of A), two times (256x+y h).</summary>
    internal partial class SizedPacket45 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t,
            Bits(d, 0, 0, 4), U16(d, 1), U16(d, 3));
    }
    /// <summary>PID 92: fuel system control, the eight state bits of B.</summary>
    internal partial class FixedPacket28 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            Series(d, 8, i => Bits(d, 1, i, 1)));
    }
    /// <summary>PID 93: WWH-OBD counters, 256B+C h.</summary>
    internal partial class FixedPacket29 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t, U8(d, 0), U16(d, 1));
    }
    /// <summary>PID 94: NOx warning and inducement system: status byte B and five times (256x+y h).</summary>
    internal partial class FixedPacket30 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), U8(d, 1), U16(d, 2), U16(d, 4), U16(d, 6), U16(d, 8), U16(d, 10));
    }
    /// <summary>PID 95: four mass concentrations, (256x+y)/10000.</summary>
    internal partial class FixedPacket31 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            Series(d, 4, i => U16(d, 1 + 2 * i) / 10000));
    }
    /// <summary>
    /// PID 96: mass flow (0.05(256x+y)), a percentage (100x/255 %) and a pressure ((256x+y)/10
    /// kPa).
    /// </summary>
    internal partial class FixedPacket32 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), U16(d, 1) * 0.05, Pct(d, 3), U16(d, 4) / 10);
    }
    /// <summary>PID 97: two flows of (256x+y)/10000 g/s.</summary>
    internal partial class FixedPacket33 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), U16(d, 1) / 10000, U16(d, 3) / 10000);
    }
    /// <summary>
    /// PID 9A: hybrid/EV system: charging state (bit 0 of B), mode (bits 1-2 of B), battery voltage
    /// ((256x+y)/64 V) and signed current (x/10 A).
    /// </summary>
    internal partial class FixedPacket34 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), Bits(d, 1, 0, 1), Bits(d, 1, 1, 2), U16(d, 2) / 64, S16(d, 4) / 10);
    }
    /// <summary>
    /// PID 9B: diesel exhaust fluid: concentration (B/4 %), tank temperature (C - 40 °C), tank
    /// level (100D/255 %), type (bits 4-7 of A).
    /// </summary>
    internal partial class FixedPacket35 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), U8(d, 1) / 4, Temp(d, 2), Pct(d, 3), Bits(d, 0, 4, 4));
    }
    /// <summary>PID 9D: engine fuel rate, two rates of 0.02(256x+y) g/s.</summary>
    internal partial class SizedPacket46 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t,
            U16(d, 0) * 0.02, U16(d, 2) * 0.02);
    }
    /// <summary>PID 9E: engine exhaust flow rate, 0.2(256A+B) kg/h, given in g/s.</summary>
    internal partial class SizedPacket47 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U16(d, 0) / 18);
    }
    /// <summary>PID 9F: fuel system percentage use, eight values of 100x/255 %.</summary>
    internal partial class FixedPacket36 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            Series(d, 8, i => Pct(d, 1 + i)));
    }
    /// <summary>PID A1: NOx sensor corrected concentration, 256x+y ppm.</summary>
    internal partial class FixedPacket37 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            Series(d, 4, i => U16(d, 1 + 2 * i)));
    }
    /// <summary>PID A2: cylinder fuel rate, (256A+B)/32 mg/stroke.</summary>
    internal partial class SizedPacket48 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U16(d, 0) / 32);
    }
    /// <summary>
    /// PID A3: evaporative system vapor pressure, two pairs of signed (256x+y)/4 and 2(256x+y) Pa
    /// (bits 0 to 3 of A), and bit 4 of A.
    /// </summary>
    internal partial class FixedPacket38 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t,
            U8(d, 0), If(d, 0, S16(d, 1) / 4), If(d, 1, S16(d, 3) * 2), If(d, 2, S16(d, 5) / 4),
            If(d, 3, S16(d, 7) * 2), Bits(d, 0, 4, 1));
    }
    /// <summary>PID A4: transmission actual gear (bits 4-7 of B) and gear ratio ((256C+D)/1000).</summary>
    internal partial class FixedPacket39 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), Bits(d, 1, 4, 4), U16(d, 2) / 1000);
    }
    /// <summary>
    /// PID A5: commanded diesel exhaust fluid dosing (100B/255 %) and fluid used (0.0005(256C+D)
    /// L).
    /// </summary>
    internal partial class FixedPacket40 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), Pct(d, 1), U16(d, 2) * 0.0005);
    }
    /// <summary>PID A6: odometer, four bytes / 10 km.</summary>
    internal partial class SizedPacket49 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U32(d, 0) / 10);
    }
    /// <summary>PID A7: NOx sensor concentration, 256x+y ppm.</summary>
    internal partial class FixedPacket41 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            Series(d, 4, i => U16(d, 1 + 2 * i)));
    }
    /// <summary>PID A8: NOx sensor corrected concentration, 256x+y ppm.</summary>
    internal partial class FixedPacket42 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            Series(d, 4, i => U16(d, 1 + 2 * i)));
    }
    /// <summary>PID A9: ABS disable switch state, bit 0 of B.</summary>
    internal partial class FixedPacket43 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), Bits(d, 1, 0, 1));
    }
    /// <summary>PID AA: vehicle speed limit, A km/h.</summary>
    internal partial class SizedPacket50 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U8(d, 0));
    }
    /// <summary>
    /// PID AB: pressures and temperatures: (256x+y)/32 kPa, x - 40 °C, (256x+y)/8 kPa, 256x+y kPa,
    /// 2x - 256 °C.
    /// </summary>
    internal partial class FixedPacket44 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), U16(d, 1) / 32, Temp(d, 3), U16(d, 4) / 8, U16(d, 6), U8(d, 8) * 2 - 256);
    }
    /// <summary>PID AC: state byte B and a mass flow (256C+D, scaled to 0-19277).</summary>
    internal partial class FixedPacket45 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), U8(d, 1), U16(d, 2) * 19277 / 65535);
    }
    /// <summary>PID AD: a signed pressure ((256x+y)/4 Pa) and a speed (256x+y rpm).</summary>
    internal partial class FixedPacket46 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), S16(d, 1) / 4, U16(d, 3));
    }
    /// <summary>PID AE: signed pressures of (256x+y)/4 Pa and 2(256x+y) Pa.</summary>
    internal partial class FixedPacket47 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), S16(d, 1) / 4, S16(d, 3) * 2);
    }
    /// <summary>PID AF: mass flow, 0.05(256A+B).</summary>
    internal partial class SizedPacket51 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U16(d, 0) * 0.05);
    }
    /// <summary>PID B0: two mass flows, 0.05(256x+y).</summary>
    internal partial class FixedPacket48 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), U16(d, 1) * 0.05, U16(d, 3) * 0.05);
    }
    /// <summary>PID B1: two half-byte states of B and four trims of 100x/128 - 100 %.</summary>
    internal partial class FixedPacket49 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), Bits(d, 1, 0, 4), Bits(d, 1, 4, 4), Trim(d, 2), Trim(d, 3), Trim(d, 4), Trim(d, 5));
    }
    /// <summary>PID B2: percentage value, 100A/255 %.</summary>
    internal partial class PayloadPacketVariant20 {
        protected override SensorParameter PrimarySource => Source(0);
    }
    /// <summary>
    /// PID B3: nine powers of 50(256x+y) W. Nine values do not fit the eight bits of A, which is
    /// passed on as it is.
    /// </summary>
    internal partial class FixedPacket50 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t,
            Series(d, 9, i => U16(d, 1 + 2 * i) * 50));
    }
    /// <summary>
    /// PID B4: nine temperatures, x - 40 °C. Nine values do not fit the eight bits of A, which is
    /// passed on as it is.
    /// </summary>
    internal partial class FixedPacket51 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t,
            Series(d, 9, i => Temp(d, 1 + i)));
    }
    /// <summary>
    /// PID B5: nine currents, 0.05(256x+y) - 1600 A. Nine values do not fit the eight bits of A,
    /// which is passed on as it is.
    /// </summary>
    internal partial class FixedPacket52 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t,
            Series(d, 9, i => U16(d, 1 + 2 * i) * 0.05 - 1600));
    }
    /// <summary>
    /// PID B6: nine voltages, 0.05(256x+y) V. Nine values do not fit the eight bits of A, which is
    /// passed on as it is.
    /// </summary>
    internal partial class FixedPacket53 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t,
            Series(d, 9, i => U16(d, 1 + 2 * i) * 0.05));
    }
    /// <summary>PID B7: five temperatures (x - 40 °C) and a state byte.</summary>
    internal partial class FixedPacket54 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), Temp(d, 1), Temp(d, 2), Temp(d, 3), Temp(d, 4), Temp(d, 5), U8(d, 6));
    }
    /// <summary>PID B8: time, 256A+B min.</summary>
    internal partial class SizedPacket52 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U16(d, 0));
    }
    /// <summary>PID B9: two voltages, (256x+y)/1000 V.</summary>
    internal partial class SizedPacket53 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t,
            U16(d, 0) / 1000, U16(d, 2) / 1000);
    }
    /// <summary>PID BA: a percentage (100A/255) and two signed currents of 0.1 A.</summary>
    internal partial class SizedPacket54 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t,
            Pct(d, 0), S16(d, 1) / 10, S16(d, 3) / 10);
    }
    /// <summary>
    /// PID BB: nine energies, four bytes kWh. Nine values do not fit the eight bits of A, which is
    /// passed on as it is.
    /// </summary>
    internal partial class FixedPacket55 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t,
            Series(d, 9, i => U32(d, 1 + 4 * i)));
    }
    /// <summary>
    /// PID BC: nine energies, four bytes kWh. Nine values do not fit the eight bits of A, which is
    /// passed on as it is.
    /// </summary>
    internal partial class FixedPacket56 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t,
            Series(d, 9, i => U32(d, 1 + 4 * i)));
    }
    /// <summary>
    /// PID BD: nine energies, four bytes / 10 kWh. Nine values do not fit the eight bits of A,
    /// which is passed on as it is.
    /// </summary>
    internal partial class FixedPacket57 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t,
            Series(d, 9, i => U32(d, 1 + 4 * i) / 10));
    }
    /// <summary>
    /// PID BE: nine percentages, 0.4x %. Nine values do not fit the eight bits of A, which is
    /// passed on as it is.
    /// </summary>
    internal partial class FixedPacket58 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t,
            Series(d, 9, i => U8(d, 1 + i) * 0.4));
    }
    /// <summary>
    /// PID BF: nine percentages, (256x+y)/640 %. Nine values do not fit the eight bits of A, which
    /// is passed on as it is.
    /// </summary>
    internal partial class FixedPacket59 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t,
            Series(d, 9, i => U16(d, 1 + 2 * i) / 640));
    }
    /// <summary>
    /// PID C1: nine percentages, (256x+y)/640 %. Nine values do not fit the eight bits of A, which
    /// is passed on as it is.
    /// </summary>
    internal partial class FixedPacket60 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t,
            Series(d, 9, i => U16(d, 1 + 2 * i) / 640));
    }
    /// <summary>
    /// PID C2: nine energies, three bytes / 1000 kWh. Nine values do not fit the eight bits of A,
    /// which is passed on as it is.
    /// </summary>
    internal partial class FixedPacket61 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t,
            Series(d, 9, i => U24(d, 1 + 3 * i) / 1000));
    }
    /// <summary>PID C3: two percentages, 100x/255 %.</summary>
    internal partial class FixedPacket62 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), Pct(d, 1), Pct(d, 2));
    }
    /// <summary>PID C4: a time (four bytes, s) and a count (four bytes).</summary>
    internal partial class SizedPacket55 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U32(d, 0), U32(d, 4));
    }
    /// <summary>PID C5: two pressures, 0.079(256x+y) kPa.</summary>
    internal partial class FixedPacket63 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), U16(d, 1) * 0.079, U16(d, 3) * 0.079);
    }
    /// <summary>PID C6: a state bit and three two-bit states of B, three times (256x+y h).</summary>
    internal partial class FixedPacket64 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), Bits(d, 1, 0, 1), Bits(d, 1, 1, 2), Bits(d, 1, 3, 2), Bits(d, 1, 5, 2), U16(d, 2),
            U16(d, 4), U16(d, 6));
    }
    /// <summary>PID C7: distance, 256A+B km.</summary>
    internal partial class SizedPacket56 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U16(d, 0));
    }
    /// <summary>PID C8: three two-bit states of A.</summary>
    internal partial class SizedPacket57 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t,
            Bits(d, 0, 0, 2), Bits(d, 0, 2, 2), Bits(d, 0, 4, 2));
    }
    /// <summary>
    /// PID C9: four concentrations (100(256x+y)/65535 %) and four ratios (7.99(256x+y)/65535); A
    /// holds two state bits.
    /// </summary>
    internal partial class FixedPacket65 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t,
            Bits(d, 0, 0, 2), U16(d, 1) * 100 / 65535, U16(d, 3) * 100 / 65535, U16(d, 5) * 100 / 65535,
            U16(d, 7) * 100 / 65535, U16(d, 9) * 7.99 / 65535, U16(d, 11) * 7.99 / 65535,
            U16(d, 13) * 7.99 / 65535, U16(d, 15) * 7.99 / 65535);
    }
    /// <summary>PID CA: three times, 256x+y min.</summary>
    internal partial class FixedPacket66 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), U16(d, 1), U16(d, 3), U16(d, 5));
    }
    /// <summary>PID CB: two pressures, (256x+y)/100 kPa.</summary>
    internal partial class FixedPacket67 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), U16(d, 1) / 100, U16(d, 3) / 100);
    }
    /// <summary>PID CC: eight signed speeds, 256x+y rpm.</summary>
    internal partial class FixedPacket68 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            Series(d, 8, i => S16(d, 1 + 2 * i)));
    }
    /// <summary>PID CD: six signed and two unsigned torques, 256x+y Nm.</summary>
    internal partial class FixedPacket69 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), S16(d, 1), S16(d, 3), S16(d, 5), S16(d, 7), S16(d, 9), S16(d, 11), U16(d, 13),
            U16(d, 15));
    }
    /// <summary>PID 101: the six bytes of the answer as one number.</summary>
    internal partial class PayloadPacketVariant21 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U32(d, 0) * 65536 + U16(d, 4));
    }
    /// <summary>PID 102: eight counters.</summary>
    internal partial class OctetPacket1 {
        protected override SensorParameter OctetSource1 => Source(0);
        protected override SensorParameter OctetSource2 => Source(1);
        protected override SensorParameter OctetSource3 => Source(2);
        protected override SensorParameter OctetSource4 => Source(3);
        protected override SensorParameter OctetSource5 => Source(4);
        protected override SensorParameter OctetSource6 => Source(5);
        protected override SensorParameter OctetSource7 => Source(6);
        protected override SensorParameter OctetSource8 => Source(7);
        protected override SensorParameter OctetSource9 => Source(8);
    }
    /// <summary>PID 103: eight counters.</summary>
    internal partial class OctetPacket2 {
        protected override SensorParameter OctetSource1 => Source(0);
        protected override SensorParameter OctetSource2 => Source(1);
        protected override SensorParameter OctetSource3 => Source(2);
        protected override SensorParameter OctetSource4 => Source(3);
        protected override SensorParameter OctetSource5 => Source(4);
        protected override SensorParameter OctetSource6 => Source(5);
        protected override SensorParameter OctetSource7 => Source(6);
        protected override SensorParameter OctetSource8 => Source(7);
        protected override SensorParameter OctetSource9 => Source(8);
    }
    /// <summary>PID 104: eight counters.</summary>
    internal partial class OctetPacket3 {
        protected override SensorParameter OctetSource1 => Source(0);
        protected override SensorParameter OctetSource2 => Source(1);
        protected override SensorParameter OctetSource3 => Source(2);
        protected override SensorParameter OctetSource4 => Source(3);
        protected override SensorParameter OctetSource5 => Source(4);
        protected override SensorParameter OctetSource6 => Source(5);
        protected override SensorParameter OctetSource7 => Source(6);
        protected override SensorParameter OctetSource8 => Source(7);
        protected override SensorParameter OctetSource9 => Source(8);
    }
    /// <summary>PID 105: eight counters.</summary>
    internal partial class OctetPacket4 {
        protected override SensorParameter OctetSource1 => Source(0);
        protected override SensorParameter OctetSource2 => Source(1);
        protected override SensorParameter OctetSource3 => Source(2);
        protected override SensorParameter OctetSource4 => Source(3);
        protected override SensorParameter OctetSource5 => Source(4);
        protected override SensorParameter OctetSource6 => Source(5);
        protected override SensorParameter OctetSource7 => Source(6);
        protected override SensorParameter OctetSource8 => Source(7);
        protected override SensorParameter OctetSource9 => Source(8);
    }
    /// <summary>PID CE: signed pressures, (256x+y)/4 Pa and 2(256x+y) Pa, twice.</summary>
    internal partial class FixedPacket70 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), S16(d, 1) / 4, S16(d, 3) * 2, S16(d, 5) / 4, S16(d, 7) * 2);
    }
    /// <summary>PID CF: four temperatures, (256x+y)/10 - 40 °C.</summary>
    internal partial class FixedPacket71 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            Series(d, 4, i => Temp16(d, 1 + 2 * i)));
    }
    /// <summary>PID D0: a distance (256x+y km) and two energies ((256x+y)/10 kWh).</summary>
    internal partial class FixedPacket72 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), U16(d, 1), U16(d, 3) / 10, U16(d, 5) / 10);
    }
    /// <summary>PID D1: two powers of 50(256x+y) W.</summary>
    internal partial class SizedPacket58 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t,
            U16(d, 0) * 50, U16(d, 2) * 50);
    }
    /// <summary>PID D2: two percentages, 100x/255 %.</summary>
    internal partial class FixedPacket73 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), Pct(d, 1), Pct(d, 2));
    }
    /// <summary>PID D3: distance, four bytes / 10 km.</summary>
    internal partial class SizedPacket59 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U32(d, 0) / 10);
    }
    /// <summary>PID D4: cumulative energy rate, signed four bytes x 0.000001.</summary>
    internal partial class SizedPacket60 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, S32(d, 0) / 1000000);
    }
    /// <summary>
    /// PID D5: a voltage (0.05(256x+y) V), a flow (0.0005(256x+y)), a charge rate (0.02(256x+y))
    /// and an energy rate (four bytes / 10000).
    /// </summary>
    internal partial class FixedPacket74 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), U16(d, 1) * 0.05, U16(d, 3) * 0.0005, U16(d, 5) * 0.02, U32(d, 7) / 10000);
    }
    /// <summary>PID D6: count, 256A+B.</summary>
    internal partial class SizedPacket61 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U16(d, 0));
    }
    /// <summary>
    /// PID D7: a percentage (100B/255 %), a state byte and a mass flow (256D+E, scaled to
    /// 0-19276.5).
    /// </summary>
    internal partial class FixedPacket75 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Supported(d, t,
            U8(d, 0), Pct(d, 1), U8(d, 2), U16(d, 3) * 19276.5 / 65535);
    }
    /// <summary>PID D8: state, bit 0 of A.</summary>
    internal partial class SizedPacket62 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, Bits(d, 0, 0, 1));
    }
    /// <summary>PID D9: energy, four bytes / 1000 kWh.</summary>
    internal partial class SizedPacket63 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, U32(d, 0) / 1000);
    }
    /// <summary>PID DA: cumulative charge rate, signed four bytes x 0.000001.</summary>
    internal partial class SizedPacket64 {
        protected override SensorValue ComputeValue(byte[] d, DateTime t) => Values(t, S32(d, 0) / 1000000);
    }
}
