// Stand-in for AndroidX.Preference preferences (Xamarin.AndroidX.Preference): settings items kept in the default shared preferences.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Util;

namespace AndroidX.Preference
{
	public class Preference : Java.Lang.Object
	{
		object defaultValue;
		internal PreferenceFragmentCompat Fragment;

		public Preference(Context context) { Context = context; }
		public Preference(Context context, IAttributeSet attrs) : this(context) { }
		public Preference(Context context, IAttributeSet attrs, int defStyleAttr) : this(context) { }
		protected Preference(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public Context Context { get; private set; }
		public string Key { get; set; }
		public string Title { get; set; }
		public string TitleFormatted => Title;
		public virtual string Summary { get; set; }
		public bool Enabled { get; set; } = true;
		public bool Visible { get; set; } = true;
		public bool Persistent { get; set; } = true;
		public bool Selectable { get; set; } = true;
		public bool IconSpaceReserved { get; set; }
		public int Order { get; set; }
		/// <summary>
		/// Only stored here. In AndroidX this preference is disabled while the one with this key
		/// asks its dependents to be, as an unchecked check box does.
		/// </summary>
		public string Dependency { get; set; }
		public Intent Intent { get; set; }
		public string Fragment_ { get; set; }
		public PreferenceGroup Parent { get; internal set; }
		public ISharedPreferences SharedPreferences => PreferenceManager.GetDefaultSharedPreferences(Context);
		public bool IsVisible => Visible;
		public bool IsEnabled => Enabled;
		public void SetTitle(int resId) => Title = Context.GetString(resId);
		public void SetSummary(int resId) => Summary = Context.GetString(resId);
		public void SetDefaultValue(Java.Lang.Object value) => defaultValue = value is Java.Lang.Boxed b ? b.Value : value;
		/// <summary>
		/// Does nothing in this stub, while AndroidX shows the drawable as the preference's icon.
		/// </summary>
		public void SetIcon(int resId) { }
		internal object DefaultValue { get => defaultValue; set => defaultValue = value; }

		public event EventHandler<PreferenceChangeEventArgs> PreferenceChange;
		public event EventHandler<PreferenceClickEventArgs> PreferenceClick;
		public IOnPreferenceChangeListener OnPreferenceChangeListener { get; set; }
		public IOnPreferenceClickListener OnPreferenceClickListener { get; set; }

		public bool CallChangeListener(Java.Lang.Object newValue)
		{
			var args = new PreferenceChangeEventArgs(true, this, newValue);
			PreferenceChange?.Invoke(this, args);
			if (!args.Handled) return false;
			return OnPreferenceChangeListener?.OnPreferenceChange(this, newValue) ?? true;
		}

		internal bool RaiseClick()
		{
			var args = new PreferenceClickEventArgs(false, this);
			PreferenceClick?.Invoke(this, args);
			return args.Handled || (OnPreferenceClickListener?.OnPreferenceClick(this) ?? false);
		}

		protected virtual void OnClick() { }
		internal void Click() => OnClick();

		// Reads the stored value when the preference joins a screen; an absent value takes the default and is stored.
		internal virtual void Attach() { }
		// As AndroidX: the initial value is set only from a stored value or a default.
		internal bool HasInitialValue => DefaultValue != null || (Key != null && Persistent && SharedPreferences.Contains(Key));

		protected virtual string GetPersistedString(string defaultReturnValue) => Key == null || !Persistent ? defaultReturnValue : SharedPreferences.GetString(Key, defaultReturnValue);
		protected bool GetPersistedBoolean(bool defaultReturnValue) => Key == null || !Persistent ? defaultReturnValue : SharedPreferences.GetBoolean(Key, defaultReturnValue);
		protected virtual bool PersistString(string value) { if (Key == null || !Persistent) return false; SharedPreferences.Edit().PutString(Key, value).Apply(); return true; }
		protected bool PersistBoolean(bool value) { if (Key == null || !Persistent) return false; SharedPreferences.Edit().PutBoolean(Key, value).Apply(); return true; }
		protected bool PersistInt(int value) { if (Key == null || !Persistent) return false; SharedPreferences.Edit().PutInt(Key, value).Apply(); return true; }
		protected int GetPersistedInt(int defaultReturnValue) => Key == null || !Persistent ? defaultReturnValue : SharedPreferences.GetInt(Key, defaultReturnValue);

		// What the settings screen shows for this preference.
		internal virtual string Line => Summary == null ? Title : Title + " — " + Summary;

		public class PreferenceChangeEventArgs : EventArgs
		{
			public PreferenceChangeEventArgs(bool handled, Preference preference, Java.Lang.Object newValue) { Handled = handled; Preference = preference; NewValue = newValue; }
			public bool Handled { get; set; }
			public Preference Preference { get; }
			public Java.Lang.Object NewValue { get; }
		}

		public class PreferenceClickEventArgs : EventArgs
		{
			public PreferenceClickEventArgs(bool handled, Preference preference) { Handled = handled; Preference = preference; }
			public bool Handled { get; set; }
			public Preference Preference { get; }
		}

		public interface IOnPreferenceChangeListener : Android.Runtime.IJavaObject
		{
			bool OnPreferenceChange(Preference preference, Java.Lang.Object newValue);
		}

		public interface IOnPreferenceClickListener : Android.Runtime.IJavaObject
		{
			bool OnPreferenceClick(Preference preference);
		}
	}

	public class PreferenceGroup : Preference
	{
		readonly List<Preference> children = new List<Preference>();
		public PreferenceGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
		internal IReadOnlyList<Preference> Children => children;

		public int PreferenceCount => children.Count;
		public Preference GetPreference(int index) => children[index];
		public bool AddPreference(Preference preference)
		{
			preference.Parent = this;
			preference.Fragment = Fragment;
			children.Add(preference);
			preference.Attach();
			return true;
		}
		public bool RemovePreference(Preference preference) { preference.Parent = null; return children.Remove(preference) || children.OfType<PreferenceGroup>().Any(g => g.RemovePreference(preference)); }
		public void RemoveAll() => children.Clear();
		public Preference FindPreference(string key)
		{
			foreach (var c in children)
			{
				if (c.Key == key) return c;
				if (c is PreferenceGroup g && g.FindPreference(key) is Preference found) return found;
			}
			return null;
		}
		public T FindPreference<T>(string key) where T : Preference => FindPreference(key) as T;
	}

	public class PreferenceCategory : PreferenceGroup
	{
		public PreferenceCategory(Context context) : base(context, null) { }
		public PreferenceCategory(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}

	public sealed class PreferenceScreen : PreferenceGroup
	{
		internal PreferenceScreen(Context context) : base(context, null) { }
	}

	public class TwoStatePreference : Preference
	{
		bool isChecked;
		public TwoStatePreference(Context context) : base(context) { }
		public TwoStatePreference(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public string SummaryOn { get; set; }
		public string SummaryOff { get; set; }
		public bool Checked
		{
			get => isChecked;
			set { isChecked = value; PersistBoolean(value); }
		}
		internal override void Attach() { if (HasInitialValue) Checked = GetPersistedBoolean(DefaultValue is bool b ? b : DefaultValue is string s && bool.TryParse(s, out var v) && v); }
		protected override void OnClick()
		{
			var value = !Checked;
			if (CallChangeListener(value)) Checked = value;
		}
		internal override string Line
		{
			get
			{
				var summary = (Checked ? SummaryOn : SummaryOff) ?? Summary;
				return (Checked ? "[x] " : "[ ] ") + Title + (summary != null ? " — " + summary : "");
			}
		}
	}

	public class CheckBoxPreference : TwoStatePreference
	{
		public CheckBoxPreference(Context context) : base(context) { }
		public CheckBoxPreference(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}

	public class SwitchPreferenceCompat : TwoStatePreference
	{
		public SwitchPreferenceCompat(Context context) : base(context) { }
		public SwitchPreferenceCompat(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}

	public class DialogPreference : Preference
	{
		public DialogPreference(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public string DialogTitle { get; set; }
		public string DialogMessage { get; set; }
		public string PositiveButtonText { get; set; } = "OK";
		public string NegativeButtonText { get; set; } = "Cancel";
	}

	public class EditTextPreference : DialogPreference
	{
		string text;
		public EditTextPreference(Context context) : base(context, null) { }
		public EditTextPreference(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public string Text
		{
			get => text;
			set { text = value; PersistString(value); }
		}
		internal override void Attach() { if (HasInitialValue) Text = GetPersistedString(DefaultValue?.ToString()); }
		protected override void OnClick()
		{
			var field = new Android.Widget.EditText(Context) { Id = Android.Host.LayoutBuilder.IdOf("@+id/edit"), Text = Text ?? "" };
			var dialog = new Android.App.AlertDialog.Builder(Fragment?.Activity ?? Context).SetTitle(DialogTitle ?? Title).SetMessage(DialogMessage).SetView(field)
				.SetPositiveButton(PositiveButtonText, (s, e) => { if (CallChangeListener(field.Text)) Text = field.Text; })
				.SetNegativeButton(NegativeButtonText, (s, e) => { })
				.Create();
			dialog.Show();
		}
		internal override string Line => Title + ": " + (Text ?? "") + (Summary != null ? " — " + Summary : "");
	}

	public class ListPreference : DialogPreference
	{
		string value;
		public ListPreference(Context context) : base(context, null) { }
		public ListPreference(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public string[] GetEntries() => Entries;
		public string[] GetEntryValues() => EntryValues;
		internal string[] Entries, EntryValues;
		public void SetEntries(string[] entries) => Entries = entries;
		public void SetEntries(int entriesResId) => Entries = Context.Resources.GetStringArray(entriesResId);
		public void SetEntryValues(string[] entryValues) => EntryValues = entryValues;
		public void SetEntryValues(int entryValuesResId) => EntryValues = Context.Resources.GetStringArray(entryValuesResId);
		public string Value
		{
			get => value;
			set { this.value = value; PersistString(value); }
		}
		public string Entry => FindIndexOfValue(value) is int i && i >= 0 && Entries != null && i < Entries.Length ? Entries[i] : null;
		public int FindIndexOfValue(string v) => EntryValues == null ? -1 : Array.IndexOf(EntryValues, v);
		public void SetValueIndex(int index) => Value = EntryValues[index];
		internal override void Attach() => value = GetPersistedString(DefaultValue?.ToString());
		protected override void OnClick()
		{
			if (Entries == null || EntryValues == null) throw new Java.Lang.IllegalStateException("ListPreference requires an entries array and an entryValues array.");
			new Android.App.AlertDialog.Builder(Fragment?.Activity ?? Context).SetTitle(DialogTitle ?? Title)
				.SetSingleChoiceItems(Entries, FindIndexOfValue(Value), (s, e) =>
				{
					var chosen = EntryValues[e.Which];
					if (CallChangeListener(chosen)) Value = chosen;
					((Android.App.Dialog)s).Dismiss();
				})
				.SetNegativeButton(NegativeButtonText, (s, e) => { })
				.Show();
		}
		/// <summary>
		/// A summary holding %s is left out of the line, while AndroidX fills the %s with the
		/// current entry.
		/// </summary>
		internal override string Line => Title + ": " + (Entry ?? Value ?? "") + (Summary != null && !Summary.Contains("%s") ? " — " + Summary : "");
	}

	public class PreferenceManager : Java.Lang.Object
	{
		readonly Context context;
		internal PreferenceManager(Context context) { this.context = context; }
		public ISharedPreferences SharedPreferences => GetDefaultSharedPreferences(context);
		public PreferenceScreen CreatePreferenceScreen(Context context) => new PreferenceScreen(context);
		public static ISharedPreferences GetDefaultSharedPreferences(Context context) =>
			(context ?? Android.App.Application.Context).GetSharedPreferences(Android.Host.HostState.PackageName + "_preferences", FileCreationMode.Private);
		public static string GetDefaultSharedPreferencesName(Context context) => Android.Host.HostState.PackageName + "_preferences";
	}
}
