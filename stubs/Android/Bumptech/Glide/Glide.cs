// Stand-in for Bumptech.Glide (Xamarin.Android.Glide): loads an animation into an image view, here by naming it.
namespace Bumptech.Glide
{
	public sealed class Glide : Java.Lang.Object
	{
		public static RequestManager With(Android.App.Activity activity) => new RequestManager();
		public static RequestManager With(Android.Content.Context context) => new RequestManager();
	}

	public sealed class RequestManager : Java.Lang.Object
	{
		public RequestBuilder AsGif() => new RequestBuilder();
		public RequestBuilder Load(Android.Net.Uri uri) => new RequestBuilder().Load(uri);
	}

	public sealed class RequestBuilder : Java.Lang.Object
	{
		Android.Net.Uri uri;
		int placeholder;
		public RequestBuilder Load(Android.Net.Uri uri) { this.uri = uri; return this; }
		public RequestBuilder Placeholder(int resourceId) { placeholder = resourceId; return this; }
		/// <summary>
		/// Glide decodes asynchronously; this sets the URI at once.
		/// </summary>
		public void Into(Android.Widget.ImageView view)
		{
			if (placeholder != 0) view.SetImageResource(placeholder);
			if (uri != null) view.SetImageURI(uri);
		}
	}
}
