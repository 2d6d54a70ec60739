using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using ConnectionTypes;
using Core;
using Packets;
using Reporting;
using Reports;
using WelmeBex.Resources.General;

namespace AdapterProtocol
{
    /// <summary>
    /// A conversation with the adapter: opens the transport its settings name, sets the command
    /// interpreter up (reset, no echo, no linefeeds, no spaces, no headers, the command settings'
    /// timeout, protocol, their custom start-up sequence), finds the
    /// vehicle's protocol, and sends OBD-II requests as hex text, reading their answers back as
    /// bytes (ISO-TP messages of several frames joined).
    /// </summary>
    internal class AdapterSession : IDisposable
    {
        private const int CommandTimeout = 5000;
        private const int SearchTimeout = 20000;
        private const int VehicleSpeed = 0x0D;

        private readonly StatusNotifier notifier;
        private readonly StatusLogHandler log;
        private readonly Protocol.AdapterCommandSettings commands;
        private ConnectionMode mode;
        private ConnectionSettings settings;
        private AdapterConnection connection;
        private CommandChannel channel;
        private ObdProtocol protocol;
        private bool closing;

        /// <summary>Without command settings the session sends the fixed set-up alone.</summary>
        public AdapterSession(StatusNotifier notifier, StatusLogHandler log, Protocol.AdapterCommandSettings commands = null)
        {
            this.notifier = notifier;
            this.log = log;
            this.commands = commands;
        }

        /// <summary>
        /// Raised when the transport closes while the session is open.
        /// </summary>
        internal event EventHandler Lost;

        /// <summary>
        /// The protocol the adapter found the vehicle on; Auto until then.
        /// </summary>
        internal ObdProtocol Protocol
        {
            get { return protocol; }
        }

        internal AdapterConnection Connection
        {
            get { return connection; }
        }

        /// <summary>
        /// Without settings, Wi-Fi uses the default endpoint; other modes have none.
        /// </summary>
        public void Configure(ConnectionMode mode, ConnectionSettings settings)
        {
            this.mode = mode;
            this.settings = settings ?? (mode == ConnectionMode.Wifi ? IpEndpoint.CreateDefault() : null);
        }

        /// <summary>
        /// Opens the adapter; false when it cannot be reached or does not answer.
        /// </summary>
        public bool Connect()
        {
            try
            {
                Open(ObdProtocol.Auto, false);
                return true;
            }
            catch (BaseDeviceException)
            {
                Disconnect();
                return false;
            }
        }

        /// <summary>
        /// Opens the transport and sets the command interpreter up for the given protocol; with
        /// automaticSearch a protocol that fails falls back to the adapter's own search. An
        /// adapter that does not answer its set-up ends in an error-coded exception.
        /// </summary>
        internal void Open(ObdProtocol requested, bool automaticSearch)
        {
            if (settings == null)
            {
                throw new ErrorCodedDeviceException(Strings.ConnectionFailureText, string.Empty, ConnectionError.FailedToOpenCommunicationsWithAdapter);
            }
            notifier?.RaiseMessage(Strings.ConnectingText);
            connection = settings.CreateConnection(notifier);
            channel = new CommandChannel(connection, log);
            connection.Disconnected += OnDisconnected;
            connection.Connect();
            try
            {
                foreach (string setup in StartupSequence(requested, automaticSearch))
                {
                    if (commands == null || commands.IsSent(setup))
                    {
                        if (Command(setup) == "?")
                        {
                            commands?.Refused(setup);
                        }
                    }
                }
            }
            catch (BaseDeviceException e) when (!(e is ConnectingCanceledException))
            {
                throw new ErrorCodedDeviceException(Strings.ConnectionFailureText, connection.DeviceAddress, e,
                    e is ResponseTimeoutException ? ConnectionError.TimeoutConnectingToAdapter : ConnectionError.FailedToOpenCommunicationsWithAdapter);
            }
        }

        /// <summary>
        /// The set-up commands in order. The command timeout is kept in milliseconds (the ELM327's
        /// own default, 200) and the adapter takes it in units of 4 ms; the custom start-up
        /// sequence comes last, while it is used.
        /// </summary>
        private List<string> StartupSequence(ObdProtocol requested, bool automaticSearch)
        {
            var sequence = new List<string> { "ATZ", "ATE0", "ATL0", "ATS0", "ATH0" };
            if (commands != null)
            {
                sequence.Add("ATST" + Math.Clamp(commands.GetELMCommandTimeout() / 4, 1, 0xFF).ToString("X2", CultureInfo.InvariantCulture));
            }
            string number = ((int)requested).ToString("X", CultureInfo.InvariantCulture);
            sequence.Add(requested != ObdProtocol.Auto && automaticSearch ? "ATSPA" + number : "ATSP" + number);
            if (commands != null && commands.GetUseCustomStartupSequence())
            {
                sequence.AddRange(commands.GetCustomStartupSequence());
            }
            return sequence;
        }

        /// <summary>
        /// Reaches the vehicle: the first request makes the adapter search its protocol, which is
        /// then read back. A vehicle that does not answer ends in an error-coded exception.
        /// </summary>
        internal void ConnectVehicle()
        {
            notifier?.RaiseMessage(Strings.ConnectingToYourVehiclePleaseWaitText);
            try
            {
                Request(new StartMessage(0), SearchTimeout);
            }
            catch (BaseDeviceException e) when (!(e is ConnectingCanceledException))
            {
                throw new ErrorCodedDeviceException(Strings.ConnectionFailureText, connection.DeviceAddress, e, ConnectionError.UnableToConnectToVehicle);
            }
            string number = Command("ATDPN").TrimStart('A');
            int value;
            if (int.TryParse(number, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
            {
                protocol = (ObdProtocol)value;
            }
        }

        /// <summary>
        /// The adapter's serial number, or null when its interpreter has none.
        /// </summary>
        public string GetSerialNumber()
        {
            string answer = Command("STSN");
            return answer == "?" ? null : answer;
        }

        /// <summary>
        /// The firmware version the extended interpreter gives after its name (" v4.3.0"), or empty.
        /// </summary>
        internal string GetFirmwareSuffix()
        {
            string answer = Command("STI");
            int v = answer.LastIndexOf(" v", StringComparison.Ordinal);
            return v < 0 ? string.Empty : answer.Substring(v);
        }

        /// <summary>A setting the adapter keeps: its command alone reads it.</summary>
        internal string ReadSetting(string command)
        {
            return Command(command);
        }

        /// <summary>Writes a setting the adapter keeps (its command, a space, the value); false when the adapter refuses the value.</summary>
        internal bool WriteSetting(string command, string value)
        {
            return Command(command + " " + value) == "OK";
        }

        /// <summary>Resets the adapter (its interpreter's reset command).</summary>
        internal void Reset()
        {
            Command("ATZ");
        }

        /// <summary>
        /// The kind of adapter: Generic when the interpreter does not know the extended
        /// identification commands; otherwise the kind whose description begins its device
        /// identifier, else the extended interpreter's generic kind.
        /// </summary>
        public HardwareKind GetDeviceType()
        {
            if (Command("STI") == "?")
            {
                return HardwareKind.Generic;
            }
            string identifier = Command("STDI");
            foreach (HardwareKind kind in Enum.GetValues(typeof(HardwareKind)).Cast<HardwareKind>().OrderByDescending(k => Description(k).Length))
            {
                if (identifier.StartsWith(Description(kind), StringComparison.OrdinalIgnoreCase))
                {
                    return kind;
                }
            }
            return HardwareKind.STNGeneric;
        }

        /// <summary>
        /// The parameters the vehicle reports as supported: each block of 32 service 01 numbers
        /// is asked for while the block before it says the next one exists.
        /// </summary>
        internal List<PID> GetSupportedPids()
        {
            var supported = new List<PID>();
            for (int block = 0; block <= 0xE0; block += 0x20)
            {
                uint bits = 0;
                foreach (byte[] message in Request(new StartMessage((byte)block), CommandTimeout))
                {
                    if (message.Length >= 6)
                    {
                        bits |= (uint)(message[2] << 24 | message[3] << 16 | message[4] << 8 | message[5]);
                    }
                }
                supported.AddRange(BitFlagDecoder<PID>.FromWord(bits, block).Where(pid => !supported.Contains(pid)));
                if ((bits & 1) == 0)
                {
                    break;
                }
            }
            return supported;
        }

        /// <summary>
        /// Reads a service 01 parameter and decodes the first answer with its decoder.
        /// </summary>
        internal SensorValue Read(ParameterDefinition parameter, UnitSystem units)
        {
            byte[] message = Request(new StartMessage(parameter), CommandTimeout)[0];
            SensorValue value = parameter.Decoder.ParseBytes(message.Skip(2).ToArray(), DateTime.Now, units);
            if (parameter.SensorNumber == VehicleSpeed && value.Values.Count > 0)
            {
                Speed = value.Values[0].Value;
            }
            return value;
        }

        /// <summary>
        /// The vehicle's speed as last read, or null before it is read.
        /// </summary>
        internal double? Speed { get; private set; }

        /// <summary>
        /// The vehicle identification number (service 09, info type 02): the characters after
        /// each message's counter, joined.
        /// </summary>
        internal string ReadVin()
        {
            var text = new StringBuilder();
            foreach (byte[] message in Request(new AckMessage(0x02), CommandTimeout))
            {
                text.Append(Encoding.ASCII.GetString(message.Skip(3).Where(b => b > ' ' && b < 127).ToArray()));
            }
            return text.ToString();
        }

        /// <summary>
        /// Sends a request and returns each message of the answer (from the service byte on).
        /// NO DATA ends in <see cref="NoDataReceivedException"/>, a command the adapter does not
        /// know in <see cref="ProtocolErrorException"/>, a bus error in
        /// <see cref="DeviceMessageException"/>, and a negative response in
        /// <see cref="ResponseDataException"/>.
        /// </summary>
        internal List<byte[]> Request(CommandMessage request, int timeout)
        {
            List<string> lines = Send(request.ToString(), timeout);
            // Each message with the length its first line gave (several frames), or -1.
            var messages = new List<KeyValuePair<List<byte>, int>>();
            foreach (string text in lines)
            {
                string line = CommandChannel.Compact(text);
                if (line == "NODATA")
                {
                    throw new NoDataReceivedException();
                }
                if (line == "?")
                {
                    throw new ProtocolErrorException(request.ToString());
                }
                if (line.StartsWith("SEARCHING", StringComparison.Ordinal) || line.StartsWith("BUSINIT", StringComparison.Ordinal) && !line.Contains("ERROR"))
                {
                    continue;
                }
                if (line.Length == 3 && IsHex(line))
                {
                    messages.Add(new KeyValuePair<List<byte>, int>(new List<byte>(), int.Parse(line, NumberStyles.HexNumber)));
                }
                else if (line.Length > 2 && line[1] == ':' && IsBytes(line.Substring(2)) && messages.Count > 0 && messages[^1].Value >= 0)
                {
                    messages[^1].Key.AddRange(Convert.FromHexString(line.Substring(2)));
                }
                else if (IsBytes(line))
                {
                    messages.Add(new KeyValuePair<List<byte>, int>(new List<byte>(Convert.FromHexString(line)), -1));
                }
                else
                {
                    throw new DeviceMessageException(text);
                }
            }
            var result = new List<byte[]>();
            foreach (KeyValuePair<List<byte>, int> message in messages)
            {
                byte[] bytes = (message.Value < 0 ? message.Key : message.Key.Take(message.Value)).ToArray();
                if (bytes.Length > 0 && bytes[0] == 0x7F)
                {
                    throw new ResponseDataException(Convert.ToHexString(bytes));
                }
                result.Add(bytes);
            }
            if (result.Count == 0)
            {
                throw new NoDataReceivedException();
            }
            return result;
        }

        public void Disconnect()
        {
            AdapterConnection open = connection;
            connection = null;
            if (open != null)
            {
                closing = true;
                open.Dispose();
            }
        }

        /// <summary>
        /// Ends a command that is waiting, so a connection under way stops with
        /// <see cref="ConnectingCanceledException"/>.
        /// </summary>
        internal void Cancel()
        {
            channel?.Cancel();
        }

        public void Dispose()
        {
            Disconnect();
        }

        /// <summary>
        /// An adapter command whose answer is one line.
        /// </summary>
        private string Command(string command)
        {
            List<string> lines = Send(command, CommandTimeout);
            return lines.Count == 0 ? string.Empty : lines[^1];
        }

        private List<string> Send(string command, int timeout)
        {
            if (channel == null || connection == null)
            {
                throw new NotConnectedException();
            }
            return channel.Send(command, timeout);
        }

        private void OnDisconnected(object sender, EventArgs e)
        {
            if (!closing)
            {
                Lost?.Invoke(this, EventArgs.Empty);
            }
        }

        private static bool IsHex(string text)
        {
            return text.Length > 0 && text.All(Uri.IsHexDigit);
        }

        private static bool IsBytes(string text)
        {
            return text.Length % 2 == 0 && IsHex(text);
        }

        internal static string Description(HardwareKind kind)
        {
            var attribute = (DescriptionAttribute)Attribute.GetCustomAttribute(typeof(HardwareKind).GetField(kind.ToString()), typeof(DescriptionAttribute));
            return attribute == null ? kind.ToString() : attribute.Description;
        }
    }
}
