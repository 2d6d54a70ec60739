/*
 * Declares a read-only title, a read-only description and a Severity typed as MacAddress.
 */
using System;

#nullable enable

namespace Core {
	public interface ITroubleCodeInfo {
		String Title { get; }
		String Description { get; }
		MacAddress Severity { get; }
	}
}
