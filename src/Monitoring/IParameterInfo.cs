/*
 * Exposes 16-bit minimum and maximum values, a severity level, a title and a description.
 */
namespace Monitoring {
	internal interface IParameterInfo {
		System.UInt16 MinValue { get; }
		System.UInt16 MaxValue { get; }
		SeverityLevel Severity { get; }
		System.String Title { get; }
		System.String Description { get; }
	}
}
