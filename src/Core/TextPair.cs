/*
 * Pairs a value with its display text; the one-text constructor uses the same string for both, and
 * Empty uses an empty string for both.
 */
namespace Core
{
	public class TextPair
	{
		internal static readonly TextPair Empty = new TextPair( string.Empty );

		private readonly string _displayText;
		private readonly string _value;

		internal TextPair(string text) : this( text, text )
		{
		}

		public TextPair(string value, string displayText)
		{
			_value = value;
			_displayText = displayText;
		}
	}
}
