using System;
using System.Collections.Generic;
using System.Linq;
using Core;
using Xunit;

namespace App.Tests
{
	/// <summary>
	/// Answers as the adapter gives them (the payload after the service and PID bytes), read
	/// through the decoder the parameter table holds for the PID.
	/// </summary>
	public class DecoderTests
	{
		private static SensorValue Decode(int pid, params byte[] payload)
		{
			return ParameterTable.Find(PID.Standard, pid, 0).Decoder.ParseBytes(payload, DateTime.Now, UnitSystem.Primary);
		}

		[Fact]
		public void EngineSpeedIsAQuarterOfTheTwoBytes()
		{
			// 0x1AF8 = 6904, and 6904 / 4 = 1726 rpm.
			TimedReading rpm = Decode(0x0C, 0x1A, 0xF8).Single();

			Assert.Equal(1726d, rpm.NumericValue);
			Assert.Same(ParameterTable.Find(PID.Standard, 0x0C, 0), rpm.Id);
		}

		[Fact]
		public void CoolantTemperatureIsAMinus40AndShowsInTheAlternateUnits()
		{
			SensorValue coolant = ParameterTable.Find(PID.Standard, 0x05, 0).Decoder.ParseBytes(new byte[] { 0x7B }, DateTime.Now, UnitSystem.Alternate);
			FormattedReading reading = (FormattedReading)coolant.Single();

			// 0x7B = 123, and 123 - 40 = 83 °C; 83 × 1.8 + 32 = 181.4 °F.
			Assert.Equal(83d, reading.NumericValue);
			Assert.Equal(181.4, reading.DisplayValue, 6);
		}

		[Fact]
		public void SupportedPidBitmapListsTheParametersOfEachSetBit()
		{
			List<PID> supported = BitFlagDecoder<PID>.FromBytesAt0(new byte[] { 0xBE, 0x1F, 0xA8, 0x13 });

			// The first byte's top bit is PID 01: 0xBE = 10111110 gives 01 and 03 to 07, and 0x13
			// in the last byte gives 1C, 1F and 20.
			Assert.Equal(new[] { 0x01, 0x03, 0x04, 0x05, 0x06, 0x07, 0x0C, 0x0D, 0x0E, 0x0F, 0x10, 0x11, 0x13, 0x15, 0x1C, 0x1F, 0x20 },
				supported.Cast<ParameterDefinition>().Select(p => p.SensorNumber).Distinct());
			// PIDs 03, 06, 07 and 15 each carry two values.
			Assert.Equal(21, supported.Count);
			Assert.Equal(new[] { 0, 1 }, supported.Cast<ParameterDefinition>().Where(p => p.SensorNumber == 0x15).Select(p => p.Position));
		}

		[Fact]
		public void OxygenSensorGivesVoltageAndTrimUnlessTheTrimByteIsFF()
		{
			SensorValue both = Decode(0x14, 0x80, 0x7F);
			SensorValue voltageOnly = Decode(0x14, 0x80, 0xFF);

			// 0x80 = 128 × 0.005 = 0.64 V; 0x7F = 127 gives 127 / 1.28 - 100 = -0.78125 %.
			Assert.Equal(new[] { 0.64, -0.78125 }, both.Values.Select(v => v.Value));
			Assert.Equal(new[] { 0, 1 }, both.Values.Select(v => ((ParameterDefinition)v.Key).Position));
			Assert.Equal(new[] { 0.64 }, voltageOnly.Values.Select(v => v.Value));
		}

		[Fact]
		public void UnsupportedValuesOfASupportBytePidAreLeftOut()
		{
			// PID 66: byte A bit 0 supports mass air flow sensor A only.
			SensorValue maf = Decode(0x66, 0x01, 0x0C, 0x80, 0x0D, 0x00);

			// The 100 is sensor A: 0x0C80 = 3200, and 3200 / 32 = 100; sensor B's bytes give
			// nothing.
			Assert.Equal(new[] { 1d, 100d }, maf.Values.Select(v => v.Value));
		}

		[Fact]
		public void StateValuesShowTheirResourceText()
		{
			Assert.Equal("Gasoline", Decode(0x51, 0x01).Single().ToString());
		}

		[Fact]
		public void MonitorStatusGivesLampAndCodeCount()
		{
			string expected = WelmeBex.Resources.General.Strings.MILOnText + ", " + WelmeBex.Resources.General.Strings.NumberOfTroubleCodesText + ": 2";

			// 0x82: the top bit puts the lamp on, and the low seven bits count 2 codes.
			Assert.Equal(expected, Decode(0x01, 0x82, 0x07, 0x65, 0x00).Single().ToString());
		}

		[Fact]
		public void TroubleCodesAreReadFromCanAndPaddedAnswers()
		{
			// The CAN answer starts with its code count, 3. The top two bits of each pair pick the
			// letter: 0x9234 is B1234 and 0xC123 is U0123. Zero pairs of the padded answer give no
			// code.
			TroubleCodeList can = TroubleCodeStatus.Parse(new byte[] { 0x03, 0x01, 0x33, 0x92, 0x34, 0xC1, 0x23 }, TroubleCodeStatus3.Stored, new MacAddress(0x7E8));
			TroubleCodeList padded = TroubleCodeStatus.Parse(new byte[] { 0x01, 0x33, 0x00, 0x00, 0x00, 0x00 }, TroubleCodeStatus3.Pending, new MacAddress(0x10));

			Assert.Equal(new[] { "P0133", "B1234", "U0123" }, can.Select(c => c.DisplayCode));
			Assert.Equal(new[] { TroubleCodeType.PowerTrain, TroubleCodeType.Body, TroubleCodeType.Network }, can.Select(c => c.CodeType));
			Assert.Equal("P0133", padded.Single().DisplayCode);
			Assert.Equal(TroubleCodeStatus3.Pending, padded.Single().StorageStatus);
		}

		[Fact]
		public void AdapterVoltageIsReadFromItsText()
		{
			PacketParameter voltage = new ConfigurationHolder().DefaultReading;

			TimedReading reading = voltage.Decoder.ParseBytes(System.Text.Encoding.ASCII.GetBytes("12.6V"), DateTime.Now, UnitSystem.Primary).Single();

			Assert.Equal(12.6, reading.NumericValue);
			Assert.Same(voltage, reading.Id);
		}

		[Fact]
		public void TooShortAnswerIsRejected()
		{
			// Engine speed needs two bytes; one is too few.
			Assert.Throws<ResponseDataException>(() => Decode(0x0C, 0x1A));
		}
	}
}
