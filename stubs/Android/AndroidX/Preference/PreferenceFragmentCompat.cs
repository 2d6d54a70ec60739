// Stand-in for AndroidX.Preference.PreferenceFragmentCompat (Xamarin.AndroidX.Preference): a settings screen built from a preference XML resource.
using System;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Host;

namespace AndroidX.Preference
{
	public abstract class PreferenceFragmentCompat : AndroidX.Fragment.App.Fragment
	{
		PreferenceScreen screen;
		PreferenceManager manager;

		protected PreferenceFragmentCompat() { }
		protected PreferenceFragmentCompat(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public PreferenceManager PreferenceManager => manager ??= new PreferenceManager(Activity);
		public PreferenceScreen PreferenceScreen
		{
			get => screen;
			set { screen = value; if (screen != null) screen.Fragment = this; }
		}
		/// <summary>
		/// Never set in this stub, so it stays null; AndroidX gives the screen's RecyclerView.
		/// </summary>
		public Android.Widget.ListView ListView { get; private set; }

		public abstract void OnCreatePreferences(Bundle savedInstanceState, string rootKey);
		// As AndroidX: an entry naming a fragment opens it in place of this screen, on the back stack.
		public virtual bool OnPreferenceTreeClick(Preference preference)
		{
			if (preference.Fragment_ == null) return false;
			var type = HostState.AppAssembly?.GetTypes().FirstOrDefault(t => t.FullName == preference.Fragment_
				|| t.GetCustomAttributes(typeof(Android.Runtime.RegisterAttribute), false).Cast<Android.Runtime.RegisterAttribute>().Any(r => r.Name == preference.Fragment_))
				?? throw new Java.Lang.RuntimeException("Unable to instantiate fragment " + preference.Fragment_ + ": make sure class name exists");
			var fragment = (AndroidX.Fragment.App.Fragment)Activator.CreateInstance(type, true);
			ParentFragmentManager.BeginTransaction().Replace(((View)RequireView().Parent).Id, fragment).AddToBackStack(null).Commit();
			return true;
		}
		public virtual void OnDisplayPreferenceDialog(Preference preference) { }

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			OnCreatePreferences(savedInstanceState, Arguments?.GetString("androidx.preference.PreferenceFragmentCompat.PREFERENCE_ROOT"));
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => new PreferenceListView(this);

		public void AddPreferencesFromResource(int preferencesResId)
		{
			var built = PreferenceInflater.Inflate(RequireContext(), preferencesResId, this);
			if (screen == null) PreferenceScreen = built;
			else foreach (var p in built.Children.ToArray()) screen.AddPreference(p);
		}

		public void SetPreferencesFromResource(int preferencesResId, string key)
		{
			var built = PreferenceInflater.Inflate(RequireContext(), preferencesResId, this);
			if (key != null)
			{
				var root = built.FindPreference(key) as PreferenceGroup ?? throw new Java.Lang.IllegalArgumentException("Preference object with key " + key + " is not a PreferenceScreen");
				var sub = new PreferenceScreen(RequireContext()) { Fragment = this, Title = root.Title };
				foreach (var p in root.Children.ToArray()) sub.AddPreference(p);
				built = sub;
			}
			PreferenceScreen = built;
		}

		public Preference FindPreference(string key) => screen?.FindPreference(key);
		public T FindPreference<T>(string key) where T : Preference => FindPreference(key) as T;

		// The click path of a preference: its own listeners, the fragment, then its own dialog or toggle.
		internal void Clicked(Preference p)
		{
			if (!p.Enabled) return;
			if (p.RaiseClick()) return;
			if (OnPreferenceTreeClick(p)) return;
			if (p.Intent != null) { StartActivity(p.Intent); return; }
			// The preference's own toggle or dialog runs here only when nothing before it took the
			// click; AndroidX runs it first, before the listeners.
			p.Click();
		}
	}

	// The view of a settings screen: the host reads its preferences as lines.
	sealed class PreferenceListView : Android.Widget.FrameLayout
	{
		public PreferenceListView(PreferenceFragmentCompat fragment) : base(fragment.Activity) { Fragment = fragment; }
		public PreferenceFragmentCompat Fragment { get; }
	}

	static class PreferenceInflater
	{
		static readonly XNamespace A = ResourceTable.AndroidNs;

		public static PreferenceScreen Inflate(Context context, int resId, PreferenceFragmentCompat fragment)
		{
			var xml = ResourceTable.Xml("xml", resId).Root;
			var screen = new PreferenceScreen(context) { Fragment = fragment };
			Read(screen, xml);
			Fill(context, xml, screen, fragment);
			return screen;
		}

		static string Attr(XElement e, string name) =>
			(string)e.Attribute(A + name) ?? (string)e.Attributes().FirstOrDefault(a => a.Name.LocalName == name && a.Name.NamespaceName.StartsWith("http://schemas.android.com/apk/res-auto"));

		static void Fill(Context context, XElement xml, PreferenceGroup group, PreferenceFragmentCompat fragment)
		{
			foreach (var e in xml.Elements())
			{
				var p = Create(context, e);
				p.Fragment = fragment;
				Read(p, e);
				group.AddPreference(p);
				if (p is PreferenceGroup g) Fill(context, e, g, fragment);
			}
		}

		static Preference Create(Context context, XElement e)
		{
			var name = e.Name.LocalName switch
			{
				"PreferenceScreen" => "AndroidX.Preference.PreferenceCategory",
				"SwitchPreference" => "AndroidX.Preference.SwitchPreferenceCompat",
				var n when n.StartsWith("androidx.preference.") => "AndroidX.Preference." + n.Substring(20),
				var n when !n.Contains('.') => "AndroidX.Preference." + n,
				var n => n
			};
			var type = typeof(Preference).Assembly.GetType(name) ?? HostState.AppAssembly?.GetTypes().FirstOrDefault(t => t.FullName.Equals(name, StringComparison.OrdinalIgnoreCase))
				?? throw new Android.Views.InflateException("Error inflating class " + e.Name.LocalName);
			var attrs = new XmlAttributeSet(e);
			var ctor = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
			return ctor != null ? (Preference)ctor.Invoke(new object[] { context, attrs }) : (Preference)Activator.CreateInstance(type, context);
		}

		static void Read(Preference p, XElement e)
		{
			p.Key = Attr(e, "key") ?? p.Key;
			p.Title = ResourceTable.Text(Attr(e, "title")) ?? p.Title;
			p.Summary = ResourceTable.Text(Attr(e, "summary")) ?? p.Summary;
			if (Attr(e, "enabled") == "false") p.Enabled = false;
			if (Attr(e, "isPreferenceVisible") == "false" || Attr(e, "visible") == "false") p.Visible = false;
			if (Attr(e, "persistent") == "false") p.Persistent = false;
			if (Attr(e, "dependency") is string dep) p.Dependency = dep;
			if (Attr(e, "fragment") is string fragment) p.Fragment_ = fragment;
			if (Attr(e, "defaultValue") is string def) p.DefaultValue = ResourceTable.Text(def);
			if (p is DialogPreference d) d.DialogTitle = ResourceTable.Text(Attr(e, "dialogTitle")) ?? d.DialogTitle;
			if (p is TwoStatePreference t) { t.SummaryOn = ResourceTable.Text(Attr(e, "summaryOn")); t.SummaryOff = ResourceTable.Text(Attr(e, "summaryOff")); }
			if (p is ListPreference l)
			{
				if (Attr(e, "entries") is string en) l.SetEntries(ResourceTable.Array(en));
				if (Attr(e, "entryValues") is string ev) l.SetEntryValues(ResourceTable.Array(ev));
			}
		}
	}
}
