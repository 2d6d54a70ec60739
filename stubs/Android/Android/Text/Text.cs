// Stand-in for Android.Text (Mono.Android): input types, text-change events and small text helpers.
using System;

namespace Android.Text
{
	[Flags]
	public enum InputTypes
	{
		Null = 0, ClassText = 1, ClassNumber = 2, ClassPhone = 3, ClassDatetime = 4,
		NumberFlagSigned = 4096, NumberFlagDecimal = 8192, TextFlagMultiLine = 131072, TextFlagNoSuggestions = 524288,
		TextVariationPassword = 128, TextVariationEmailAddress = 32, TextVariationUri = 16
	}

	public class TextChangedEventArgs : EventArgs
	{
		public TextChangedEventArgs(string text) { Text = text; }
		public string Text { get; }
		public int Start => 0;
		public int BeforeCount => 0;
		public int AfterCount => Text?.Length ?? 0;
	}

	public class AfterTextChangedEventArgs : EventArgs
	{
		public AfterTextChangedEventArgs(IEditable editable) { Editable = editable; }
		public IEditable Editable { get; }
	}

	public interface IEditable : Java.Lang.ICharSequence { }

	public static class TextUtils
	{
		public static bool IsEmpty(string s) => string.IsNullOrEmpty(s);
		public enum TruncateAt { Start, Middle, End, Marquee }
	}
}

namespace Android.Text.Method
{
	public interface IMovementMethod : Android.Runtime.IJavaObject { }

	public class LinkMovementMethod : Java.Lang.Object, IMovementMethod
	{
		public static IMovementMethod Instance { get; } = new LinkMovementMethod();
	}
}

namespace Java.Lang
{
	public interface ICharSequence : Android.Runtime.IJavaObject { }
}

namespace Android.Text.Style
{
	public class UnderlineSpan : Java.Lang.Object { }
}

namespace Android.Text.Util
{
	public static class Linkify
	{
		/// <summary>
		/// Adds no links and always returns true; Android returns whether any link was found.
		/// </summary>
		public static bool AddLinks(Android.Widget.TextView text, MatchOptions mask) => true;
	}

	[System.Flags]
	public enum MatchOptions { WebUrls = 1, EmailAddresses = 2, PhoneNumbers = 4, All = 15 }
}
