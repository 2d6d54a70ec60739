// Stand-in for the car behind the adapter: one simulated petrol car (engine control module 7E8) answering OBD-II requests.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace Adapter
{
	/// <summary>
	/// One petrol car whose engine started when the car was made: it idles for 20 s, then drives
	/// in town (speeding up, cruising, stopping every 4 minutes). Live values are computed from the
	/// seconds since the engine started; distances and fuel are summed as time passes. The car
	/// answers OBD-II requests (service byte first) with the reply bytes, or null when it stays silent.
	/// Lock the car when changing its lists while clients are connected.
	/// </summary>
	public sealed class Car
	{
		const double Ambient = 18, TankLiters = 50, FrameTime = 150;

		/// <summary>Monitors of a spark-ignition engine (PID 01 byte C bits) and the seconds each needs to complete.</summary>
		static readonly (int Bit, double After)[] Monitors = { (0x01, 300), (0x04, 7200), (0x20, 120), (0x40, 60), (0x80, 240) };

		static readonly int[] Pids = { 0x01, 0x03, 0x04, 0x05, 0x06, 0x07, 0x0B, 0x0C, 0x0D, 0x0E, 0x0F, 0x10, 0x11, 0x13, 0x14, 0x15, 0x1C, 0x1F,
			0x21, 0x2F, 0x30, 0x31, 0x33, 0x3C, 0x41, 0x42, 0x46, 0x4D, 0x4E, 0x51, 0x5C, 0xA6 };

		static readonly int[] FramePids = { 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x0B, 0x0C, 0x0D, 0x0E, 0x0F, 0x11 };

		static readonly int[] InfoTypes = { 0x02, 0x04, 0x06, 0x08, 0x0A };

		readonly Stopwatch clock = Stopwatch.StartNew();
		double offset, last, tripKm, fuelLiters = 32, clearedAt = -5400, kmSinceClear = 1534.2, milKm = 12.4, milSeconds = 1800;
		int warmups = 37;
		bool warmedUp;

		public string Vin { get; set; } = "1SXAB12C3LS123456";

		public List<string> Stored { get; } = new List<string> { "P0301", "P0420" };

		public List<string> Pending { get; } = new List<string> { "P0171" };

		public List<string> Permanent { get; } = new List<string> { "P0420" };

		public List<string> CalibrationIds { get; } = new List<string> { "SIMECM-A1B2C3D4", "SIMECM-PATCH027" };

		public List<uint> Cvns { get; } = new List<uint> { 0x1A2B3C4D, 0x5E6F7081 };

		public double OdometerKm { get; set; } = 48213.6;

		/// <summary>Mode 06 results: OBDMID, test id, unit and scaling id, value, minimum, maximum.</summary>
		public List<(byte Mid, byte Tid, byte Unit, ushort Value, ushort Min, ushort Max)> Tests { get; } = new List<(byte, byte, byte, ushort, ushort, ushort)>
		{
			(0x01, 0x01, 0x0A, 3689, 3279, 4098), (0x01, 0x05, 0x10, 62, 0, 200), (0x01, 0x06, 0x10, 58, 0, 200),
			(0x21, 0x80, 0x01, 288, 0, 256), (0x31, 0x80, 0x01, 412, 150, 1000), (0x3C, 0x80, 0x01, 35, 0, 100), (0x3D, 0x80, 0x01, 21, 0, 60),
			(0xA1, 0x0B, 0x24, 9, 0, 65535), (0xA1, 0x0C, 0x24, 53, 0, 65535), (0xA2, 0x0B, 0x24, 8, 0, 20), (0xA2, 0x0C, 0x24, 47, 0, 20),
			(0xA3, 0x0B, 0x24, 0, 0, 20), (0xA3, 0x0C, 0x24, 1, 0, 20), (0xA4, 0x0B, 0x24, 1, 0, 20), (0xA4, 0x0C, 0x24, 0, 0, 20),
			(0xA5, 0x0B, 0x24, 0, 0, 20), (0xA5, 0x0C, 0x24, 0, 0, 20)
		};

		/// <summary>In-use performance counters (infotype 08, spark ignition order: OBDCOND, IGNCNTR, then completion/condition pairs).</summary>
		public ushort[] InUseCounters { get; } = { 412, 1207, 389, 402, 0, 0, 376, 398, 0, 0, 214, 380, 0, 0, 96, 390, 301, 398, 0, 0 };

		/// <summary>Seconds since the engine started.</summary>
		public double Seconds => clock.Elapsed.TotalSeconds + offset;

		public bool Mil => Stored.Count > 0;

		/// <summary>Moves the car's clock on, as if it had driven that long.</summary>
		public void Advance(double seconds)
		{
			lock (this) offset += seconds;
		}

		/// <summary>Voltage at the diagnostic socket (the alternator charges while the engine runs).</summary>
		public double Volts
		{
			get { double t = Seconds; return 14.15 + 0.08 * Math.Sin(0.9 * t) + 0.03 * Math.Sin(7.1 * t); }
		}

		static double Smooth(double x) => x <= 0 ? 0 : x >= 1 ? 1 : x * x * (3 - 2 * x);

		static double Clamp(double v, double lo, double hi) => Math.Max(lo, Math.Min(hi, v));

		static double Speed(double t)
		{
			double u = t - 20;
			if (u <= 0)
				return 0;
			double c = u % 240;
			double e = c < 200 ? Smooth(c / 15) : 1 - Smooth((c - 200) / 15);
			return e * (50 + 20 * Math.Sin(2 * Math.PI * t / 97) + 8 * Math.Sin(2 * Math.PI * t / 31));
		}

		static double Accel(double t) => Speed(t + 0.5) - Speed(t - 0.5);

		static double Rpm(double t)
		{
			double v = Speed(t);
			double ratio = v < 15 ? 110 : v < 30 ? 65 : v < 50 ? 45 : v < 70 ? 34 : 28;
			double idle = 780 + 250 * Math.Exp(-t / 60) + 12 * Math.Sin(2.1 * t) + 5 * Math.Sin(5.3 * t);
			return Math.Max(idle, v * ratio);
		}

		static double Load(double t) => Clamp(19 + 0.22 * Speed(t) + 9 * Accel(t) + 0.6 * Math.Sin(1.7 * t), 8, 95);

		static double Throttle(double t) => Clamp(14.1 + 0.12 * Speed(t) + 6 * Accel(t), 14.1, 90);

		static double Maf(double t) => Rpm(t) * Load(t) / 6000;

		static double Warm(double t, double to, double tau) => Ambient + (to - Ambient) * (1 - Math.Exp(-t / tau));

		static bool ClosedLoop(double t) => t >= 40 && Accel(t) > -3;

		static double ShortTrim(double t) => ClosedLoop(t) ? 2.5 * Math.Sin(1.3 * t) + Math.Sin(3.7 * t) : 0;

		static int FuelSystem(double t) => t < 40 ? 0x01 : ClosedLoop(t) ? 0x02 : 0x04;

		/// <summary>Sums distance, fuel, time with the MIL on and warm-ups up to now.</summary>
		void Update()
		{
			double now = Seconds;
			while (last < now)
			{
				double dt = Math.Min(1, now - last), mid = last + dt / 2, km = Speed(mid) * dt / 3600;
				tripKm += km;
				kmSinceClear += km;
				if (Mil)
				{
					milKm += km;
					milSeconds += dt;
				}
				fuelLiters = Math.Max(2, fuelLiters - Maf(mid) / 14.7 / 745 * dt);
				last += dt;
			}
			if (!warmedUp && Warm(now, 90, 240) >= 70)
			{
				warmedUp = true;
				warmups = Math.Min(255, warmups + 1);
			}
		}

		int Incomplete(double since) => Monitors.Where(m => since < m.After).Aggregate(0, (a, m) => a | m.Bit);

		static byte B(double v) => (byte)Clamp(Math.Round(v), 0, 255);

		static byte[] W(double v)
		{
			int x = (int)Clamp(Math.Round(v), 0, 65535);
			return new[] { (byte)(x >> 8), (byte)x };
		}

		static byte Pct(double v) => B(v * 255 / 100);

		static byte Temp(double c) => B(c + 40);

		static byte Trim(double pct) => B(128 + pct * 1.28);

		/// <summary>Bitmap of the supported numbers base+1 … base+32; the last bit says a further block exists.</summary>
		static byte[] Bitmap(int first, IEnumerable<int> set)
		{
			uint bits = 0;
			foreach (int n in set)
				if (n > first && n <= first + 32)
					bits |= 1u << (32 - (n - first));
				else if (n > first + 32)
					bits |= 1;
			return new[] { (byte)(bits >> 24), (byte)(bits >> 16), (byte)(bits >> 8), (byte)bits };
		}

		static byte[] Code(string dtc)
		{
			int hi = ("PCBU".IndexOf(char.ToUpperInvariant(dtc[0])) << 6) | (Convert.ToInt32(dtc.Substring(1, 2), 16) & 0x3F);
			return new[] { (byte)hi, Convert.ToByte(dtc.Substring(3, 2), 16) };
		}

		/// <summary>Data bytes of a service 01 PID at time t, or null when the car does not support it.</summary>
		byte[] Data(int pid, double t)
		{
			if (pid % 32 == 0 && pid <= 0xE0)
				return pid == 0 || Pids.Any(p => p > pid) ? Bitmap(pid, Pids) : null;
			switch (pid)
			{
				case 0x01: return new[] { (byte)((Mil ? 0x80 : 0) | Math.Min(Stored.Count, 127)), (byte)0x07, (byte)0xE5, (byte)Incomplete(t - clearedAt) };
				case 0x03: return new[] { (byte)FuelSystem(t), (byte)0 };
				case 0x04: return new[] { Pct(Load(t)) };
				case 0x05: return new[] { Temp(Warm(t, 90, 240)) };
				case 0x06: return new[] { Trim(ShortTrim(t)) };
				case 0x07: return new[] { Trim(7.8) };
				case 0x0B: return new[] { B(27 + 0.75 * Load(t)) };
				case 0x0C: return W(Rpm(t) * 4);
				case 0x0D: return new[] { B(Speed(t)) };
				case 0x0E: return new[] { B((6 + Rpm(t) / 300 - 0.08 * Load(t) + 64) * 2) };
				case 0x0F: return new[] { Temp(Ambient + 6 + 5 * (1 - Math.Exp(-t / 300)) - 0.04 * Speed(t)) };
				case 0x10: return W(Maf(t) * 100);
				case 0x11: return new[] { Pct(Throttle(t)) };
				case 0x13: return new byte[] { 0x03 };
				case 0x14: return new[] { B((t < 40 ? 0.45 : ClosedLoop(t) ? 0.45 + 0.38 * Math.Sin(4.4 * t) : 0.05) / 0.005), Trim(ShortTrim(t)) };
				case 0x15: return new[] { B((0.68 + 0.03 * Math.Sin(0.4 * t)) / 0.005), (byte)0xFF };
				case 0x1C: return new byte[] { 0x01 };
				case 0x1F: return W(t);
				case 0x21: return W(milKm);
				case 0x2F: return new[] { Pct(fuelLiters / TankLiters * 100) };
				case 0x30: return new[] { (byte)warmups };
				case 0x31: return W(kmSinceClear);
				case 0x33: return new byte[] { 101 };
				case 0x3C: return W((300 + 420 * (1 - Math.Exp(-t / 200)) + 1.5 * Speed(t) + 40) * 10);
				case 0x41: return new[] { (byte)0, (byte)0x07, (byte)0xE5, (byte)Incomplete(t) };
				case 0x42: return W(Volts * 1000);
				case 0x46: return new[] { Temp(Ambient) };
				case 0x4D: return W(milSeconds / 60);
				case 0x4E: return W((t - clearedAt) / 60);
				case 0x51: return new byte[] { 0x01 };
				case 0x5C: return new[] { Temp(Warm(t, 96, 420)) };
				case 0xA6:
					uint odo = (uint)Math.Round((OdometerKm + tripKm) * 10);
					return new[] { (byte)(odo >> 24), (byte)(odo >> 16), (byte)(odo >> 8), (byte)odo };
			}
			return null;
		}

		/// <summary>Service 02: the frame stored with the first stored code (frame number 0 only).</summary>
		byte[] Frame(int pid, int frame)
		{
			if (frame != 0)
				return null;
			if (Stored.Count == 0)
				return pid == 0x02 ? new byte[] { 0, 0 } : null;
			if (pid % 32 == 0 && pid <= 0xE0)
				return pid == 0 || FramePids.Any(p => p > pid) ? Bitmap(pid, FramePids) : null;
			if (pid == 0x02)
				return Code(Stored[0]);
			return FramePids.Contains(pid) ? Data(pid, FrameTime) : null;
		}

		static byte[] Codes(byte service, List<string> list) =>
			new[] { service, (byte)list.Count }.Concat(list.SelectMany(Code)).ToArray();

		void Clear()
		{
			Stored.Clear();
			Pending.Clear();
			clearedAt = Seconds;
			kmSinceClear = milKm = milSeconds = 0;
			warmups = 0;
		}

		byte[] Info(int type)
		{
			switch (type)
			{
				case 0x00: return Bitmap(0, InfoTypes);
				case 0x02: return new byte[] { 1 }.Concat(Encoding.ASCII.GetBytes(Vin)).ToArray();
				case 0x04:
					return new[] { (byte)CalibrationIds.Count }.Concat(CalibrationIds.SelectMany(c => Encoding.ASCII.GetBytes(c.PadRight(16, '\0').Substring(0, 16)))).ToArray();
				case 0x06: return new[] { (byte)Cvns.Count }.Concat(Cvns.SelectMany(c => new[] { (byte)(c >> 24), (byte)(c >> 16), (byte)(c >> 8), (byte)c })).ToArray();
				case 0x08: return new[] { (byte)InUseCounters.Length }.Concat(InUseCounters.SelectMany(c => W(c))).ToArray();
				case 0x0A: return new byte[] { 1 }.Concat(Encoding.ASCII.GetBytes("ECM\0-EngineControl".PadRight(20, '\0'))).ToArray();
			}
			return null;
		}

		/// <summary>
		/// Answers one OBD-II request (service byte, then its parameters) with the reply bytes
		/// (service + 0x40 first), or null when the engine module does not answer.
		/// </summary>
		public byte[] Respond(byte[] request)
		{
			if (request.Length == 0)
				return null;
			lock (this)
			{
				Update();
				double t = Seconds;
				byte service = request[0], reply = (byte)(service + 0x40);
				byte[] data = null;
				switch (service)
				{
					case 0x01:
						var parts = request.Skip(1).Select(p => (p, d: Data(p, t))).Where(x => x.d != null).ToList();
						return parts.Count == 0 ? null : new[] { reply }.Concat(parts.SelectMany(x => new[] { x.p }.Concat(x.d))).ToArray();
					case 0x02:
						if (request.Length >= 2)
							data = Frame(request[1], request.Length > 2 ? request[2] : 0);
						return data == null ? null : new[] { reply, request[1], (byte)0 }.Concat(data).ToArray();
					case 0x03: return Codes(reply, Stored);
					case 0x04:
						Clear();
						return new[] { reply };
					case 0x06:
						if (request.Length < 2)
							return null;
						int mid = request[1];
						var mids = Tests.Select(x => (int)x.Mid).Distinct();
						if (mid % 32 == 0)
							return mid == 0 || mids.Any(m => m > mid) ? new[] { reply, request[1] }.Concat(Bitmap(mid, mids)).ToArray() : null;
						var rows = Tests.Where(x => x.Mid == mid).ToList();
						return rows.Count == 0 ? null : new[] { reply }.Concat(rows.SelectMany(x =>
							new[] { x.Mid, x.Tid, x.Unit }.Concat(W(x.Value)).Concat(W(x.Min)).Concat(W(x.Max)))).ToArray();
					case 0x07: return Codes(reply, Pending);
					case 0x08:
						if (request.Length < 2 || request[1] > 1)
							return null;
						return request[1] == 0 ? new byte[] { reply, 0, 0x40, 0, 0, 0 } : new[] { reply, request[1] }.Concat(request.Skip(2).Concat(new byte[5]).Take(5)).ToArray();
					case 0x09:
						if (request.Length >= 2)
							data = Info(request[1]);
						return data == null ? null : new[] { reply, request[1] }.Concat(data).ToArray();
					case 0x0A: return Codes(reply, Permanent);
				}
				return null;
			}
		}
	}
}
