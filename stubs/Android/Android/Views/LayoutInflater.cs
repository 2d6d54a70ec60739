// Stand-in for Android.Views.LayoutInflater and MenuInflater (Mono.Android): build views and menus from the app's XML resources.
using Android.Content;
using Android.Host;

namespace Android.Views
{
	public class LayoutInflater : Java.Lang.Object
	{
		public LayoutInflater(Context context) { Context = context; }
		public Context Context { get; }

		public static LayoutInflater From(Context context) => new LayoutInflater(context);

		public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);
		public View Inflate(int resource, ViewGroup root, bool attachToRoot) => LayoutBuilder.Inflate(Context, resource, root, attachToRoot);
	}

	public class MenuInflater : Java.Lang.Object
	{
		readonly Context context;
		public MenuInflater(Context context) { this.context = context; }
		public void Inflate(int menuRes, IMenu menu) => LayoutBuilder.InflateMenu(context, menuRes, (Menu)menu);
	}
}
