// Stand-in for AndroidX.Fragment.App.FragmentActivity, ListFragment and DialogFragment (Xamarin.AndroidX.Fragment).
using System;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using LState = AndroidX.Lifecycle.Lifecycle.State;

namespace AndroidX.Fragment.App
{
	public class FragmentActivity : AndroidX.Activity.ComponentActivity
	{
		FragmentManager manager;
		public FragmentActivity() { }
		protected FragmentActivity(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public FragmentManager SupportFragmentManager => manager ??= new FragmentManager(this);

		internal override void Dispatch(LState state)
		{
			base.Dispatch(state);
			SupportFragmentManager.MoveAll(state);
		}

		Fragment[] MenuFragments() => SupportFragmentManager.AllFragments().Where(f => f.HasOptionsMenu && f.IsAdded && !f.IsHidden && !f.IsDetached).ToArray();

		internal override void CreateMenu(Menu menu)
		{
			base.CreateMenu(menu);
			foreach (var f in MenuFragments()) f.OnCreateOptionsMenu(menu, MenuInflater);
		}

		internal override void PrepareMenu(Menu menu)
		{
			base.PrepareMenu(menu);
			foreach (var f in MenuFragments()) f.OnPrepareOptionsMenu(menu);
		}

		internal override bool SelectMenuItem(IMenuItem item)
		{
			if (base.SelectMenuItem(item)) return true;
			foreach (var f in MenuFragments()) if (f.OnOptionsItemSelected(item)) return true;
			return false;
		}

		internal override bool HandleBack()
		{
			// The back stack is popped here before any OnBackPressedDispatcher callback runs.
			// AndroidX pops it through a dispatcher callback, so enabled callbacks added after
			// that one run first.
			if (SupportFragmentManager.PopBackStackImmediate()) return true;
			return base.HandleBack();
		}
	}

	public class ListFragment : Fragment
	{
		ListView list;
		IListAdapter adapter;

		public ListFragment() { }
		protected ListFragment(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public ListView ListView => list ?? throw new Java.Lang.IllegalStateException("Content view not yet created");
		public IListAdapter ListAdapter
		{
			get => adapter;
			set { adapter = value; if (list != null) list.Adapter = value; }
		}
		public int SelectedItemPosition => list?.SelectedItemPosition ?? -1;
		/// <summary>
		/// Does nothing here, while in AndroidX false shows a progress indicator in place of the
		/// list.
		/// </summary>
		public void SetListShown(bool shown) { }
		public void SetEmptyText(string text) { if (list?.EmptyView is TextView t) t.Text = text; }
		public void SetSelection(int position) => list?.SetSelection(position);

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var root = new FrameLayout(inflater.Context);
			root.AddView(new ListView(inflater.Context) { Id = Android.Resource.Id.List });
			var empty = new TextView(inflater.Context) { Id = Android.Resource.Id.Empty, Visibility = ViewStates.Gone };
			root.AddView(empty);
			return root;
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			list = view.FindViewById<ListView>(Android.Resource.Id.List) ?? throw new Java.Lang.RuntimeException("Your content must have a ListView whose id attribute is 'android.R.id.list'");
			list.EmptyView ??= view.FindViewById(Android.Resource.Id.Empty);
			list.ItemClick += (s, e) => OnListItemClick(list, e.View, e.Position, e.Id);
			if (adapter != null) list.Adapter = adapter;
			base.OnViewCreated(view, savedInstanceState);
		}

		public override void OnDestroyView() { list = null; base.OnDestroyView(); }
		public virtual void OnListItemClick(ListView l, View v, int position, long id) { }
	}

	public class DialogFragment : Fragment, IDialogInterfaceOnCancelListener, IDialogInterfaceOnDismissListener
	{
		public DialogFragment() { }
		protected DialogFragment(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public Android.App.Dialog Dialog { get; private set; }
		public bool Cancelable { get; set; } = true;
		public bool ShowsDialog { get; set; } = true;

		public virtual Android.App.Dialog OnCreateDialog(Bundle savedInstanceState) => new Android.App.Dialog(RequireContext());
		public void Show(FragmentManager manager, string tag) => manager.BeginTransaction().Add(this, tag).Commit();
		public virtual void Dismiss() => Android.Host.HostState.Post(() => { Dialog?.Dismiss(); ParentFragmentManager.Remove(this); });
		public void DismissAllowingStateLoss() => Dismiss();
		public virtual void OnCancel(IDialogInterface dialog) { }
		public virtual void OnDismiss(IDialogInterface dialog) { }

		public override void OnStart()
		{
			base.OnStart();
			if (!ShowsDialog) return;
			if (Dialog == null)
			{
				Dialog = OnCreateDialog(null);
				var content = OnCreateView(LayoutInflater.From(RequireContext()), null, null);
				if (content != null) Dialog.SetContentView(content);
				Dialog.SetCancelable(Cancelable);
				Dialog.SetOnCancelListener(this);
				Dialog.SetOnDismissListener(this);
			}
			Dialog.Show();
		}

		public override void OnDestroyView() { Dialog?.Dismiss(); base.OnDestroyView(); }
	}
}
