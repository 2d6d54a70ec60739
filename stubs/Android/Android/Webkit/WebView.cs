// Stand-in for Android.Webkit.WebView (Mono.Android): a web page, shown on the screen as its address.
using Android.Content;
using Android.Util;

namespace Android.Webkit
{
	public class WebView : Android.Widget.FrameLayout
	{
		readonly Android.Widget.TextView page;

		public WebView(Context context) : this(context, null) { }
		public WebView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			page = new Android.Widget.TextView(context);
			AddView(page);
		}

		public string Url { get; private set; }
		public WebViewClient WebViewClient { get; private set; }

		public void LoadUrl(string url)
		{
			Url = url;
			page.Text = "[web page] " + url;
		}

		// With a client, links load in this view; without one, Android hands them to the browser.
		public void SetWebViewClient(WebViewClient client) => WebViewClient = client;
	}

	public class WebViewClient : Java.Lang.Object { }
}
