/*
 * Declares an internal contract exposing a settable title string and a settable body string.
 */
namespace Configuration {
	internal interface IConfigEntry {
		System.String Title { get; set; }
		System.String Body { get; set; }
	}
}
