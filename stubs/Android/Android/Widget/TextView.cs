// Stand-in for Android.Widget text views (Mono.Android): TextView, Button, EditText, CheckBox, RadioButton, Switch and their events.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public class TextView : View
	{
		string text = "";

		public TextView(Context context) : base(context) { }
		public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
		protected TextView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public virtual string Text
		{
			get => text;
			set
			{
				var old = text;
				text = value ?? "";
				// Both events fire only when the text really changes, and AfterTextChanged gets a
				// null editable. Android notifies on every set.
				if (old != text) TextChanged?.Invoke(this, new TextChangedEventArgs(text));
				if (old != text) AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(null));
			}
		}
		public Java.Lang.ICharSequence TextFormatted { get => new Java.Lang.String(Text); set => Text = value?.ToString(); }
		public string Hint { get; set; }
		public string Error { get; set; }
		public float TextSize { get; set; } = 14;
		public Typeface Typeface { get; set; }
		public GravityFlags Gravity { get; set; }
		public PaintFlags PaintFlags { get; set; }
		public InputTypes InputType { get; set; }
		public TextUtils.TruncateAt Ellipsize { get; set; }
		public Android.Content.Res.ColorStateList TextColors { get; private set; }
		public int CurrentTextColor { get; private set; }
		/// <summary>
		/// Counts newline-separated lines only. Android counts the wrapped lines after layout.
		/// </summary>
		public int LineCount => Text.Split('\n').Length;
		public Android.Text.Method.IMovementMethod MovementMethod { get; set; }

		public event EventHandler<TextChangedEventArgs> TextChanged;
		public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;
		public event EventHandler<EditorActionEventArgs> EditorAction;

		public void SetText(string value, BufferType type) => Text = value;
		public void SetText(int resId) => Text = Context.GetString(resId);
		public void SetText(Java.Lang.ICharSequence value, BufferType type) => Text = value?.ToString();
		public void SetTextColor(Color color) => CurrentTextColor = color.ToArgb();
		public void SetTextColor(int color) => CurrentTextColor = color;
		public void SetTextColor(Android.Content.Res.ColorStateList colors) => TextColors = colors;
		public void SetTextSize(ComplexUnitType unit, float size) => TextSize = size;
		public void SetTypeface(Typeface tf, TypefaceStyle style) => Typeface = tf;
		public void SetTypeface(Typeface tf) => Typeface = tf;
		public void SetShadowLayer(float radius, float dx, float dy, Color color) { }
		public void SetCompoundDrawablesWithIntrinsicBounds(Drawable left, Drawable top, Drawable right, Drawable bottom) { }
		public void SetCompoundDrawablesWithIntrinsicBounds(int left, int top, int right, int bottom) { }
		/// <summary>
		/// SetLines, SetMaxLines and SetSingleLine are ignored in this stub.
		/// </summary>
		public void SetLines(int lines) { }
		public void SetMaxLines(int maxLines) { }
		public void SetSingleLine(bool singleLine) { }
		public void SetTextIsSelectable(bool selectable) { }
		public void SetHint(int resId) => Hint = Context.GetString(resId);
		public void Append(string more) => Text += more;

		internal void RaiseEditorAction() => EditorAction?.Invoke(this, new EditorActionEventArgs(Android.Views.InputMethods.ImeAction.Done));

		public enum BufferType { Normal = 0, Spannable = 1, Editable = 2 }

		public class EditorActionEventArgs : EventArgs
		{
			public EditorActionEventArgs(Android.Views.InputMethods.ImeAction actionId) { ActionId = actionId; }
			public Android.Views.InputMethods.ImeAction ActionId { get; }
			public bool Handled { get; set; }
		}
	}

	public class Button : TextView
	{
		public Button(Context context) : base(context) { Clickable = true; }
		public Button(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; }
		public Button(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { Clickable = true; }
		protected Button(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	public class EditText : TextView
	{
		public EditText(Context context) : base(context) { }
		public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public EditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
		protected EditText(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
		/// <summary>
		/// Selection is not tracked; both calls do nothing.
		/// </summary>
		public void SetSelection(int index) { }
		public void SelectAll() { }
	}

	public class AutoCompleteTextView : EditText
	{
		public AutoCompleteTextView(Context context) : base(context) { }
		public AutoCompleteTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}

	public abstract class CompoundButton : Button, ICheckable
	{
		bool isChecked;
		protected CompoundButton(Context context) : base(context) { }
		protected CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected CompoundButton(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public virtual bool Checked
		{
			get => isChecked;
			set
			{
				if (isChecked == value) return;
				isChecked = value;
				CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
				listener?.OnCheckedChanged(this, value);
			}
		}
		public virtual void Toggle() => Checked = !Checked;
		public override bool PerformClick() { if (!Enabled) return false; Toggle(); base.PerformClick(); return true; }
		public event EventHandler<CheckedChangeEventArgs> CheckedChange;
		IOnCheckedChangeListener listener;
		public void SetOnCheckedChangeListener(IOnCheckedChangeListener l) => listener = l;
		public void SetButtonDrawable(int resId) { }

		public class CheckedChangeEventArgs : EventArgs
		{
			public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
			public bool IsChecked { get; }
		}

		public interface IOnCheckedChangeListener : Android.Runtime.IJavaObject
		{
			void OnCheckedChanged(CompoundButton buttonView, bool isChecked);
		}
	}

	public interface ICheckable : Android.Runtime.IJavaObject
	{
		bool Checked { get; set; }
		void Toggle();
	}

	public class CheckBox : CompoundButton
	{
		public CheckBox(Context context) : base(context) { }
		public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected CheckBox(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	public class RadioButton : CompoundButton
	{
		public RadioButton(Context context) : base(context) { }
		public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected RadioButton(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public override void Toggle() { if (!Checked) Checked = true; }
	}

	public class Switch : CompoundButton
	{
		public Switch(Context context) : base(context) { }
		public Switch(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}

	public class ToggleButton : CompoundButton
	{
		public ToggleButton(Context context) : base(context) { }
		public ToggleButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}

	public class CheckedTextView : TextView, ICheckable
	{
		public CheckedTextView(Context context) : base(context) { }
		public CheckedTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public bool Checked { get; set; }
		public void Toggle() => Checked = !Checked;
	}

}

namespace Android.Views.InputMethods
{
	public enum ImeAction { None = 1, Go = 2, Search = 3, Send = 4, Next = 5, Done = 6 }

	public class InputMethodManager : Java.Lang.Object
	{
		public bool HideSoftInputFromWindow(Android.OS.IBinder windowToken, HideSoftInputFlags flags) => true;
		public void ShowSoftInput(View view, ShowFlags flags) { }
	}

	public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1, NotAlways = 2 }
	public enum ShowFlags { Implicit = 1, Forced = 2 }
}
