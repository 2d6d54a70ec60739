// Part of the Android stand-in: builds views, menus and preference screens from the app's XML resources.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Host
{
	static class LayoutBuilder
	{
		static readonly XNamespace A = ResourceTable.AndroidNs;
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);

		public static View Inflate(Context context, int resource, ViewGroup root, bool attach)
		{
			View view = Platform(context, resource);
			if (view == null)
			{
				var xml = ResourceTable.Xml("layout", resource).Root;
				if (xml.Name.LocalName == "merge")
				{
					// Android also throws when attach is false; this checks only for a missing
					// root.
					if (root == null) throw new Android.Views.InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
					BuildChildren(context, xml, root);
					return root;
				}
				view = Build(context, xml, root);
			}
			if (root != null && attach) { root.AddView(view); return root; }
			return view;
		}

		// The platform's list-row layouts.
		static View Platform(Context context, int resource)
		{
			switch (resource)
			{
				case Android.Resource.Layout.SimpleListItem1:
				case Android.Resource.Layout.SimpleSpinnerItem:
				case Android.Resource.Layout.SimpleSpinnerDropDownItem:
				case Android.Resource.Layout.SimpleDropDownItem1Line:
					return new TextView(context) { Id = Android.Resource.Id.Text1 };
				case Android.Resource.Layout.SimpleListItemChecked:
				case Android.Resource.Layout.SimpleListItemSingleChoice:
				case Android.Resource.Layout.SimpleListItemMultipleChoice:
					return new CheckedTextView(context) { Id = Android.Resource.Id.Text1 };
				case Android.Resource.Layout.SimpleListItem2:
					var two = new LinearLayout(context) { Orientation = Orientation.Vertical };
					two.AddView(new TextView(context) { Id = Android.Resource.Id.Text1 });
					two.AddView(new TextView(context) { Id = Android.Resource.Id.Text2 });
					return two;
			}
			return null;
		}

		static void BuildChildren(Context context, XElement xml, ViewGroup parent)
		{
			foreach (var child in xml.Elements())
			{
				var name = child.Name.LocalName;
				// On Android a <tag> child sets a keyed tag on its parent; here it is dropped.
				if (name == "requestFocus" || name == "tag") continue;
				if (name == "include")
				{
					var layout = (string)child.Attribute("layout");
					var included = Inflate(context, ResourceTable.Id("layout", layout.Substring(layout.IndexOf('/') + 1)), parent, false);
					// Only the id is taken from <include>; Android also applies its visibility and
					// layout attributes.
					if (child.Attribute(A + "id") is XAttribute id) included.Id = IdOf(id.Value);
					if (included != parent) parent.AddView(included);
					continue;
				}
				parent.AddView(Build(context, child, parent));
			}
		}

		static View Build(Context context, XElement xml, ViewGroup parent)
		{
			var attrs = new XmlAttributeSet(xml);
			var name = xml.Name.LocalName;
			View view;
			if (name == "fragment" || name == "androidx.fragment.app.FragmentContainerView")
			{
				var container = new FrameLayout(context, attrs);
				Apply(container, xml);
				var fragmentClass = (string)xml.Attribute(A + "name") ?? (string)xml.Attribute("class");
				if (fragmentClass != null && context is AndroidX.Fragment.App.FragmentActivity activity)
				{
					var fragment = (AndroidX.Fragment.App.Fragment)Activator.CreateInstance(FindType(fragmentClass));
					activity.SupportFragmentManager.BeginTransaction().Add(container.Id, fragment, (string)xml.Attribute(A + "tag")).CommitNow();
				}
				return container;
			}
			if (name == "view") name = (string)xml.Attribute("class");
			var type = FindType(name);
			view = Create(type, context, attrs);
			Apply(view, xml);
			if (view is ViewGroup group) BuildChildren(context, xml, group);
			view.FinishInflate();
			return view;
		}

		static View Create(Type type, Context context, IAttributeSet attrs)
		{
			var withAttrs = type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(Context), typeof(IAttributeSet) }, null);
			if (withAttrs != null) return (View)Invoke(withAttrs, context, attrs);
			// Android's inflater needs the (Context, IAttributeSet) constructor; this also accepts
			// a (Context) one.
			var plain = type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(Context) }, null);
			if (plain != null) return (View)Invoke(plain, context);
			throw new Android.Views.InflateException($"{type.FullName} has no (Context, IAttributeSet) constructor");
		}

		static object Invoke(ConstructorInfo ctor, params object[] args)
		{
			try { return ctor.Invoke(args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		}

		/// <summary>
		/// Several of these names are built as simpler platform widgets, such as ConstraintLayout
		/// as RelativeLayout.
		/// </summary>
		static readonly Dictionary<string, string> javaNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
		{
			["androidx.viewpager2.widget.ViewPager2"] = "AndroidX.ViewPager2.Widget.ViewPager2",
			["com.google.android.material.tabs.TabLayout"] = "Google.Android.Material.Tabs.TabLayout",
			["com.google.android.material.floatingactionbutton.FloatingActionButton"] = "Google.Android.Material.FloatingActionButton.FloatingActionButton",
			["androidx.recyclerview.widget.RecyclerView"] = "AndroidX.RecyclerView.Widget.RecyclerView",
			["androidx.appcompat.widget.Toolbar"] = "AndroidX.AppCompat.Widget.Toolbar",
			["androidx.appcompat.widget.SwitchCompat"] = "Android.Widget.Switch",
			["com.google.android.material.switchmaterial.SwitchMaterial"] = "Android.Widget.Switch",
			["com.google.android.material.button.MaterialButton"] = "Android.Widget.Button",
			["androidx.constraintlayout.widget.ConstraintLayout"] = "Android.Widget.RelativeLayout",
			["androidx.coordinatorlayout.widget.CoordinatorLayout"] = "Android.Widget.FrameLayout",
			["com.google.android.material.appbar.AppBarLayout"] = "Android.Widget.LinearLayout",
			["com.google.android.gms.maps.MapView"] = "Android.Gms.Maps.MapView",
		};

		// A view class by its XML name: a platform widget, a bound Java name, or an app class by full name.
		public static Type FindType(string name)
		{
			lock (types)
			{
				// Names match ignoring case, while Android's class lookup is case-sensitive.
				if (types.TryGetValue(name, out var known)) return known;
				var own = typeof(View).Assembly;
				Type type = null;
				if (javaNames.TryGetValue(name, out var mapped)) type = own.GetType(mapped);
				else if (!name.Contains('.')) type = own.GetType("Android.Widget." + name) ?? own.GetType("Android.Views." + name);
				type ??= own.GetType(name, false, true) ?? HostState.AppAssembly?.GetType(name, false, true);
				if (type == null)
				{
					var dot = name.LastIndexOf('.');
					var simple = name.Substring(dot + 1);
					type = HostState.AppAssembly?.GetTypes().FirstOrDefault(t => t.FullName.Equals(name, StringComparison.OrdinalIgnoreCase))
						?? HostState.AppAssembly?.GetTypes().FirstOrDefault(t => t.Name == simple && typeof(View).IsAssignableFrom(t));
				}
				if (type == null) throw new Android.Views.InflateException("Error inflating class " + name);
				return types[name] = type;
			}
		}

		public static int IdOf(string value)
		{
			if (value.StartsWith("@android:id/"))
			{
				var f = typeof(Android.Resource.Id).GetField(Pascal(value.Substring(12)));
				return f != null ? (int)f.GetValue(null) : ResourceTable.Id("id", value.Substring(12));
			}
			return ResourceTable.Id("id", value.Substring(value.IndexOf('/') + 1));
		}

		static string Pascal(string s) => string.Concat(s.Split('_').Select(p => p.Length == 0 ? p : char.ToUpperInvariant(p[0]) + p.Substring(1)));

		static void Apply(View view, XElement xml)
		{
			string Get(string n) => (string)xml.Attribute(A + n);
			if (Get("id") is string id) view.Id = IdOf(id);
			if (Get("visibility") is string vis) view.Visibility = vis == "gone" ? ViewStates.Gone : vis == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
			if (Get("enabled") is string en) view.Enabled = en != "false";
			if (Get("clickable") is string cl) view.Clickable = cl == "true";
			if (Get("tag") is string tag) view.Tag = ResourceTable.Text(tag);
			if (view is TextView tv)
			{
				if (Get("text") is string text) tv.Text = ResourceTable.Text(text);
				if (Get("hint") is string hint) tv.Hint = ResourceTable.Text(hint);
			}
			if (view is CompoundButton cb && Get("checked") == "true") cb.Checked = true;
			if (view is CheckedTextView ct && Get("checked") == "true") ct.Checked = true;
			if (view is LinearLayout ll && Get("orientation") == "vertical") ll.Orientation = Orientation.Vertical;
			if (view is ProgressBar pb)
			{
				if (Get("max") is string max) pb.Max = int.Parse(max);
				if (Get("progress") is string p) pb.Progress = int.Parse(p);
				if (Get("indeterminate") == "true" || !(pb is SeekBar) && Get("max") == null && xml.Attribute("style")?.Value?.Contains("Horizontal") != true) pb.Indeterminate = true;
			}
			if (view is ImageView iv && Get("src") is string src) iv.ImageName = src.Substring(src.IndexOf('/') + 1);
			if (view is Spinner sp && Get("entries") is string entries)
				sp.Adapter = new ArrayAdapter<string>(view.Context, Android.Resource.Layout.SimpleSpinnerItem, ResourceTable.Array(entries));
			if (view is ListView lv && Get("entries") is string lentries)
				lv.Adapter = new ArrayAdapter<string>(view.Context, Android.Resource.Layout.SimpleListItem1, ResourceTable.Array(lentries));
		}

		public static void InflateMenu(Context context, int menuRes, Menu menu)
		{
			var xml = ResourceTable.Xml("menu", menuRes).Root;
			AddItems(context, xml, menu, 0);
		}

		static void AddItems(Context context, XElement xml, Menu menu, int group)
		{
			foreach (var e in xml.Elements())
			{
				string Get(string n) => (string)e.Attribute(A + n);
				if (e.Name.LocalName == "group")
				{
					AddItems(context, e, menu, Get("id") is string g ? IdOf(g) : 0);
					continue;
				}
				if (e.Name.LocalName != "item") continue;
				int order = int.TryParse(Get("orderInCategory"), out var o) ? o : 0;
				var title = ResourceTable.Text(Get("title"));
				var sub = e.Element("menu");
				var item = (MenuItem)menu.Add(group, Get("id") is string id ? IdOf(id) : 0, order, title);
				if (sub != null) AddItems(context, sub, item.Sub = new SubMenu(context, item), 0);
				if (Get("visible") == "false") item.SetVisible(false);
				if (Get("enabled") == "false") item.SetEnabled(false);
				if (Get("checkable") == "true") item.SetCheckable(true);
				if (Get("checked") == "true") item.SetChecked(true);
				var show = (string)e.Attributes().FirstOrDefault(a => a.Name.LocalName == "showAsAction");
				// ifRoom is treated as always; Android shows such an item only when there is room.
				if (show != null && (show.Contains("always") || show.Contains("ifRoom"))) item.SetShowAsAction(ShowAsAction.Always);
			}
		}
	}
}

namespace Android.Views
{
	public class InflateException : Java.Lang.RuntimeException
	{
		public InflateException(string message) : base(message) { }
	}
}
