using System;
using System.IO;
using System.Threading;
using Reporting;

namespace Core
{
	/// <summary>
	/// Base of the transports to the adapter (<see cref="TcpConnection"/>, Bluetooth, USB): the
	/// events of <see cref="IAdapterConnection"/> and the loop that reads what the adapter sends.
	/// </summary>
	internal abstract class AdapterConnection : IAdapterConnection
	{
		protected readonly StatusNotifier notifier;

		protected AdapterConnection(StatusNotifier notifier)
		{
			this.notifier = notifier;
		}

		public event EventHandler Connected;

		public event EventHandler Disconnected;

		public event EventHandler<StatusEventArgs2> DataReceived;

		public abstract ConnectionSettings Settings { get; }

		public abstract string DeviceName { get; }

		public abstract string DeviceAddress { get; }

		public abstract void Connect();

		public abstract bool IsReady();

		public abstract void Send(byte[] data);

		public virtual void Disconnect()
		{
			Dispose();
		}

		public virtual void Dispose()
		{
		}

		protected void OnConnected()
		{
			Connected?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Reads the stream on its own thread until it ends or fails, handing each chunk to
		/// DataReceived, then raises Disconnected once.
		/// </summary>
		protected void StartReading(Stream stream, int bufferSize, Action<int> counted)
		{
			StartReading(buffer => stream.Read(buffer, 0, buffer.Length), bufferSize, counted);
		}

		/// <summary>
		/// The same loop over a read that fills the buffer it is given and returns the count, 0 or
		/// less at the end (a device that is no stream, <see cref="FtdiAdapter"/>).
		/// </summary>
		protected void StartReading(Func<byte[], int> read, int bufferSize, Action<int> counted)
		{
			var reader = new Thread(() =>
			{
				var buffer = new byte[bufferSize];
				try
				{
					int n;
					while ((n = read(buffer)) > 0)
					{
						counted?.Invoke(n);
						byte[] chunk = new byte[n];
						Array.Copy(buffer, chunk, n);
						DataReceived?.Invoke(this, new StatusEventArgs2(chunk));
					}
				}
				catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException)
				{
				}
				Disconnected?.Invoke(this, EventArgs.Empty);
			});
			reader.IsBackground = true;
			reader.Start();
		}
	}
}
