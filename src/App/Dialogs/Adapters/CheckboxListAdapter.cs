/*
 * Binds SelectableItem entries to rows that show a name and a checkbox, and reuses recycled rows
 * through a holder kept in the row's Tag. The base GetView calls CreateRowView only for items that
 * are neither headers nor custom views. Each bind stores the current item in the checkbox's Tag,
 * so OnClick can write the new checked state back into that SelectableItem. As a result, the item
 * list itself holds the selection.
 */
using System;
using System.Collections.Generic;

using Android.Content;
using Android.Views;
using Android.Widget;

using WelmeBex.Mobile.Applications.Components;

using UiComponents;

namespace App.Dialogs.Adapters
{
	#region Class Definition

	[ComponentName( "nca" )]
	internal class CheckboxListAdapter : HeaderAwareAdapter, View.IOnClickListener
	{
		#region Constructor

		/// <summary>
		/// The row layout id is passed to the base as its text view resource and is inflated again
		/// in CreateRowView.
		/// </summary>
		public CheckboxListAdapter( Context context, IList<object> items ) : 
			base( context, 2131427493, items )
		{
		}

		#endregion

		#region Methods

		protected override View CreateRowView( View convertView, object item )
		{
			var rowView = convertView;
			if ( item is SelectableItem btw )
			{
				NameCheckboxRowViewHolder listItemHolder;
				// A recycled header row carries a different holder type, so it is inflated again
				// instead of being reused.
				if ( rowView == null || !( rowView.Tag is NameCheckboxRowViewHolder ) )
				{
					rowView = ( (LayoutInflater)Context.GetSystemService( global::App.StringTable.TextAt44522Len30() ) ).Inflate
						( 2131427493, null );
					listItemHolder = new NameCheckboxRowViewHolder
					{
						NameTextView = rowView.FindViewById<TextView>( 2131230967 ),
						CheckboxView = rowView.FindViewById<CheckBox>( 2131230966 )
					};
					rowView.Tag = listItemHolder;
					// The adapter is registered only when a row is first inflated, so reused rows
					// never get a second listener.
					listItemHolder.CheckboxView.SetOnClickListener( this );
				}
				else
				{
					listItemHolder = rowView.Tag as NameCheckboxRowViewHolder;
				}
				listItemHolder.NameTextView.Text = btw.Text;
				var checkBox = listItemHolder.CheckboxView;
				checkBox.Checked = btw.Checked;
				// The item is stored again on every bind, so a recycled checkbox always points at
				// the item currently shown.
				checkBox.Tag = new JavaObjectWrapper<SelectableItem>( btw );
			}
			// Any item that is not a SelectableItem returns convertView unchanged.
			return rowView;
		}

		public void OnClick( View view )
		{
			try
			{
				var checkBox = view as CheckBox;
				if ( checkBox != null )
				{
					var javaObjectWrapper = checkBox.Tag as JavaObjectWrapper<SelectableItem>;
					if ( javaObjectWrapper != null )
					{
						// Copies the checkbox's current state into the item the row was last bound
						// to.
						javaObjectWrapper.Value.Checked = checkBox.Checked;
					}
				}
			}
			catch ( Exception exception )
			{
				// Exceptions are reported here instead of being thrown out of the click callback.
				global::Dialogs.AppBootstrap.ErrorReporter.Report( exception );
			}
		}

		#endregion

		#region Helper Classes
		/// <summary>
		/// This is used to optimize the user interface for performance on the scrollable the user lists.
		/// </summary>
		private class NameCheckboxRowViewHolder : Java.Lang.Object
		{
			#region Properties

			public TextView NameTextView { get; set; }

			public CheckBox CheckboxView { get; set; }

			#endregion
		}

		#endregion

	}

	#endregion
}
