/*
 * Lists ResultBase entries as name rows among the base class's headers. Tapping a name raises
 * ItemClicked with the item that row was last bound to. Each row's text view carries a wrapper
 * holding that item, and the wrapper is updated whenever the row is reused. SetItems swaps in a
 * new list that Count and GetView use at once.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using UiComponents;

namespace App.Dialogs.Adapters
{
	#region Class Definition

	[ComponentName( "nsa" )]
	internal class NameListAdapter : HeaderAwareAdapter
	{
		#region Fields

		/// <summary>
		/// Layout inflated for each new row. It is also passed to the base constructor.
		/// </summary>
		protected int LayoutResourceId;

		/// <summary>
		/// Id of the text view inside that layout that shows the name and takes clicks.
		/// </summary>
		protected int TextViewId;

		#endregion

		#region Properties

		/// <summary>
		/// Reads the items field, so a list set by SetItems is counted even though the base class
		/// keeps the old one.
		/// </summary>
		public override int Count => items.Count;

		#endregion

		#region Constructors

		public NameListAdapter( Context context, int layoutResourceId, int textViewId, IList<object> items )
			: base( context, layoutResourceId, items )
		{
			TextViewId = textViewId;
			LayoutResourceId = layoutResourceId;
		}

		/// <summary>
		/// Uses a built-in layout and text view id.
		/// </summary>
		public NameListAdapter( Context context, IList<object> items ) : 
			base( context, 2131427494, items )
		{
			TextViewId = 2131230968;
			LayoutResourceId = 2131427494;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns null for positions out of range and for entries that are not ResultBase, such as
		/// header strings.
		/// </summary>
		internal ResultBase FindItem( int position )
		{
			if ( position >= 0 && position < items.Count )
			{
				return items[ position ] as ResultBase;
			}
			return null;
		}

		/// <summary>
		/// Replaces only this adapter's list and then redraws.
		/// </summary>
		internal void SetItems( IList<object> newItems )
		{
			items = newItems;
			NotifyDataSetChanged();
		}

		protected override View CreateRowView( View view, object o )
		{
			var retval = view;
			if ( o is ResultBase nameStringWrapper )
			{
				NameStringViewHolder listItemHolder;
				// A recycled header row or any other holder type is replaced with a new name row.
				if ( retval == null || !( retval.Tag is NameStringViewHolder ) )
				{
					retval = ( (LayoutInflater)Context.GetSystemService( global::App.StringTable.TextAt44522Len30() ) ).Inflate
						( LayoutResourceId, null );
					listItemHolder = new NameStringViewHolder();
					listItemHolder.NameTextView = retval.FindViewById<TextView>( TextViewId );
					// The wrapper and click handler are attached once per inflated row. On reuse,
					// only the wrapper's Item changes.
					listItemHolder.NameTextView.Tag = new JavaObjectWrapper( o );
					listItemHolder.NameTextView.Click += OnNameClicked;
					retval.Tag = listItemHolder;
				}
				else
				{
					// Points the existing wrapper at the new item so a click on a recycled row
					// reports what it now shows.
					listItemHolder = retval.Tag as NameStringViewHolder;
					( listItemHolder.NameTextView.Tag as JavaObjectWrapper ).Item = o;
				}
				listItemHolder.NameTextView.Text = nameStringWrapper.Name;
			}
			return retval;
		}

		private void OnNameClicked( object sender, EventArgs e )
		{
			try
			{
				// Rows without a wrapper in their Tag raise nothing.
				if ( sender is TextView textView && textView.Tag is JavaObjectWrapper javaObjectWrapper )
				{
					//	tell the parent we got clicked
					RaiseItemClicked( new ItemClickEventArgs( javaObjectWrapper.Item ) );
				}
			}
			catch ( Exception exception )
			{
				global::Dialogs.AppBootstrap.ErrorReporter.Report( exception );
			}
		}
		#endregion

		#region Events

		/// <summary>
		/// Raised with the clicked row's item as Payload.
		/// </summary>
		internal event EventHandler<ItemClickEventArgs> ItemClicked;

		protected void RaiseItemClicked( ItemClickEventArgs args )
		{
			// Does nothing when there are no subscribers.
			ItemClicked?.Invoke( this, args );
		}

		internal class ItemClickEventArgs : EventArgs
		{
			#region Properties

			internal object Payload { get; set; }

			#endregion

			#region Constructor

			internal ItemClickEventArgs( object payload )
			{
				Payload = payload;
			}

			#endregion
		}

		#endregion

		#region Helper Classes
		/// <summary>
		/// Wraps the item of a row so that it can be stored in the tag of a view.
		/// </summary>
		private class JavaObjectWrapper : Java.Lang.Object
		{
			#region Properties

			/// <summary>
			/// Settable so a recycled row can be pointed at a different item.
			/// </summary>
			public object Item { get; set; }

			#endregion

			#region Constructor

			public JavaObjectWrapper( object item )
			{
				Item = item;
			}

			#endregion
		}

		/// <summary>
		/// This is used to optimize the user interface for performance on the scrollable the user lists.
		/// </summary>
		private class NameStringViewHolder : Java.Lang.Object
		{
			#region Properties

			public TextView NameTextView { get; set; }

			#endregion
		}
		#endregion
	}

	#endregion
}
