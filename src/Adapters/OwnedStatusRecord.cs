/*
 * A TimedRecord bound to one RecordOwner; the constructor passes null and the value of
 * Core.ThrottleTimer.StartTime at that moment to the base.
 */
namespace Adapters
{
	internal partial class OwnedStatusRecord : TimedRecord
	{
		private RecordOwner owner;

		internal OwnedStatusRecord(RecordOwner item)
			: base(null, Core.ThrottleTimer.StartTime)
		{
			Owner = item;
		}
	}
}
