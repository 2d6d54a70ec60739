// Stand-in for Android.Widget.AdapterView, ListView, GridView and Spinner (Mono.Android): views whose rows come from an adapter.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public abstract class AdapterView : ViewGroup
	{
		IAdapter adapter;
		int selected = -1;
		// Row views handed back to the adapter as convertView, one per position.
		internal readonly Dictionary<int, View> Rows = new Dictionary<int, View>();

		protected AdapterView(Context context) : base(context) { }
		protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }

		internal IAdapter RawAdapter
		{
			get => adapter;
			set
			{
				adapter = value;
				Rows.Clear();
				OnAdapterSet();
			}
		}
		internal virtual void OnAdapterSet() { }

		public int Count => adapter?.Count ?? 0;
		public View EmptyView { get; set; }
		public int SelectedItemPosition => selected;
		public Java.Lang.Object SelectedItem => selected >= 0 && selected < Count ? adapter.GetItem(selected) : null;
		public long SelectedItemId => selected >= 0 && selected < Count ? adapter.GetItemId(selected) : long.MinValue;
		public Java.Lang.Object GetItemAtPosition(int position) => adapter?.GetItem(position);
		/// <summary>
		/// Every row counts as visible. Android reports only the rows on screen.
		/// </summary>
		public int FirstVisiblePosition => 0;
		public int LastVisiblePosition => Count - 1;

		public virtual void SetSelection(int position)
		{
			if (position == selected) return;
			selected = position;
			Android.OS.Looper.MainLooper.Enqueue(() =>
			{
				if (selected >= 0 && selected < Count) ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, Rows.GetValueOrDefault(selected), selected, adapter.GetItemId(selected)));
				else NothingSelected?.Invoke(this, new NothingSelectedEventArgs(this));
			}, 0);
		}

		public event EventHandler<ItemClickEventArgs> ItemClick;
		public event EventHandler<ItemLongClickEventArgs> ItemLongClick;
		public event EventHandler<ItemSelectedEventArgs> ItemSelected;
		public event EventHandler<NothingSelectedEventArgs> NothingSelected;
		IOnItemClickListener itemClickListener;
		public IOnItemClickListener OnItemClickListener { get => itemClickListener; set => itemClickListener = value; }
		public void SetOnItemClickListener(IOnItemClickListener l) => itemClickListener = l;

		public virtual bool PerformItemClick(View view, int position, long id)
		{
			bool handled = ItemClick != null || itemClickListener != null;
			ItemClick?.Invoke(this, new ItemClickEventArgs(this, view, position, id));
			itemClickListener?.OnItemClick(this, view, position, id);
			return handled;
		}

		internal bool PerformItemLongClick(View view, int position, long id)
		{
			var args = new ItemLongClickEventArgs(true, this, view, position, id);
			ItemLongClick?.Invoke(this, args);
			if (ItemLongClick != null) return true;
			if (ContextMenuOwner != null)
			{
				Android.Host.HostState.OpenContextMenu(ContextMenuOwner, this, position, id, view);
				return true;
			}
			return false;
		}

		internal bool HasItemLongClick => ItemLongClick != null || ContextMenuOwner != null;

		public interface IOnItemClickListener : Android.Runtime.IJavaObject
		{
			void OnItemClick(AdapterView parent, View view, int position, long id);
		}

		public class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
			public AdapterView Parent { get; }
			public View View { get; }
			public int Position { get; }
			public long Id { get; }
		}

		public class ItemLongClickEventArgs : EventArgs
		{
			public ItemLongClickEventArgs(bool handled, AdapterView parent, View view, int position, long id) { Handled = handled; Parent = parent; View = view; Position = position; Id = id; }
			public bool Handled { get; set; }
			public AdapterView Parent { get; }
			public View View { get; }
			public int Position { get; }
			public long Id { get; }
		}

		public class ItemSelectedEventArgs : EventArgs
		{
			public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
			public AdapterView Parent { get; }
			public View View { get; }
			public int Position { get; }
			public long Id { get; }
		}

		public class NothingSelectedEventArgs : EventArgs
		{
			public NothingSelectedEventArgs(AdapterView parent) { Parent = parent; }
			public AdapterView Parent { get; }
		}

		public class AdapterContextMenuInfo : Java.Lang.Object, IContextMenuContextMenuInfo
		{
			public AdapterContextMenuInfo(View targetView, int position, long id) { TargetView = targetView; Position = position; Id = id; }
			public View TargetView { get; }
			public int Position { get; }
			public long Id { get; }
		}
	}

	/// <summary>An adapter view whose adapter is of the type given.</summary>
	public abstract class AdapterView<T> : AdapterView where T : IAdapter
	{
		protected AdapterView(Context context) : base(context) { }
		protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public abstract T Adapter { get; set; }
	}

	public class AbsListView : AdapterView<IListAdapter>
	{
		readonly HashSet<int> checkedItems = new HashSet<int>();
		public AbsListView(Context context) : base(context) { }
		public AbsListView(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public override IListAdapter Adapter { get => (IListAdapter)RawAdapter; set => RawAdapter = value; }
		public ChoiceMode ChoiceMode { get; set; }
		/// <summary>
		/// Returns any checked position in any choice mode. Android returns -1 unless the mode is
		/// Single.
		/// </summary>
		public int CheckedItemPosition { get { foreach (var i in checkedItems) return i; return -1; } }
		/// <summary>
		/// Records the check even with ChoiceMode.None, where Android ignores the call.
		/// </summary>
		public void SetItemChecked(int position, bool value)
		{
			if (ChoiceMode == ChoiceMode.Single) checkedItems.Clear();
			if (value) checkedItems.Add(position); else checkedItems.Remove(position);
		}
		public bool IsItemChecked(int position) => checkedItems.Contains(position);
		public void ClearChoices() => checkedItems.Clear();
		public void SmoothScrollToPosition(int position) { }
		public bool FastScrollEnabled { get; set; }
		public bool ScrollingCacheEnabled { get; set; }

		public override bool PerformItemClick(View view, int position, long id)
		{
			if (ChoiceMode == ChoiceMode.Single) SetItemChecked(position, true);
			else if (ChoiceMode == ChoiceMode.Multiple) SetItemChecked(position, !IsItemChecked(position));
			return base.PerformItemClick(view, position, id);
		}
	}

	public enum ChoiceMode { None = 0, Single = 1, Multiple = 2 }

	public class ListView : AbsListView
	{
		internal readonly List<View> Headers = new List<View>(), Footers = new List<View>();
		public ListView(Context context) : base(context) { }
		public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public ListView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
		public Android.Graphics.Drawables.Drawable Divider { get; set; }
		public int DividerHeight { get; set; }
		/// <summary>
		/// Headers and footers are not counted in Count or positions here, unlike Android's
		/// ListView.
		/// </summary>
		public void AddHeaderView(View v) => Headers.Add(v);
		public void AddFooterView(View v) => Footers.Add(v);
		public bool RemoveFooterView(View v) => Footers.Remove(v);
		public bool RemoveHeaderView(View v) => Headers.Remove(v);
	}

	public class GridView : AbsListView
	{
		public GridView(Context context) : base(context) { }
		public GridView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public int NumColumns { get; set; }
	}

	public class Spinner : AdapterView
	{
		public Spinner(Context context) : base(context) { }
		public Spinner(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public Spinner(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
		public ISpinnerAdapter Adapter { get => (ISpinnerAdapter)RawAdapter; set => RawAdapter = value; }
		public string Prompt { get; set; }
		internal override void OnAdapterSet() => SetSelection(Count > 0 ? 0 : -1);
		public void SetSelection(int position, bool animate) => SetSelection(position);
	}
}
