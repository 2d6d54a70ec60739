using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Core;

namespace AdapterProtocol
{
    /// <summary>
    /// One command at a time to the adapter's command interpreter: the command goes out as text
    /// ending in a carriage return, and its answer is everything the adapter sends up to the
    /// '&gt;' prompt.
    /// </summary>
    internal class CommandChannel
    {
        private const char Prompt = '>';

        private readonly IAdapterConnection connection;
        private readonly StatusLogHandler log;
        private readonly StringBuilder received = new StringBuilder();
        private readonly object gate = new object();
        private bool closed;
        private bool canceled;

        internal CommandChannel(IAdapterConnection connection, StatusLogHandler log)
        {
            this.connection = connection;
            this.log = log;
            connection.DataReceived += OnDataReceived;
            connection.Disconnected += OnDisconnected;
        }

        /// <summary>
        /// Sends the command and returns the lines of its answer, without the echo of the
        /// command, empty lines and the prompt. No prompt within the timeout ends in
        /// <see cref="ResponseTimeoutException"/>; a closed link in
        /// <see cref="ConnectionErrorException"/>; <see cref="Cancel"/> in
        /// <see cref="ConnectingCanceledException"/>.
        /// </summary>
        internal List<string> Send(string command, int timeout)
        {
            lock (gate)
            {
                ThrowIfStopped();
                received.Clear();
            }
            log?.Invoke(command, true);
            connection.Send(Encoding.ASCII.GetBytes(command + "\r"));
            string answer;
            lock (gate)
            {
                DateTime deadline = DateTime.UtcNow.AddMilliseconds(timeout);
                int end;
                while ((end = received.ToString().IndexOf(Prompt)) < 0)
                {
                    ThrowIfStopped();
                    TimeSpan left = deadline - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero)
                    {
                        throw new ResponseTimeoutException();
                    }
                    Monitor.Wait(gate, left);
                }
                answer = received.ToString(0, end);
                received.Remove(0, end + 1);
            }
            log?.Invoke(answer, true);
            string echo = Compact(command);
            return answer.Split('\r', '\n').Select(line => line.Trim()).Where(line => line.Length > 0 && Compact(line) != echo).ToList();
        }

        /// <summary>
        /// Ends the command that waits, and every later one, with
        /// <see cref="ConnectingCanceledException"/>.
        /// </summary>
        internal void Cancel()
        {
            lock (gate)
            {
                canceled = true;
                Monitor.PulseAll(gate);
            }
        }

        internal static string Compact(string text)
        {
            return new string(text.Where(c => c != ' ').ToArray()).ToUpperInvariant();
        }

        private void ThrowIfStopped()
        {
            if (canceled)
            {
                throw new ConnectingCanceledException();
            }
            if (closed)
            {
                throw new ConnectionErrorException(ConnectionErrorException.ConnectionErrorKind.Disconnected);
            }
        }

        private void OnDataReceived(object sender, StatusEventArgs2 e)
        {
            lock (gate)
            {
                received.Append(Encoding.ASCII.GetString(e.Data));
                Monitor.PulseAll(gate);
            }
        }

        private void OnDisconnected(object sender, EventArgs e)
        {
            lock (gate)
            {
                closed = true;
                Monitor.PulseAll(gate);
            }
        }
    }
}
