/*
 * Shows one summary row per SummaryItem, keyed by the item's ItemDetails in a dictionary. Count
 * and GetView read that dictionary, not ArrayAdapter's list. A row's position indexes the
 * dictionary's values. Each row shows a name, either the current measure or a placeholder with the
 * unit label, and the range's minimum, maximum and latest values. Those values are converted to
 * the current units and rounded. ReplaceItems rebuilds the dictionary and redraws. UpdateItem
 * changes only keys that already exist and leaves redrawing to Refresh.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;
using UiComponents;
using __nafd335e41d3bbca938bfd9e1;

namespace App.Dialogs.Adapters
{
	#region Class Definition

	[ComponentName( "pgsa12" )]
	internal class ItemSummaryAdapter : ArrayAdapter<SummaryItem>
	{
		#region Fields

		/// <summary>
		/// Layout inflated for every new row.
		/// </summary>
		private readonly int layoutResourceId;

		private Dictionary<ConnectionTypes.ItemDetails, SummaryItem> summaryItems;

		#endregion

		#region Properties

		/// <summary>
		/// The count follows the dictionary, so after ReplaceItems it can differ from the list held
		/// by the base class.
		/// </summary>
		public override int Count => summaryItems.Count;

		#endregion

		#region Constructors

		internal ItemSummaryAdapter( Context context, int resourceId, IList<SummaryItem> items ) : base( context, resourceId, items )
		{
			LoadItems( items );
			layoutResourceId = resourceId;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Builds a new dictionary each time. A repeated key makes Add throw and stops the load
		/// partway.
		/// </summary>
		private void LoadItems( IList<SummaryItem> items )
		{
			summaryItems = new Dictionary<ConnectionTypes.ItemDetails, SummaryItem>();
			foreach ( SummaryItem item in items )
			{
				summaryItems.Add( item.Key, item );
			}
		}

		/// <summary>
		/// Replaces only the dictionary. The base ArrayAdapter keeps the list given to the
		/// constructor.
		/// </summary>
		internal void ReplaceItems( IList<SummaryItem> items )
		{
			LoadItems( items );
			NotifyDataSetChanged();
		}

		/// <summary>
		/// Items whose key is not already present are ignored. No redraw happens here; call Refresh
		/// afterwards.
		/// </summary>
		internal void UpdateItem( SummaryItem item )
		{
			if ( summaryItems.ContainsKey( item.Key ) )
			{
				summaryItems[ item.Key ] = item;
			}
		}

		internal void Refresh()
		{
			NotifyDataSetChanged();
		}

		public override View GetView( int position, View convertView, ViewGroup parent )
		{
			if ( position >= 0 && position < summaryItems.Count )
			{
				// Copies the values into an array on every call, then indexes it in the
				// dictionary's enumeration order.
				SummaryItem pgs = summaryItems.Values.ToArray()[ position ];
				ListItemHolder itemHolder = null;
				// Inflates a row when there is none to reuse or when the reused row lacks this
				// adapter's holder.
				if ( convertView == null )
				{
					InflateRow( ref convertView, ref itemHolder );
				}
				else
				{
					itemHolder = convertView.Tag as ListItemHolder;
					if ( itemHolder == null )
					{
						InflateRow( ref convertView, ref itemHolder );
					}
				}

				BindRow( itemHolder, pgs );
			}
			// A position out of range returns convertView as given, which can be null.
			return convertView;
		}

		private void InflateRow( ref View view, ref ListItemHolder vh )
		{
			var inflater = (LayoutInflater)Context.GetSystemService( global::App.StringTable.TextAt44522Len30() );
			view = inflater.Inflate( layoutResourceId, null );
			vh = CreateHolder( view );
			view.Tag = vh;
		}

		private void BindRow( ListItemHolder holder, SummaryItem pgs )
		{
			// Per CreateHolder, Maximum is the name view, so this writes the display name into the
			// name column.
			holder.Maximum.Text = pgs.Key.GetDisplayName();
			// The provider chosen for the item's unit type supplies the unit label and the
			// converter used below.
			var unitsProvider = global::Dialogs.AppBootstrap.Platform2.GetCurrent().GetUnitsManager().GetUnitsProvider( pgs.Key.GetUnitType() );
			// A present measure is formatted and prefixed for right-to-left layouts. Otherwise a
			// fixed string followed by the unit label is shown.
			holder.Unit.Text = pgs.Measure != null ?
					global::Dialogs.WindowHelper.PrefixForRtl( EnhancedNetwork.ValueFormatter.Format( pgs.Measure, true ) ) :
					global::App.StringTable.ReadText1580Len4() + unitsProvider.GetUnitLabel();
			var reading = pgs.Range;
			if ( reading != null )
			{
				double? minAsDoubleInMyUnits = null;
				if ( reading.GetStatistics().HasMinimum() )
				{
					// The raw value is converted to the current units and then rounded to the
					// item's decimal places.
					minAsDoubleInMyUnits = System.Math.Round
						( unitsProvider.GetConverter().Invoke( reading.GetStatistics().GetMinimum() ), pgs.Key.GetDecimalPlaces() );
				}
				double? maxAsDoubleInMyUnits = null;
				if ( reading.GetStatistics().HasMaximum() )
				{
					maxAsDoubleInMyUnits = System.Math.Round
						( unitsProvider.GetConverter().Invoke( reading.GetStatistics().GetMaximum() ), pgs.Key.GetDecimalPlaces() );
				}
				// Keeps the displayed minimum no larger than the maximum. For example, min 5.2 and
				// max 3.1 are swapped to show 3.1 and 5.2.
				if ( minAsDoubleInMyUnits.HasValue && maxAsDoubleInMyUnits.HasValue &&
				     minAsDoubleInMyUnits.Value > maxAsDoubleInMyUnits.Value )
				{
					var temp = minAsDoubleInMyUnits.Value;
					minAsDoubleInMyUnits = maxAsDoubleInMyUnits;
					maxAsDoubleInMyUnits = temp;
				}

				// Name holds the minimum view and Minimum holds the maximum view, so each value
				// lands in its matching column.
				holder.Name.Text = minAsDoubleInMyUnits.HasValue
					? string.Format( global::App.StringTable.ReadText38422Len14(), minAsDoubleInMyUnits.Value, unitsProvider.GetUnitLabel() ) : string.Empty;
				holder.Minimum.Text = maxAsDoubleInMyUnits.HasValue
					? string.Format( global::App.StringTable.ReadText38422Len14(), maxAsDoubleInMyUnits.Value, unitsProvider.GetUnitLabel() ) : string.Empty;
				// The latest value goes through the same conversion and rounding as the minimum
				// and maximum.
				holder.Rate.Text = reading.GetLatest().HasValue()
					? string.Format( global::App.StringTable.ReadText38422Len14(), System.Math.Round( unitsProvider.GetConverter().Invoke( reading.GetLatest().GetValue() ), pgs.Key.GetDecimalPlaces() ), unitsProvider.GetUnitLabel() ) : string.Empty;
			}
			else
			{
				// Without a range, all three statistics views are cleared so a recycled row shows
				// no old values.
				holder.Name.Text = string.Empty;
				holder.Minimum.Text = string.Empty;
				holder.Rate.Text = string.Empty;
			}
		}

		/// <summary>
		/// The property names differ from the view ids: Name is the minimum, Minimum is the
		/// maximum, Rate is the latest, Maximum is the name and Unit is the value.
		/// </summary>
		private ListItemHolder CreateHolder( View view )
		{
			var holder = new ListItemHolder();
			holder.Name = view.FindViewById<TextView>( Resource.Id.statistics_item_minimum );
			holder.Rate = view.FindViewById<TextView>( Resource.Id.statistics_item_latest );
			holder.Minimum = view.FindViewById<TextView>( Resource.Id.statistics_item_maximum );
			holder.Maximum = view.FindViewById<TextView>( Resource.Id.statistics_item_name );
			holder.Unit = view.FindViewById<TextView>( Resource.Id.statistics_item_value );
			return holder;
		}
		#endregion

		#region Helper Classes

		protected class ListItemHolder : Java.Lang.Object
		{
			#region Properties

			internal TextView Name { get; set; }

			internal TextView Rate { get; set; }

			internal TextView Minimum { get; set; }

			internal TextView Unit { get; set; }

			internal TextView Maximum { get; set; }
			#endregion
		}

		#endregion
	}

	#endregion
}
