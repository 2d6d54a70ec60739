/// <summary>
/// A named job run every interval, once or periodically, through its handler; the callback hears
/// when it is done.
/// </summary>
public abstract class JobBase
{
	readonly string name;
	readonly int interval;
	readonly bool repeats;
	readonly JobMode mode;
	readonly JobSchedule schedule;
	readonly JobHandler handler;
	readonly JobCallback callback;

	protected JobBase(string name, int interval, bool repeats, JobMode mode, JobSchedule schedule, JobHandler handler, JobCallback callback)
	{
		this.name     = name;
		this.interval = interval;
		this.repeats  = repeats;
		this.mode     = mode;
		this.schedule = schedule;
		this.handler  = handler;
		this.callback = callback;
	}
}

public enum JobMode
{
	Periodic
}

/// <summary>
/// When a job's runs fall.
/// </summary>
public enum JobSchedule
{
}

public delegate void JobHandler();

public delegate void JobCallback();
