/*
 * Builds a title, detail and value list entry that carries its log file.
 */
namespace App.Colors {
	internal class RelayBinding : App.Dialogs.Adapters.TaggedDetailItem {
		internal RelayBinding (string title, string detail, string value, Protocol.LogFile logFile) : base (title, detail, value) {
			this.Tag = logFile;
		}
		
		internal Protocol.LogFile Tag {
			get;
			// Only the constructor sets this, so the log file stays fixed.
			private set;
		}
	}
}
