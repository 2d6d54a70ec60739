/*
 * Gives list adapters a shared way to mix header rows with item rows. GetView inspects each entry
 * and picks how to draw it. A CustomViewItem builds its own view, a string becomes a header row,
 * and any other entry goes to the subclass's CreateRowView. The adapter keeps its own reference to
 * the list, which subclasses read and may replace.
 */
using System.Collections.Generic;

using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using UiComponents;

namespace App.Dialogs.Adapters
{
	#region Class Definition

	[ComponentName( "oaa" )]
	internal abstract class HeaderAwareAdapter : ArrayAdapter<object>
	{
		#region Fields

		/// <summary>
		/// Starts as the same list given to ArrayAdapter. If a subclass replaces it, the base class
		/// still holds the old list.
		/// </summary>
		protected IList<object> items;

		#endregion

		#region Constructors

		public HeaderAwareAdapter( Context context, int textViewResourceId, IList<object> items ) : base
			( context, textViewResourceId, items )
		{
			this.items = items;
		}

		#endregion

		#region Methods

		/// <summary>
		/// There is no bounds check, so an out-of-range position throws from the list.
		/// </summary>
		public object GetItemAt( int position )
		{
			return items[ position ];
		}

		public override View GetView( int position, View convertView, ViewGroup parent )
		{
			var retval = convertView;
			// A position outside the list returns convertView unchanged.
			if ( position >= 0 && position < items.Count )
			{
				if ( items[ position ] is CustomViewItem javaObjectWrapper )
				{
					retval = javaObjectWrapper.GetView( retval );
				}
				else if ( items[ position ] is string x )
				{
					retval = CreateHeaderView( retval, x );
				}
				else
				{
					retval = CreateRowView( convertView, items[ position ] );
				}
			}
			return retval;
		}

		protected abstract View CreateRowView( View convertView, object item );

		protected virtual View CreateHeaderView( View view, string headerText )
		{
			HeaderViewViewHolder ItemHolder;
			// A new header view is inflated when there is no view or its Tag is not a header
			// holder.
			if ( view == null || !( view.Tag is HeaderViewViewHolder ) )
			{
				view = ( (LayoutInflater)Context.GetSystemService( global::App.StringTable.TextAt44522Len30() ) ).Inflate
					( Resource.Layout.listitem_header, null );
				ItemHolder = new HeaderViewViewHolder();
				ItemHolder.HeaderTextView = view.FindViewById<TextView>( Resource.Id.header_text );
			}
			else
			{
				ItemHolder = view.Tag as HeaderViewViewHolder;
			}
			ItemHolder.HeaderTextView.Text = headerText;
			return view;
		}

		#endregion

		#region Helper Classes
		public class HeaderViewViewHolder : Java.Lang.Object
		{
			#region Properties

			public TextView HeaderTextView { get; set; }

			#endregion
		}
		#endregion


	}

	#endregion
}
