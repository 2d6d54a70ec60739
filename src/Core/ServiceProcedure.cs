/*
 * Names three service procedures with values 1 to 3, written in binary, each carrying a literal
 * English DescriptionAttribute text.
 */
using System.ComponentModel;

namespace Core {
	public enum ServiceProcedure {
		[Description("Evaporative system leak test")]
		EvaporativeLeakTest = 0B00000001,
		[Description("Diesel Particulate Filter Regeneration")]
		DieselParticulateRegeneration = 0B00000010,
		[Description("Inducement System Reinitialization")]
		InducementReinitialization = 0B00000011
	}
}
