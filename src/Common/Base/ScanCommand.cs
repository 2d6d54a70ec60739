/*
 * Abstract sensor definition for one scan command, adding a description, short name, address and
 * owning module to what SensorDefinition holds. The two constructors differ only in whether a
 * MeasureUnit or a ValueGroup goes on to the base, and each subclass reports its own byte
 * Category.
 */
using Core;

namespace Common.Base
{
	public abstract class ScanCommand : SensorDefinition
	{
		private readonly ushort _address;
		private readonly ScanModule _module;
		private readonly string _description;
		private string _label;

		internal abstract byte Category { get; }

		internal ScanCommand(string name, string shortName, string description, int id, bool enabled, PacketBase packet, SignalLevel level, MeasureUnit unit, PercentScale scale, CommandKind kind, ushort address, ScanModule module)
			: base( name, id, enabled, packet, level, unit, scale, kind )
		{
			_description = description;
			base.ShortName = shortName;
			_address = address;
			_module = module;
		}

		internal ScanCommand(string name, string shortName, string description, int id, bool enabled, PacketBase packet, SignalLevel level, ValueGroup group, PercentScale scale, CommandKind kind, ushort address, ScanModule module)
			: base( name, id, enabled, packet, level, group, scale, kind )
		{
			_description = description;
			base.ShortName = shortName;
			_address = address;
			_module = module;
		}
	}
}
