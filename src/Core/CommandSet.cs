namespace Core
{
	/// <summary>
	/// The kind of a raw command sequence.
	/// </summary>
	public enum CommandKind
	{
	}

	/// <summary>
	/// A raw command sequence and its kind.
	/// </summary>
	public class CommandSet
	{
		internal CommandSet(CommandKind kind)
		{
			Kind = kind;
		}

		public CommandKind Kind { get; }
	}
}
