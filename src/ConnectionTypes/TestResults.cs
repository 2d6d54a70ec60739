using System;
using System.Collections.Generic;
using System.Globalization;
using AdapterProtocol;
using Core;
using Packets;

namespace ConnectionTypes
{
    /// <summary>
    /// A result of an on-board monitor's test (service 06): the monitor (OBDMID), the test (TID),
    /// the value and the limits it passes within, as the vehicle sent them.
    /// </summary>
    internal class TestResult
    {
        internal TestResult(byte monitor, byte test, int value, int minimum, int maximum)
        {
            Monitor = monitor;
            Test = test;
            Value = value;
            Minimum = minimum;
            Maximum = maximum;
        }

        internal byte Monitor { get; }

        internal byte Test { get; }

        internal int Value { get; }

        internal int Minimum { get; }

        internal int Maximum { get; }

        /// <summary>The test's name.</summary>
        internal string GetLabel() => EnumDisplay.GetDisplayName((SensorTestParameter)Test);

        /// <summary>The name of the monitor the test belongs to.</summary>
        internal string GetComponent() => EnumDisplay.GetDisplayName((MonitorId)Monitor);

        internal int GetScore() => Value;

        internal bool HasPassed() => Value >= Minimum && Value <= Maximum;

        /// <summary>The limits a value passes within.</summary>
        internal string GetPassedText() => string.Format(CultureInfo.InvariantCulture, "{0} - {1}", Minimum, Maximum);

        /// <summary>The limit the value went past, or nothing when it passed.</summary>
        internal string GetFailedText() => Value < Minimum ? "< " + Minimum : Value > Maximum ? "> " + Maximum : string.Empty;

        internal string GetComment() => string.Empty;

        /// <summary>
        /// Reads the results of every monitor the vehicle supports: each block of 32 OBDMIDs is
        /// asked for while the block before it says the next one exists, then each monitor's tests.
        /// Each answer holds records of nine bytes: OBDMID, TID, unit and scaling id, value,
        /// minimum and maximum (two bytes each).
        /// </summary>
        internal static List<TestResult> Read(AdapterSession session, int timeout)
        {
            var monitors = new List<int>();
            for (int block = 0; block <= 0xE0; block += 0x20)
            {
                byte[] answer = session.Request(new CommandMessage(0x06, (byte)block), timeout)[0];
                uint bits = answer.Length >= 6 ? (uint)(answer[2] << 24 | answer[3] << 16 | answer[4] << 8 | answer[5]) : 0;
                for (int bit = 1; bit < 32; bit++)
                    if ((bits & 1u << (32 - bit)) != 0)
                        monitors.Add(block + bit);
                if ((bits & 1) == 0)
                    break;
            }
            var results = new List<TestResult>();
            foreach (int monitor in monitors)
                foreach (byte[] answer in session.Request(new CommandMessage(0x06, (byte)monitor), timeout))
                    for (int at = 1; at + 9 <= answer.Length; at += 9)
                    {
                        int Word(int offset) => answer[at + offset] << 8 | answer[at + offset + 1];
                        results.Add(answer[at] <= (int)MonitorId.ExhaustGasMonitorBank2Sensor6
                            ? new TestResultO2(answer[at], answer[at + 1], Word(3), Word(5), Word(7))
                            : new TestResult(answer[at], answer[at + 1], Word(3), Word(5), Word(7)));
                    }
            return results;
        }
    }

    /// <summary>A test of an exhaust gas (oxygen) sensor monitor.</summary>
    internal class TestResultO2 : TestResult
    {
        internal TestResultO2(byte monitor, byte test, int value, int minimum, int maximum) : base(monitor, test, value, minimum, maximum)
        {
        }

        /// <summary>A sensor that has not run the test reports its value and limits as zero.</summary>
        internal bool IsTestAvailable() => Value != 0 || Minimum != 0 || Maximum != 0;
    }

    /// <summary>A test of an oxygen sensor that counts how often it passed and failed.</summary>
    internal class TidO2Result
    {
        private readonly string title;
        private readonly int passed;
        private readonly int failed;

        internal TidO2Result(string title, int passed, int failed)
        {
            this.title = title;
            this.passed = passed;
            this.failed = failed;
        }

        internal string GetTitle() => title;

        /// <summary>The share of runs that passed, in percent.</summary>
        internal int GetScore() => passed + failed == 0 ? 0 : 100 * passed / (passed + failed);

        internal bool IsPassed() => failed == 0;

        internal int GetPassedCount() => passed;

        internal int GetFailedCount() => failed;

        internal string GetComment() => string.Empty;
    }
}
