// Stand-in for Android.Widget adapters (Mono.Android): BaseAdapter, ArrayAdapter and the adapter interfaces; the host asks them for row views.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Database;
using Android.Views;

namespace Android.Widget
{
	public interface IAdapter : Android.Runtime.IJavaObject
	{
		int Count { get; }
		Java.Lang.Object GetItem(int position);
		long GetItemId(int position);
		View GetView(int position, View convertView, ViewGroup parent);
		void RegisterDataSetObserver(DataSetObserver observer);
		void UnregisterDataSetObserver(DataSetObserver observer);
	}

	public interface IListAdapter : IAdapter
	{
		bool IsEnabled(int position);
	}

	public interface ISpinnerAdapter : IAdapter
	{
		View GetDropDownView(int position, View convertView, ViewGroup parent);
	}

	public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
	{
		readonly List<DataSetObserver> observers = new List<DataSetObserver>();

		protected BaseAdapter() { }
		protected BaseAdapter(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public abstract int Count { get; }
		public abstract Java.Lang.Object GetItem(int position);
		public abstract long GetItemId(int position);
		public abstract View GetView(int position, View convertView, ViewGroup parent);
		public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);
		public virtual bool IsEnabled(int position) => true;
		public virtual bool AreAllItemsEnabled() => true;
		public virtual int ViewTypeCount => 1;
		public virtual int GetItemViewType(int position) => 0;
		public virtual bool HasStableIds => false;
		public virtual bool IsEmpty => Count == 0;
		public virtual void NotifyDataSetChanged() { foreach (var o in observers.ToArray()) o.OnChanged(); }
		public virtual void NotifyDataSetInvalidated() { foreach (var o in observers.ToArray()) o.OnInvalidated(); }
		public void RegisterDataSetObserver(DataSetObserver observer) => observers.Add(observer);
		public void UnregisterDataSetObserver(DataSetObserver observer) => observers.Remove(observer);
	}

	public abstract class BaseAdapter<T> : BaseAdapter
	{
		public abstract T this[int position] { get; }
		public override Java.Lang.Object GetItem(int position) => Wrap(this[position]);
		internal static Java.Lang.Object Wrap(object o) => o as Java.Lang.Object ?? (o == null ? null : new Java.Lang.Boxed(o));
	}

	public class ArrayAdapter : BaseAdapter
	{
		internal readonly List<object> Items;
		readonly int resource, fieldId;
		int dropDownResource;

		public ArrayAdapter(Context context, int resource) : this(context, resource, 0, new List<object>()) { }
		public ArrayAdapter(Context context, int resource, int textViewResourceId) : this(context, resource, textViewResourceId, new List<object>()) { }
		public ArrayAdapter(Context context, int resource, System.Collections.IList objects) : this(context, resource, 0, objects) { }
		public ArrayAdapter(Context context, int resource, int textViewResourceId, System.Collections.IList objects)
		{
			Context = context;
			this.resource = dropDownResource = resource;
			fieldId = textViewResourceId;
			Items = objects?.Cast<object>().ToList() ?? new List<object>();
		}

		public Context Context { get; }
		public override int Count => Items.Count;
		public override Java.Lang.Object GetItem(int position) => Wrap(Items[position]);
		public override long GetItemId(int position) => position;
		public int GetPosition(Java.Lang.Object item) => Items.FindIndex(i => Equals(Wrap(i), item) || Equals(i, item));
		public void Add(Java.Lang.Object item) { Items.Add(item); NotifyDataSetChanged(); }
		public void Clear() { Items.Clear(); NotifyDataSetChanged(); }
		public void SetDropDownViewResource(int resource) => dropDownResource = resource;
		/// <summary>
		/// Ignored in this stub: Add, Clear and the other changes always notify observers, whereas
		/// Android stops notifying after SetNotifyOnChange(false).
		/// </summary>
		public void SetNotifyOnChange(bool notifyOnChange) { }
		internal static Java.Lang.Object Wrap(object o) => BaseAdapter<object>.Wrap(o);

		public override View GetView(int position, View convertView, ViewGroup parent) => RowView(position, convertView, parent, resource);
		public override View GetDropDownView(int position, View convertView, ViewGroup parent) => RowView(position, convertView, parent, dropDownResource);

		View RowView(int position, View convertView, ViewGroup parent, int layout)
		{
			var view = convertView ?? LayoutInflater.From(Context).Inflate(layout, parent, false);
			var text = fieldId == 0 ? view as TextView : view.FindViewById<TextView>(fieldId);
			if (text == null) throw new Java.Lang.IllegalStateException("ArrayAdapter requires the resource ID to be a TextView");
			var item = Items[position];
			// A null item gives empty text here, where Android's ArrayAdapter throws.
			text.Text = item is Java.Lang.ICharSequence cs ? cs.ToString() : item?.ToString();
			return view;
		}
	}

	public class ArrayAdapter<T> : ArrayAdapter
	{
		public ArrayAdapter(Context context, int resource) : base(context, resource) { }
		public ArrayAdapter(Context context, int resource, int textViewResourceId) : base(context, resource, textViewResourceId) { }
		public ArrayAdapter(Context context, int resource, IList<T> objects) : base(context, resource, (System.Collections.IList)objects?.ToList()) { }
		public ArrayAdapter(Context context, int resource, T[] objects) : base(context, resource, objects) { }
		public ArrayAdapter(Context context, int resource, int textViewResourceId, IList<T> objects) : base(context, resource, textViewResourceId, (System.Collections.IList)objects?.ToList()) { }

		public new T GetItem(int position) => (T)Items[position];
		public void Add(T item) { Items.Add(item); NotifyDataSetChanged(); }
		public void AddAll(ICollection<T> items) { Items.AddRange(items.Cast<object>()); NotifyDataSetChanged(); }
		public void Insert(T item, int index) { Items.Insert(index, item); NotifyDataSetChanged(); }
		public void Remove(T item) { Items.Remove(item); NotifyDataSetChanged(); }
		public int GetPosition(T item) => Items.IndexOf(item);
		public void Sort(IComparer<T> comparer) { Items.Sort((a, b) => comparer.Compare((T)a, (T)b)); NotifyDataSetChanged(); }
	}
}

namespace Android.Database
{
	public abstract class DataSetObserver : Java.Lang.Object
	{
		public virtual void OnChanged() { }
		public virtual void OnInvalidated() { }
	}
}
