/*
 * Holds handlers for message, report and error events plus an abandoned flag; a new notifier has
 * no handlers and is not abandoned.
 */
using System;

namespace Reporting
{
	public partial class StatusNotifier
	{
		private bool abandoned;
		private EventHandler<MessageEventArgs> messageReceived;
		private EventHandler<ReportEventArgs> reportReceived;
		private EventHandler<ErrorEventArgs> errorOccurred;

		public StatusNotifier()
		{
		}
	} // class
}
