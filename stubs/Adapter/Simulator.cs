// Stand-in for the OBD-II adapter plugged into the car: an ELM327-compatible device on a loopback TCP port (as a Wi-Fi adapter is reached).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Adapter
{
	/// <summary>
	/// Listens on 127.0.0.1; every connection gets its own <see cref="Elm327Session"/> in front
	/// of the one shared <see cref="Car"/>. Commands end with a carriage return; each answer ends
	/// with the "&gt;" prompt.
	/// </summary>
	public sealed class Simulator : IDisposable
	{
		readonly object gate = new object();
		readonly List<TcpClient> clients = new List<TcpClient>();
		readonly List<Task> tasks = new List<Task>();
		TcpListener listener;

		public Car Car { get; } = new Car();

		/// <summary>The settings the adapter keeps across connections (Bluetooth name and class, sleep and wake-up).</summary>
		public DeviceSettings Settings { get; } = new DeviceSettings();

		public int Port { get; private set; }

		/// <summary>Starts listening on the loopback address; 0 picks a free port. Returns the port.</summary>
		public int Start(int port = 0)
		{
			lock (gate)
			{
				if (listener != null)
					return Port;
				listener = new TcpListener(IPAddress.Loopback, port);
				listener.Start();
				Port = ((IPEndPoint)listener.LocalEndpoint).Port;
				var l = listener;
				tasks.Add(Task.Run(() => Accept(l)));
				return Port;
			}
		}

		async Task Accept(TcpListener l)
		{
			while (true)
			{
				TcpClient client;
				try
				{
					client = await l.AcceptTcpClientAsync().ConfigureAwait(false);
				}
				catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
				{
					return;
				}
				lock (gate)
				{
					if (listener != l)
					{
						client.Dispose();
						return;
					}
					client.NoDelay = true;
					clients.Add(client);
					tasks.RemoveAll(t => t.IsCompleted);
					tasks.Add(Task.Factory.StartNew(() => Serve(client), TaskCreationOptions.LongRunning));
				}
			}
		}

		void Serve(TcpClient client)
		{
			var session = new Elm327Session(Car, Settings);
			var line = new StringBuilder();
			var buffer = new byte[1024];
			try
			{
				var stream = client.GetStream();
				int n;
				while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
					for (int i = 0; i < n; i++)
					{
						char c = (char)buffer[i];
						if (c == '\r')
						{
							stream.Write(Encoding.ASCII.GetBytes(session.Process(line.ToString())));
							line.Clear();
						}
						else if (c >= ' ' && c < 127)
							line.Append(c);
					}
			}
			catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
			{
			}
			finally
			{
				lock (gate)
					clients.Remove(client);
				client.Dispose();
			}
		}

		/// <summary>Closes every connection, as a link that is lost; the simulator goes on listening.</summary>
		public void DropConnections()
		{
			lock (gate)
				foreach (var client in clients)
					client.Dispose();
		}

		/// <summary>Stops listening and closes every connection.</summary>
		public void Stop()
		{
			Task[] running;
			lock (gate)
			{
				if (listener == null)
					return;
				listener.Stop();
				listener = null;
				foreach (var client in clients)
					client.Dispose();
				running = tasks.ToArray();
				tasks.Clear();
			}
			Task.WhenAll(running).Wait(2000);
		}

		public void Dispose() => Stop();
	}
}
