// Stand-in for the settings the adapter keeps in its own memory: its Bluetooth name and class of device, pairing
// prevention and the Bluetooth protocol it offers standard OBD apps (0 or 1 each), and when it sleeps and wakes up on
// the battery's voltage. A command alone reads a setting; the command, a space and a value
// writes it ("OK"), unless the value is not one the adapter takes ("?").
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Adapter
{
	public sealed class DeviceSettings
	{
		static readonly Dictionary<string, Regex> Valid = new Dictionary<string, Regex>(StringComparer.OrdinalIgnoreCase)
		{
			["STBTNAME"] = new Regex(@"^[\x20-\x7E]{1,32}$"),
			["STBTCOD"] = new Regex("^[0-9A-Fa-f]{6}$"),
			["STSLVLS"] = new Regex(@"^\d{1,2}\.\d{1,2}, ?\d{1,5}$"),
			["STSLVLW"] = new Regex(@"^\d{1,2}\.\d{1,2}, ?\d{1,5}$"),
			["STBTPP"] = new Regex("^[01]$"),
			["STBTPROT"] = new Regex("^[01]$"),
		};

		readonly object gate = new object();
		readonly Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
		{
			["STBTNAME"] = "OBDII", ["STBTCOD"] = "001F00", ["STSLVLS"] = "12.20, 600", ["STSLVLW"] = "13.20, 1",
			["STBTPP"] = "0", ["STBTPROT"] = "0",
		};

		/// <summary>The answer to a setting's command line, or null when the line is no setting's.</summary>
		public string Process(string line)
		{
			int space = line.IndexOf(' ');
			string name = space < 0 ? line : line.Substring(0, space);
			if (!Valid.TryGetValue(name, out Regex valid))
				return null;
			lock (gate)
			{
				if (space < 0)
					return values[name];
				string value = line.Substring(space + 1).Trim();
				if (!valid.IsMatch(value))
					return "?";
				values[name] = value;
				return "OK";
			}
		}
	}
}
