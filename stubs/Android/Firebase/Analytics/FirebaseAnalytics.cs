// Stand-in for Firebase.Analytics (Xamarin.Firebase.Analytics): events are kept on this machine and sent nowhere.
namespace Firebase.Analytics
{
	public sealed class FirebaseAnalytics : Java.Lang.Object
	{
		static readonly FirebaseAnalytics instance = new FirebaseAnalytics();
		public static FirebaseAnalytics GetInstance(Android.Content.Context context) => instance;
		public bool CollectionEnabled { get; private set; }
		public void SetAnalyticsCollectionEnabled(bool enabled) => CollectionEnabled = enabled;
		public void LogEvent(string name, Android.OS.Bundle parameters) { }
		public void SetUserProperty(string name, string value) { }
	}
}
