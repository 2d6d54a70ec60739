// Stand-in for AndroidX.Lifecycle (Xamarin.AndroidX.Lifecycle): lifecycle states and their owners.
namespace AndroidX.Lifecycle
{
	public class Lifecycle : Java.Lang.Object
	{
		readonly System.Func<State> current;
		internal Lifecycle(System.Func<State> current) { this.current = current; }
		public State CurrentState => current();

		public enum State { Destroyed, Initialized, Created, Started, Resumed }
	}

	public interface ILifecycleOwner : Android.Runtime.IJavaObject
	{
		Lifecycle Lifecycle { get; }
	}
}
