using System;

namespace Reporting
{
	/// <summary>
	/// The progress messages of a connection, handed to whoever shows them.
	/// </summary>
	public partial class StatusNotifier
	{
		public void __nbe3296a9687717a090b15b7b(EventHandler<MessageEventArgs> handler)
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
		public string __nb6ab33666ebe6081591b2ed2()
		{
			return _message;
		}
	}
}
