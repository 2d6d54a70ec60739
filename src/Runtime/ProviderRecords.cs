namespace Runtime
{
    /// <summary>
    /// A sensor of a vehicle, as the provider saves, finds and lists them.
    /// </summary>
    public class SensorRecord
    {
    }

    /// <summary>
    /// A PID of a vehicle, as the provider lists, inserts and deletes them.
    /// </summary>
    public class PidRecord
    {
    }

    /// <summary>
    /// A module of a vehicle, as the provider lists, inserts, updates and deletes them.
    /// </summary>
    public class ModuleRecord
    {
    }

    /// <summary>
    /// A timed run, as a tracker keeps one and the provider removes it.
    /// </summary>
    public class Stopwatch2
    {
    }
}
