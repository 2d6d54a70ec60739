/*
 * Numbers on-board monitors with byte-sized identifiers and tags each with a MonitorDescription
 * whose Labels.MonitorId key is OBDMID_ followed by the member's own name. Values sit in blocks by
 * family, such as exhaust gas sensors at 0x01 to 0x14, catalysts at 0x21 to 0x24 and misfire data
 * at 0xA1 to 0xB1, with unused values between the blocks. The highest value is 0xB3, or 179, so
 * every member fits in a byte. No member has value 0, so default(MonitorId) matches no name.
 */
using MonitorLabel = Labels.MonitorId;

namespace Core {
	public enum MonitorId {
		/// <summary>
		/// Bank b, sensor s, for s from 1 to 4, has value (b - 1) * 4 + s, so Bank1Sensor1 is 0x01
		/// and Bank4Sensor4 is 0x10; the heater block below repeats this layout.
		/// </summary>
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasMonitorBank1Sensor1)]
		ExhaustGasMonitorBank1Sensor1 = 0x01,
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasMonitorBank1Sensor2)]
		ExhaustGasMonitorBank1Sensor2 = 0x02,
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasMonitorBank1Sensor3)]
		ExhaustGasMonitorBank1Sensor3 = 0x03,
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasMonitorBank1Sensor4)]
		ExhaustGasMonitorBank1Sensor4 = 0x04,
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasMonitorBank2Sensor1)]
		ExhaustGasMonitorBank2Sensor1 = 0x05,
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasMonitorBank2Sensor2)]
		ExhaustGasMonitorBank2Sensor2 = 0x06,
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasMonitorBank2Sensor3)]
		ExhaustGasMonitorBank2Sensor3 = 0x07,
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasMonitorBank2Sensor4)]
		ExhaustGasMonitorBank2Sensor4 = 0x08,
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasMonitorBank3Sensor1)]
		ExhaustGasMonitorBank3Sensor1 = 0x09,
		/// <summary>
		/// From here on the values are written as binary literals, which leaves them unchanged:
		/// 0B00001010 is 10, or 0x0A, directly after 0x09, and the rule still holds, since (3 - 1)
		/// * 4 + 2 = 10.
		/// </summary>
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasMonitorBank3Sensor2)]
		ExhaustGasMonitorBank3Sensor2 = 0B00001010,
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasMonitorBank3Sensor3)]
		ExhaustGasMonitorBank3Sensor3 = 0B00001011,
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasMonitorBank3Sensor4)]
		ExhaustGasMonitorBank3Sensor4 = 0B00001100,
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasMonitorBank4Sensor1)]
		ExhaustGasMonitorBank4Sensor1 = 0B00001101,
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasMonitorBank4Sensor2)]
		ExhaustGasMonitorBank4Sensor2 = 0B00001110,
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasMonitorBank4Sensor3)]
		ExhaustGasMonitorBank4Sensor3 = 0B00001111,
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasMonitorBank4Sensor4)]
		ExhaustGasMonitorBank4Sensor4 = 0B00010000,
		/// <summary>
		/// Sensors 5 and 6 appear here only for banks 1 and 2, after all sixteen four-sensor
		/// entries, and they alternate banks: Bank1Sensor5 is 0x11 (17), Bank2Sensor5 is 0x12,
		/// Bank1Sensor6 is 0x13 and Bank2Sensor6 is 0x14 (20). They do not follow the
		/// bank-times-four rule.
		/// </summary>
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasMonitorBank1Sensor5)]
		ExhaustGasMonitorBank1Sensor5 = 0B00010001,
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasMonitorBank2Sensor5)]
		ExhaustGasMonitorBank2Sensor5 = 0B00010010,
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasMonitorBank1Sensor6)]
		ExhaustGasMonitorBank1Sensor6 = 0B00010011,
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasMonitorBank2Sensor6)]
		ExhaustGasMonitorBank2Sensor6 = 0B00010100,
		/// <summary>
		/// Catalyst banks 1 to 4 take 0x21 to 0x24 (33 to 36), and each low nibble equals the bank
		/// number; 0x15 to 0x20 are unused.
		/// </summary>
		[MonitorDescription(MonitorLabel.OBDMID_CatalystMonitorBank1)]
		CatalystMonitorBank1 = 0B00100001,
		[MonitorDescription(MonitorLabel.OBDMID_CatalystMonitorBank2)]
		CatalystMonitorBank2 = 0B00100010,
		[MonitorDescription(MonitorLabel.OBDMID_CatalystMonitorBank3)]
		CatalystMonitorBank3 = 0B00100011,
		[MonitorDescription(MonitorLabel.OBDMID_CatalystMonitorBank4)]
		CatalystMonitorBank4 = 0B00100100,
		/// <summary>
		/// EGR banks take 0x31 to 0x34 (49 to 52), and the VVT banks continue at 0x35 to 0x38, so
		/// VVT bank b is 0x34 + b; for example, bank 2 is 0x36 (54).
		/// </summary>
		[MonitorDescription(MonitorLabel.OBDMID_EGRMonitorBank1)]
		EGRMonitorBank1 = 0B00110001,
		[MonitorDescription(MonitorLabel.OBDMID_EGRMonitorBank2)]
		EGRMonitorBank2 = 0B00110010,
		[MonitorDescription(MonitorLabel.OBDMID_EGRMonitorBank3)]
		EGRMonitorBank3 = 0B00110011,
		[MonitorDescription(MonitorLabel.OBDMID_EGRMonitorBank4)]
		EGRMonitorBank4 = 0B00110100,
		[MonitorDescription(MonitorLabel.OBDMID_VVTMonitorBank1)]
		VVTMonitorBank1 = 0B00110101,
		[MonitorDescription(MonitorLabel.OBDMID_VVTMonitorBank2)]
		VVTMonitorBank2 = 0B00110110,
		[MonitorDescription(MonitorLabel.OBDMID_VVTMonitorBank3)]
		VVTMonitorBank3 = 0B00110111,
		[MonitorDescription(MonitorLabel.OBDMID_VVTMonitorBank4)]
		VVTMonitorBank4 = 0B00111000,
		/// <summary>
		/// EVAP values rise from 0x39 to 0x3C while the numbers in the names fall, so sorting these
		/// members by name text gives the reverse of their value order.
		/// </summary>
		[MonitorDescription(MonitorLabel.OBDMID_EVAPMonitor150)]
		EVAPMonitor150 = 0B00111001,
		[MonitorDescription(MonitorLabel.OBDMID_EVAPMonitor090)]
		EVAPMonitor090 = 0B00111010,
		[MonitorDescription(MonitorLabel.OBDMID_EVAPMonitor040)]
		EVAPMonitor040 = 0B00111011,
		[MonitorDescription(MonitorLabel.OBDMID_EVAPMonitor020)]
		EVAPMonitor020 = 0B00111100,
		/// <summary>
		/// Purge flow at 0x3D (61) and crankcase at 0x3E (62) close this block; 0x3F and 0x40 are
		/// unused.
		/// </summary>
		[MonitorDescription(MonitorLabel.OBDMID_PurgeFlowMonitor)]
		PurgeFlowMonitor = 0B00111101,
		[MonitorDescription(MonitorLabel.OBDMID_CrankcaseMonitor)]
		CrankcaseMonitor = 0B00111110,
		/// <summary>
		/// Each heater member is the matching exhaust-gas member plus 0x40 (64), in the same sensor
		/// 5 and 6 order. Bank1Sensor1 goes from 0x01 to 0x41, Bank3Sensor2 from 0x0A to 0x4A (74),
		/// and Bank2Sensor6 from 0x14 to 0x54 (84).
		/// </summary>
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasHeaterMonitorBank1Sensor1)]
		ExhaustGasHeaterMonitorBank1Sensor1 = 0B01000001,
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasHeaterMonitorBank1Sensor2)]
		ExhaustGasHeaterMonitorBank1Sensor2 = 0B01000010,
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasHeaterMonitorBank1Sensor3)]
		ExhaustGasHeaterMonitorBank1Sensor3 = 0B01000011,
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasHeaterMonitorBank1Sensor4)]
		ExhaustGasHeaterMonitorBank1Sensor4 = 0B01000100,
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasHeaterMonitorBank2Sensor1)]
		ExhaustGasHeaterMonitorBank2Sensor1 = 0B01000101,
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasHeaterMonitorBank2Sensor2)]
		ExhaustGasHeaterMonitorBank2Sensor2 = 0B01000110,
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasHeaterMonitorBank2Sensor3)]
		ExhaustGasHeaterMonitorBank2Sensor3 = 0B01000111,
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasHeaterMonitorBank2Sensor4)]
		ExhaustGasHeaterMonitorBank2Sensor4 = 0B01001000,
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasHeaterMonitorBank3Sensor1)]
		ExhaustGasHeaterMonitorBank3Sensor1 = 0B01001001,
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasHeaterMonitorBank3Sensor2)]
		ExhaustGasHeaterMonitorBank3Sensor2 = 0B01001010,
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasHeaterMonitorBank3Sensor3)]
		ExhaustGasHeaterMonitorBank3Sensor3 = 0B01001011,
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasHeaterMonitorBank3Sensor4)]
		ExhaustGasHeaterMonitorBank3Sensor4 = 0B01001100,
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasHeaterMonitorBank4Sensor1)]
		ExhaustGasHeaterMonitorBank4Sensor1 = 0B01001101,
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasHeaterMonitorBank4Sensor2)]
		ExhaustGasHeaterMonitorBank4Sensor2 = 0B01001110,
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasHeaterMonitorBank4Sensor3)]
		ExhaustGasHeaterMonitorBank4Sensor3 = 0B01001111,
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasHeaterMonitorBank4Sensor4)]
		ExhaustGasHeaterMonitorBank4Sensor4 = 0B01010000,
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasHeaterMonitorBank1Sensor5)]
		ExhaustGasHeaterMonitorBank1Sensor5 = 0B01010001,
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasHeaterMonitorBank2Sensor5)]
		ExhaustGasHeaterMonitorBank2Sensor5 = 0B01010010,
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasHeaterMonitorBank1Sensor6)]
		ExhaustGasHeaterMonitorBank1Sensor6 = 0B01010011,
		[MonitorDescription(MonitorLabel.OBDMID_ExhaustGasHeaterMonitorBank2Sensor6)]
		ExhaustGasHeaterMonitorBank2Sensor6 = 0B01010100,
		/// <summary>
		/// Heated catalyst banks 1 to 4 are 0x61 to 0x64 (97 to 100), which is the catalyst block
		/// plus 0x40.
		/// </summary>
		[MonitorDescription(MonitorLabel.OBDMID_HeatedCatalystMonitorBank1)]
		HeatedCatalystMonitorBank1 = 0B01100001,
		[MonitorDescription(MonitorLabel.OBDMID_HeatedCatalystMonitorBank2)]
		HeatedCatalystMonitorBank2 = 0B01100010,
		[MonitorDescription(MonitorLabel.OBDMID_HeatedCatalystMonitorBank3)]
		HeatedCatalystMonitorBank3 = 0B01100011,
		[MonitorDescription(MonitorLabel.OBDMID_HeatedCatalystMonitorBank4)]
		HeatedCatalystMonitorBank4 = 0B01100100,
		/// <summary>
		/// Secondary air members 1 to 4 are 0x71 to 0x74 (113 to 116), and each low nibble equals
		/// the suffix.
		/// </summary>
		[MonitorDescription(MonitorLabel.OBDMID_SecondaryAirMonitor1)]
		SecondaryAirMonitor1 = 0B01110001,
		[MonitorDescription(MonitorLabel.OBDMID_SecondaryAirMonitor2)]
		SecondaryAirMonitor2 = 0B01110010,
		[MonitorDescription(MonitorLabel.OBDMID_SecondaryAirMonitor3)]
		SecondaryAirMonitor3 = 0B01110011,
		[MonitorDescription(MonitorLabel.OBDMID_SecondaryAirMonitor4)]
		SecondaryAirMonitor4 = 0B01110100,
		/// <summary>
		/// From 0x81 (129) on, the values exceed 127 and do not fit a signed byte; fuel system
		/// banks 1 to 4 take 0x81 to 0x84.
		/// </summary>
		[MonitorDescription(MonitorLabel.OBDMID_FuelSystemMonitorBank1)]
		FuelSystemMonitorBank1 = 0B10000001,
		[MonitorDescription(MonitorLabel.OBDMID_FuelSystemMonitorBank2)]
		FuelSystemMonitorBank2 = 0B10000010,
		[MonitorDescription(MonitorLabel.OBDMID_FuelSystemMonitorBank3)]
		FuelSystemMonitorBank3 = 0B10000011,
		[MonitorDescription(MonitorLabel.OBDMID_FuelSystemMonitorBank4)]
		FuelSystemMonitorBank4 = 0B10000100,
		/// <summary>
		/// Boost pressure control has only banks 1 and 2, which continue the fuel block at 0x85 and
		/// 0x86 (133, 134).
		/// </summary>
		[MonitorDescription(MonitorLabel.OBDMID_BoostPressureControlMonitorBank1)]
		BoostPressureControlMonitorBank1 = 0B10000101,
		[MonitorDescription(MonitorLabel.OBDMID_BoostPressureControlMonitorBank2)]
		BoostPressureControlMonitorBank2 = 0B10000110,
		/// <summary>
		/// NOx adsorber banks are 0x90 and 0x91 (144, 145); unlike the blocks above, bank 1 has low
		/// nibble 0, so the value minus 0x90 is the bank minus one.
		/// </summary>
		[MonitorDescription(MonitorLabel.OBDMID_NOxAdsorberMonitorBank1)]
		NOxAdsorberMonitorBank1 = 0B10010000,
		[MonitorDescription(MonitorLabel.OBDMID_NOxAdsorberMonitorBank2)]
		NOxAdsorberMonitorBank2 = 0B10010001,
		/// <summary>
		/// NOx catalyst banks follow the same zero-based rule from 0x98: bank 1 is 0x98 (152) and
		/// bank 2 is 0x99.
		/// </summary>
		[MonitorDescription(MonitorLabel.OBDMID_NOxCatalystMonitorBank1)]
		NOxCatalystMonitorBank1 = 0B10011000,
		[MonitorDescription(MonitorLabel.OBDMID_NOxCatalystMonitorBank2)]
		NOxCatalystMonitorBank2 = 0B10011001,
		/// <summary>
		/// General misfire data at 0xA1 (161) comes before the per-cylinder entries and is not
		/// itself a cylinder.
		/// </summary>
		[MonitorDescription(MonitorLabel.OBDMID_MisfireMonitorGeneralData)]
		MisfireMonitorGeneralData = 0B10100001,
		/// <summary>
		/// Cylinder n has value 0xA1 + n, so cylinder 1 is 0xA2 (162) and cylinder 16 is 0xB1
		/// (177); the block crosses into 0xB_ at cylinder 15, which is 0xB0.
		/// </summary>
		[MonitorDescription(MonitorLabel.OBDMID_MisfireCylinder1Data)]
		MisfireCylinder1Data = 0B10100010,
		[MonitorDescription(MonitorLabel.OBDMID_MisfireCylinder2Data)]
		MisfireCylinder2Data = 0B10100011,
		[MonitorDescription(MonitorLabel.OBDMID_MisfireCylinder3Data)]
		MisfireCylinder3Data = 0B10100100,
		[MonitorDescription(MonitorLabel.OBDMID_MisfireCylinder4Data)]
		MisfireCylinder4Data = 0B10100101,
		[MonitorDescription(MonitorLabel.OBDMID_MisfireCylinder5Data)]
		MisfireCylinder5Data = 0B10100110,
		[MonitorDescription(MonitorLabel.OBDMID_MisfireCylinder6Data)]
		MisfireCylinder6Data = 0B10100111,
		[MonitorDescription(MonitorLabel.OBDMID_MisfireCylinder7Data)]
		MisfireCylinder7Data = 0B10101000,
		[MonitorDescription(MonitorLabel.OBDMID_MisfireCylinder8Data)]
		MisfireCylinder8Data = 0B10101001,
		[MonitorDescription(MonitorLabel.OBDMID_MisfireCylinder9Data)]
		MisfireCylinder9Data = 0B10101010,
		[MonitorDescription(MonitorLabel.OBDMID_MisfireCylinder10Data)]
		MisfireCylinder10Data = 0B10101011,
		[MonitorDescription(MonitorLabel.OBDMID_MisfireCylinder11Data)]
		MisfireCylinder11Data = 0B10101100,
		[MonitorDescription(MonitorLabel.OBDMID_MisfireCylinder12Data)]
		MisfireCylinder12Data = 0B10101101,
		[MonitorDescription(MonitorLabel.OBDMID_MisfireCylinder13Data)]
		MisfireCylinder13Data = 0B10101110,
		[MonitorDescription(MonitorLabel.OBDMID_MisfireCylinder14Data)]
		MisfireCylinder14Data = 0B10101111,
		[MonitorDescription(MonitorLabel.OBDMID_MisfireCylinder15Data)]
		MisfireCylinder15Data = 0B10110000,
		[MonitorDescription(MonitorLabel.OBDMID_MisfireCylinder16Data)]
		MisfireCylinder16Data = 0B10110001,
		/// <summary>
		/// PM filter banks 1 and 2 directly follow cylinder 16 at 0xB2 and 0xB3 (178, 179), the
		/// highest values in this enum.
		/// </summary>
		[MonitorDescription(MonitorLabel.OBDMID_PMFilterMonitorBank1)]
		PMFilterMonitorBank1 = 0B10110010,
		[MonitorDescription(MonitorLabel.OBDMID_PMFilterMonitorBank2)]
		PMFilterMonitorBank2 = 0B10110011
	}
}
