// Stand-in for the adapter's command interpreter: the ELM327 text protocol (AT and ST commands, OBD requests) of one connection.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Adapter
{
	/// <summary>
	/// The settings and answers of one connection. Each command line (without its carriage
	/// return) goes to <see cref="Process"/>, which returns everything the adapter sends back:
	/// the echo, the answer lines and the "&gt;" prompt. The car speaks ISO 15765-4 CAN 11/500.
	/// </summary>
	public sealed class Elm327Session
	{
		const string Id = "ELM327 v1.5";
		const int CarProtocol = 6;

		static readonly string[] Protocols =
		{
			"AUTO", "SAE J1850 PWM", "SAE J1850 VPW", "ISO 9141-2", "ISO 14230-4 (KWP 5BAUD)", "ISO 14230-4 (KWP FAST)",
			"ISO 15765-4 (CAN 11/500)", "ISO 15765-4 (CAN 29/500)", "ISO 15765-4 (CAN 11/250)", "ISO 15765-4 (CAN 29/250)",
			"SAE J1939 (CAN 29/250)", "USER1 (CAN 11/125)", "USER2 (CAN 11/50)"
		};

		/// <summary>
		/// These commands answer OK but change nothing here, unlike a real ELM327, where they set
		/// timing, memory, CAN filters and similar.
		/// </summary>
		static readonly Regex Accepted = new Regex("^(M[01]|AT[012]|ST[0-9A-F]{2}|R[01]|CFC[01]|D[01]|V[01]|AL|NL|PC|LP|CRA[0-9A-FX]{3}|CF[0-9A-F]{3}|CM[0-9A-F]{3}|AR)$");

		readonly Car car;
		readonly DeviceSettings settings;
		bool echo, linefeeds, spaces, headers, formatting, auto, found;
		int protocol, storedProtocol;
		bool storedAuto = true;
		string header, last;

		public Elm327Session(Car car, DeviceSettings settings = null)
		{
			this.car = car;
			this.settings = settings ?? new DeviceSettings();
			Reset();
		}

		void Reset()
		{
			echo = spaces = formatting = true;
			linefeeds = headers = found = false;
			header = "7DF";
			protocol = storedProtocol;
			auto = storedAuto;
		}

		/// <summary>Runs one command line and returns the adapter's whole output for it.</summary>
		public string Process(string line)
		{
			var output = new StringBuilder();
			if (echo)
				output.Append(line).Append('\r');
			string command = new string(line.Where(c => c > ' ').ToArray()).ToUpperInvariant();
			string setting = settings.Process(line.Trim());
			if (command.Length == 0)
				command = last;
			else
				last = command;
			if (setting != null)
				output.Append(setting).Append("\r\r");
			else if (command != null)
				output.Append(Execute(command)).Append("\r\r");
			output.Append('>');
			return linefeeds ? output.Replace("\r", "\r\n").ToString() : output.ToString();
		}

		string Execute(string command)
		{
			if (command.StartsWith("AT", StringComparison.Ordinal))
				return At(command.Substring(2));
			if (command.StartsWith("ST", StringComparison.Ordinal))
				return command == "STI" ? "STN1110 v4.3.0" : command == "STDI" ? "OBDII SIM r1.0" : command == "STSN" ? "110012345678" : "?";
			return Request(command);
		}

		static bool Flag(string c, string name, ref bool field)
		{
			if (c.Length != name.Length + 1 || !c.StartsWith(name, StringComparison.Ordinal) || (c[^1] != '0' && c[^1] != '1'))
				return false;
			field = c[^1] == '1';
			return true;
		}

		string At(string c)
		{
			switch (c)
			{
				case "Z":
				case "WS":
					Reset();
					return "\r\r" + Id;
				case "D":
					Reset();
					return "OK";
				case "I": return Id;
				case "@1": return "OBDII to RS232 Interpreter";
				case "@2": return "SIM-OBD-000001";
				case "RV": return car.Volts.ToString("0.0", CultureInfo.InvariantCulture) + "V";
				case "IGN": return "ON";
				case "DP":
					if (!auto)
						return Protocols[protocol];
					return protocol == 0 ? "AUTO" : "AUTO, " + Protocols[protocol];
				case "DPN": return (auto && protocol != 0 ? "A" : "") + protocol.ToString("X");
			}
			if (Flag(c, "E", ref echo) || Flag(c, "L", ref linefeeds) || Flag(c, "S", ref spaces) || Flag(c, "H", ref headers) || Flag(c, "CAF", ref formatting))
				return "OK";
			var m = Regex.Match(c, "^(SP|TP)(A?)([0-9A-C])$");
			if (m.Success)
			{
				protocol = Convert.ToInt32(m.Groups[3].Value, 16);
				auto = protocol == 0 || m.Groups[2].Length > 0;
				found = false;
				if (m.Groups[1].Value == "SP")
				{
					storedProtocol = protocol;
					storedAuto = auto;
				}
				return "OK";
			}
			m = Regex.Match(c, "^SH([0-9A-F]{3}|[0-9A-F]{6})$");
			if (m.Success)
			{
				header = m.Groups[1].Value;
				return "OK";
			}
			return Accepted.IsMatch(c) ? "OK" : "?";
		}

		/// <summary>An OBD request in hex, with an optional trailing digit giving the number of replies to wait for.</summary>
		string Request(string hex)
		{
			if (!hex.All(Uri.IsHexDigit) || hex.Length < 2)
				return "?";
			// The reply-count digit is dropped unused here; a real adapter stops waiting once that
			// many replies have come.
			if (hex.Length % 2 == 1)
				hex = hex.Substring(0, hex.Length - 1);
			var request = Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(2 * i, 2), 16)).ToArray();
			if (request.Length > 7)
				return "?";
			string prefix = "";
			if (auto && !found)
			{
				if (protocol != CarProtocol)
					prefix = "SEARCHING...\r";
				protocol = CarProtocol;
				found = true;
			}
			else if (protocol != CarProtocol)
				return protocol >= 3 && protocol <= 5 ? "BUS INIT: ...ERROR" : "NO DATA";
			byte[] reply = header == "7DF" || header == "7E0" ? car.Respond(request) : null;
			return prefix + (reply == null ? "NO DATA" : Format(reply));
		}

		string Hex(IEnumerable<byte> bytes) => string.Join(spaces ? " " : "", bytes.Select(b => b.ToString("X2")));

		/// <summary>Prints a reply as the adapter does: ISO-TP frames from 7E8, shown raw with headers or without formatting.</summary>
		string Format(byte[] reply)
		{
			var frames = new List<byte[]>();
			if (reply.Length <= 7)
				frames.Add(new[] { (byte)reply.Length }.Concat(reply).ToArray());
			else
			{
				frames.Add(new[] { (byte)(0x10 | reply.Length >> 8), (byte)reply.Length }.Concat(reply.Take(6)).ToArray());
				for (int at = 6, seq = 1; at < reply.Length; at += 7, seq++)
					frames.Add(new[] { (byte)(0x20 | seq & 0x0F) }.Concat(reply.Skip(at).Take(7)).ToArray());
			}
			if (headers || !formatting)
				return string.Join("\r", frames.Select(f => (headers ? "7E8" + (spaces ? " " : "") : "") + Hex(f.Concat(new byte[8 - f.Length]))));
			if (frames.Count == 1)
				return Hex(reply);
			string sep = spaces ? " " : "";
			return reply.Length.ToString("X3") + "\r" + string.Join("\r", frames.Select((f, i) => $"{i & 0x0F:X}:{sep}{Hex(f.Skip(i == 0 ? 2 : 1))}"));
		}
	}
}
