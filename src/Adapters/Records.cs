using System;

namespace Adapters
{
	/// <summary>
	/// The state a record's owner reports. No state is named yet; 0 is none.
	/// </summary>
	internal enum RecordState
	{
	}

	/// <summary>
	/// What a record belongs to, with its state.
	/// </summary>
	internal class RecordOwner
	{
		internal RecordState State { get; set; }
	}

	internal partial class TimedRecord
	{
		internal Core.RecordSource Source
		{
			get { return source; }
			set { source = value; }
		}

		internal DateTime SearchStart
		{
			get { return searchStart; }
			set { searchStart = value; }
		}
	}

	internal partial class OwnedStatusRecord
	{
		internal RecordOwner Owner
		{
			get { return owner; }
			set { owner = value; }
		}

		/// <summary>The owner's state; none without an owner.</summary>
		internal RecordState State
		{
			get { return owner == null ? default(RecordState) : owner.State; }
		}
	}
}

namespace Core
{
	/// <summary>
	/// Where a timed record comes from. Records made so far have none.
	/// </summary>
	internal class RecordSource
	{
	}
}
