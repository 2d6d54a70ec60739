/*
 * Declares a single method that maps one string to another string.
 */
namespace Core {
	public interface IStringTranslator {
		string Translate(string text);
	}
}
