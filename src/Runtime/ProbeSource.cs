using Core;
namespace Runtime
{
    /// <summary>
    /// A vehicle the app reads values from, as results, sessions and trackers refer to it.
    /// </summary>
    public class ProbeSource
    {
        /// <summary>
        /// The vehicle's profile.
        /// </summary>
        public ProfileNode Profile { get; set; }
    }
}
