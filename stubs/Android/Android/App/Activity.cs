// Stand-in for Android.App.Activity (Mono.Android): a screen of the app.
using Android.Content;

namespace Android.App
{
	public class Activity : Context
	{
	}
}
