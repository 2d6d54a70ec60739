// The host's console: starts the simulated adapter and the app, then runs typed commands and prints the screen after each.
using System;
using Android.Host;

static class Program
{
	static int Main(string[] args)
	{
		string data = null;
		for (int i = 0; i < args.Length; i++)
			if (args[i] == "--data" && i + 1 < args.Length) data = args[++i];

#if HAS_ADAPTER
		// The simulator listens where the app's Wi-Fi setting points when none is stored.
		var endpoint = ConnectionTypes.IpEndpoint.CreateDefault();
		var simulator = new Adapter.Simulator();
		Environment.SetEnvironmentVariable("OBD_SIM_PORT", simulator.Start(endpoint.GetPort()).ToString());
		Console.Error.WriteLine("simulated adapter listening on " + endpoint.GetAddress() + ":" + endpoint.GetPort());
#endif
		using var driver = AppDriver.Start(System.Reflection.Assembly.Load("App"), data);
		Console.Error.WriteLine("data folder: " + driver.DataDir);
		Console.Write(driver.Screen());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
			if (line.Trim() == "quit") break;
			Console.WriteLine("> " + line.Trim());
			Console.Write(driver.Command(line));
		}
#if HAS_ADAPTER
		simulator.Stop();
#endif
		return 0;
	}
}
