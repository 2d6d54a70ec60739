using System;

namespace Reporting
{
	/// <summary>
	/// The progress messages of a connection, handed to whoever shows them.
	/// </summary>
	public partial class StatusNotifier
	{
		public void AddMessageReceivedHandler(EventHandler<MessageEventArgs> handler)
		{
			messageReceived += handler;
		}

		internal void RaiseMessage(string message)
		{
			messageReceived?.Invoke(this, new MessageEventArgs(message));
		}
	}

	public partial class MessageEventArgs
	{
		public string GetMessage()
		{
			return _message;
		}
	}
}
