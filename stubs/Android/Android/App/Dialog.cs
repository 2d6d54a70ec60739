// Stand-in for Android.App.Dialog and AlertDialog (Mono.Android): windows over the activity; the host shows their views as text and taps their buttons.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
	public class Dialog : Java.Lang.Object, IDialogInterface
	{
		bool created;
		View content;
		Window window;
		IDialogInterfaceOnShowListener showListener;
		IDialogInterfaceOnDismissListener dismissListener;
		IDialogInterfaceOnCancelListener cancelListener;

		public Dialog(Context context) { Context = context; }
		/// <summary>
		/// The theme is ignored here; Android applies it to the dialog.
		/// </summary>
		public Dialog(Context context, int themeResId) : this(context) { }
		protected Dialog(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public Context Context { get; private set; }
		public Window Window => window ??= new Window(null);
		public bool IsShowing { get; private set; }
		internal bool Cancelable { get; private set; } = true;
		internal string DialogTitle { get; private set; }
		internal View Content => content;
		public LayoutInflater LayoutInflater => LayoutInflater.From(Context);
		public Activity OwnerActivity { get; set; }

		public event EventHandler ShowEvent;
		public event EventHandler DismissEvent;
		public event EventHandler CancelEvent;

		public virtual void SetTitle(string title) => DialogTitle = title;
		public virtual void SetTitle(int titleId) => DialogTitle = Context.GetString(titleId);
		public void SetCancelable(bool flag) => Cancelable = flag;
		/// <summary>
		/// Ignored here; on Android a touch outside a cancelable dialog then cancels it.
		/// </summary>
		public void SetCanceledOnTouchOutside(bool cancel) { }
		public void SetContentView(View view) => content = view;
		public void SetContentView(int layoutResID) => content = LayoutInflater.From(Context).Inflate(layoutResID, null);
		public T FindViewById<T>(int id) where T : View { EnsureCreated(); return content?.FindViewById<T>(id); }
		public void SetOnShowListener(IDialogInterfaceOnShowListener l) => showListener = l;
		public void SetOnDismissListener(IDialogInterfaceOnDismissListener l) => dismissListener = l;
		public void SetOnCancelListener(IDialogInterfaceOnCancelListener l) => cancelListener = l;

		protected virtual void OnCreate(Bundle savedInstanceState) { }
		protected virtual void OnStart() { }
		protected virtual void OnStop() { }
		public virtual void OnBackPressed() { if (Cancelable) Cancel(); }

		internal void EnsureCreated()
		{
			if (created) return;
			created = true;
			OnCreate(null);
			BuildContent();
		}
		internal virtual void BuildContent() { }

		public virtual void Show()
		{
			void DoShow()
			{
				if (IsShowing) return;
				EnsureCreated();
				IsShowing = true;
				Android.Host.HostState.ShowDialog(this);
				OnStart();
				ShowEvent?.Invoke(this, EventArgs.Empty);
				showListener?.OnShow(this);
			}
			if (Looper.MainLooper.IsCurrentThread || Looper.MainLooper.Thread == null) DoShow();
			else Looper.MainLooper.Enqueue(DoShow, 0);
		}

		public virtual void Dismiss()
		{
			void DoDismiss()
			{
				if (!IsShowing) return;
				IsShowing = false;
				Android.Host.HostState.CloseDialog(this);
				OnStop();
				DismissEvent?.Invoke(this, EventArgs.Empty);
				dismissListener?.OnDismiss(this);
			}
			if (Looper.MainLooper.IsCurrentThread || Looper.MainLooper.Thread == null) DoDismiss();
			else Looper.MainLooper.Enqueue(DoDismiss, 0);
		}

		public virtual void Cancel()
		{
			CancelEvent?.Invoke(this, EventArgs.Empty);
			cancelListener?.OnCancel(this);
			Dismiss();
		}

		/// <summary>
		/// Dismisses here and fires the dismiss listeners, unlike Android, whose Hide only hides
		/// the window and keeps the dialog for a later Show.
		/// </summary>
		public virtual void Hide() => Dismiss();
	}

	// What an alert dialog shows: set through its builder or its own setters.
	sealed class AlertSpec
	{
		public string Title, Message;
		public View View;
		public int ViewLayout;
		public readonly Dictionary<int, (string text, Action<IDialogInterface, int> click)> Buttons = new Dictionary<int, (string, Action<IDialogInterface, int>)>();
		public string[] Items;
		public IListAdapter Adapter;
		public ChoiceMode Choice;
		public int CheckedItem = -1;
		public bool[] CheckedItems;
		public Action<IDialogInterface, int> ItemClick;
		public Action<IDialogInterface, int, bool> MultiClick;
		public bool Cancelable = true;
		public EventHandler Dismiss, Cancel;
	}

	public class AlertDialog : Dialog
	{
		internal AlertSpec Spec = new AlertSpec();
		readonly Dictionary<int, Button> buttons = new Dictionary<int, Button>();

		protected AlertDialog(Context context) : base(context) { }
		protected AlertDialog(Context context, int themeResId) : base(context) { }
		protected AlertDialog(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public ListView ListView { get; private set; }
		public override void SetTitle(string title) { base.SetTitle(title); Spec.Title = title; }
		public void SetMessage(string message) { Spec.Message = message; if (Content?.FindViewById<TextView>(Android.Resource.Id.Message) is TextView t) t.Text = message; }
		public void SetView(View view) => Spec.View = view;
		/// <summary>
		/// Ignored here; Android shows the icon beside the title.
		/// </summary>
		public void SetIcon(int iconId) { }
		public void SetButton(int whichButton, string text, EventHandler<DialogClickEventArgs> handler) => Spec.Buttons[whichButton] = (text, (d, w) => handler?.Invoke(d, new DialogClickEventArgs(w)));
		public void SetButton(DialogButtonType whichButton, string text, EventHandler<DialogClickEventArgs> handler) => SetButton((int)whichButton, text, handler);
		public void SetButton(int whichButton, string text, IDialogInterfaceOnClickListener listener) => Spec.Buttons[whichButton] = (text, (d, w) => listener?.OnClick(d, w));
		public void SetButton(string text, EventHandler<DialogClickEventArgs> handler) => SetButton((int)DialogButtonType.Positive, text, handler);
		public Button GetButton(int whichButton) { EnsureCreated(); return buttons.GetValueOrDefault(whichButton); }
		public Button GetButton(DialogButtonType whichButton) => GetButton((int)whichButton);

		internal override void BuildContent()
		{
			SetCancelable(Spec.Cancelable);
			if (Spec.Title != null) base.SetTitle(Spec.Title);
			var root = new LinearLayout(Context) { Orientation = Orientation.Vertical };
			if (Spec.Message != null) root.AddView(new TextView(Context) { Id = Android.Resource.Id.Message, Text = Spec.Message });
			if (Spec.Items != null || Spec.Adapter != null)
			{
				ListView = new ListView(Context) { ChoiceMode = Spec.Choice };
				int layout = Spec.Choice switch
				{
					ChoiceMode.Single => Android.Resource.Layout.SimpleListItemSingleChoice,
					ChoiceMode.Multiple => Android.Resource.Layout.SimpleListItemMultipleChoice,
					_ => Android.Resource.Layout.SimpleListItem1
				};
				ListView.Adapter = Spec.Adapter ?? new ArrayAdapter<string>(Context, layout, Spec.Items);
				if (Spec.CheckedItem >= 0) ListView.SetItemChecked(Spec.CheckedItem, true);
				if (Spec.CheckedItems != null) for (int i = 0; i < Spec.CheckedItems.Length; i++) ListView.SetItemChecked(i, Spec.CheckedItems[i]);
				ListView.ItemClick += (s, e) =>
				{
					if (Spec.Choice == ChoiceMode.Multiple) Spec.MultiClick?.Invoke(this, e.Position, ListView.IsItemChecked(e.Position));
					else Spec.ItemClick?.Invoke(this, e.Position);
					if (Spec.Choice == ChoiceMode.None) Dismiss();
				};
				root.AddView(ListView);
			}
			if (Spec.View == null && Spec.ViewLayout != 0) Spec.View = LayoutInflater.From(Context).Inflate(Spec.ViewLayout, null);
			if (Spec.View != null) root.AddView(Spec.View);
			var bar = new LinearLayout(Context) { Orientation = Orientation.Horizontal };
			foreach (var which in new[] { (int)DialogButtonType.Neutral, (int)DialogButtonType.Negative, (int)DialogButtonType.Positive })
			{
				var b = new Button(Context) { Id = which == -1 ? Android.Resource.Id.Button1 : which == -2 ? Android.Resource.Id.Button2 : Android.Resource.Id.Button3 };
				buttons[which] = b;
				if (!Spec.Buttons.TryGetValue(which, out var spec)) { b.Visibility = ViewStates.Gone; continue; }
				b.Text = spec.text;
				int w = which;
				b.Click += (s, e) => { spec.click?.Invoke(this, w); Dismiss(); };
				bar.AddView(b);
			}
			root.AddView(bar);
			if (Spec.Dismiss != null) DismissEvent += Spec.Dismiss;
			if (Spec.Cancel != null) CancelEvent += Spec.Cancel;
			if (Content == null) SetContentView(root);
		}

		public class Builder : AlertDialogBuilder<Builder, AlertDialog>
		{
			public Builder(Context context) : base(context) { }
			public Builder(Context context, int themeResId) : base(context) { }
			protected override AlertDialog NewDialog(Context context) => new AlertDialog(context);
		}
	}

	public abstract class AlertDialogBuilder<TSelf, TDialog> : Java.Lang.Object where TSelf : AlertDialogBuilder<TSelf, TDialog> where TDialog : AlertDialog
	{
		readonly AlertSpec spec = new AlertSpec();
		protected AlertDialogBuilder(Context context) { Context = context; }
		public Context Context { get; }
		protected abstract TDialog NewDialog(Context context);

		TSelf Self => (TSelf)this;
		string Text(int id) => Context.GetString(id);
		static Action<IDialogInterface, int> Handler(EventHandler<DialogClickEventArgs> h) => (d, w) => h?.Invoke(d, new DialogClickEventArgs(w));
		static Action<IDialogInterface, int> Handler(IDialogInterfaceOnClickListener l) => (d, w) => l?.OnClick(d, w);

		public TSelf SetTitle(string title) { spec.Title = title; return Self; }
		public TSelf SetTitle(int titleId) => SetTitle(Text(titleId));
		public TSelf SetMessage(string message) { spec.Message = message; return Self; }
		public TSelf SetMessage(int messageId) => SetMessage(Text(messageId));
		public TSelf SetIcon(int iconId) => Self;
		public TSelf SetIcon(Android.Graphics.Drawables.Drawable icon) => Self;
		public TSelf SetView(View view) { spec.View = view; return Self; }
		public TSelf SetView(int layoutResId) { spec.ViewLayout = layoutResId; return Self; }
		/// <summary>
		/// Ignored here; Android shows this view in place of the title.
		/// </summary>
		public TSelf SetCustomTitle(View view) => Self;
		public TSelf SetCancelable(bool cancelable) { spec.Cancelable = cancelable; return Self; }
		public TSelf SetOnDismissListener(IDialogInterfaceOnDismissListener l) { spec.Dismiss = (s, e) => l.OnDismiss((IDialogInterface)s); return Self; }
		public TSelf SetOnCancelListener(IDialogInterfaceOnCancelListener l) { spec.Cancel = (s, e) => l.OnCancel((IDialogInterface)s); return Self; }

		TSelf Button(DialogButtonType which, string text, Action<IDialogInterface, int> click) { spec.Buttons[(int)which] = (text, click); return Self; }
		public TSelf SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Positive, text, Handler(handler));
		public TSelf SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Positive, Text(textId), Handler(handler));
		public TSelf SetPositiveButton(string text, IDialogInterfaceOnClickListener listener) => Button(DialogButtonType.Positive, text, Handler(listener));
		public TSelf SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Negative, text, Handler(handler));
		public TSelf SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Negative, Text(textId), Handler(handler));
		public TSelf SetNegativeButton(string text, IDialogInterfaceOnClickListener listener) => Button(DialogButtonType.Negative, text, Handler(listener));
		public TSelf SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Neutral, text, Handler(handler));
		public TSelf SetNeutralButton(int textId, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Neutral, Text(textId), Handler(handler));
		public TSelf SetNeutralButton(string text, IDialogInterfaceOnClickListener listener) => Button(DialogButtonType.Neutral, text, Handler(listener));

		public TSelf SetItems(string[] items, EventHandler<DialogClickEventArgs> handler) { spec.Items = items; spec.ItemClick = Handler(handler); return Self; }
		public TSelf SetItems(int itemsId, EventHandler<DialogClickEventArgs> handler) => SetItems(Context.Resources.GetStringArray(itemsId), handler);
		public TSelf SetAdapter(IListAdapter adapter, EventHandler<DialogClickEventArgs> handler) { spec.Adapter = adapter; spec.ItemClick = Handler(handler); return Self; }
		public TSelf SetSingleChoiceItems(string[] items, int checkedItem, EventHandler<DialogClickEventArgs> handler)
		{ spec.Items = items; spec.Choice = ChoiceMode.Single; spec.CheckedItem = checkedItem; spec.ItemClick = Handler(handler); return Self; }
		public TSelf SetSingleChoiceItems(IListAdapter adapter, int checkedItem, EventHandler<DialogClickEventArgs> handler)
		{ spec.Adapter = adapter; spec.Choice = ChoiceMode.Single; spec.CheckedItem = checkedItem; spec.ItemClick = Handler(handler); return Self; }
		public TSelf SetMultiChoiceItems(string[] items, bool[] checkedItems, EventHandler<DialogMultiChoiceClickEventArgs> handler)
		{
			spec.Items = items; spec.Choice = ChoiceMode.Multiple; spec.CheckedItems = checkedItems;
			spec.MultiClick = (d, w, c) => { if (checkedItems != null) checkedItems[w] = c; handler?.Invoke(d, new DialogMultiChoiceClickEventArgs(w, c)); };
			return Self;
		}

		public TDialog Create()
		{
			var dialog = NewDialog(Context);
			dialog.Spec = spec;
			return dialog;
		}

		public TDialog Show()
		{
			var dialog = Create();
			dialog.Show();
			return dialog;
		}
	}
}
