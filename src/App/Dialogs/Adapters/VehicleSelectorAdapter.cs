/*
 * Shows VehicleWrapper rows among headers, with an icon visible only on the selected one. Tapping
 * a row makes its vehicle the selection and redraws the list. Each row's holder keeps the vehicle
 * last bound to it, which is how the click handler knows what was tapped. The first list entry
 * starts out selected only if it is a VehicleWrapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using UiComponents;

namespace App.Dialogs.Adapters
{
	#region Class Definition

	[ComponentName( "pvsa" )]
	internal class VehicleSelectorAdapter : HeaderAwareAdapter
	{
		#region Constructor

		public VehicleSelectorAdapter( Context context, IList<object> items ) : base
			( context, 2131427494, items )
		{
			// An empty list, or a list starting with a header string, leaves nothing selected.
			Selected = items.FirstOrDefault() as VehicleWrapper;
		}

		#endregion

		#region Methods

		protected override View CreateRowView( View convertView, object item )
		{
			return CreateVehicleRow( convertView, item );
		}

		private View CreateVehicleRow( View convertView, object item )
		{
			var retval = convertView;
			if ( item is VehicleWrapper pvs )
			{
				PossibleVehicleSelectorRowViewHolder listItemHolder;
				// A recycled row of another holder type is inflated again as a vehicle row.
				if ( retval == null || !( retval.Tag is PossibleVehicleSelectorRowViewHolder ) )
				{
					retval = ( (LayoutInflater)Context.GetSystemService( global::App.StringTable.TextAt44522Len30() ) ).Inflate
						( Resource.Layout.listitem_vehicle_selector, null );
					listItemHolder = new PossibleVehicleSelectorRowViewHolder();
					listItemHolder.Label = retval.FindViewById<TextView>( Resource.Id.vehicle_selector_label );
					listItemHolder.Icon = retval.FindViewById<ImageView>( Resource.Id.vehicle_selector_icon );
					retval.Tag = listItemHolder;
					var view = retval.FindViewById<LinearLayout>( Resource.Id.vehicle_selector_row );
					// The holder is also stored on the inner row layout, because that layout is
					// the click sender. The handler is attached once per inflated row.
					view.Tag = listItemHolder;
					view.Click += OnRowClicked;
				}
				else
				{
					listItemHolder = retval.Tag as PossibleVehicleSelectorRowViewHolder;
				}
				// Rebound on every call so a recycled row's click selects the vehicle it now
				// shows.
				listItemHolder.Vehicle = pvs;
				listItemHolder.Label.Text = pvs.Vehicle.GetDetails().GetDisplayName();
				// Selection is compared by reference. Invisible, unlike Gone, keeps the icon's
				// space, so labels stay aligned.
				listItemHolder.Icon.Visibility = ReferenceEquals( Selected, pvs ) ? ViewStates.Visible : ViewStates.Invisible;
			}
			return retval;
		}

		private void OnRowClicked( object sender, EventArgs e )
		{
			try
			{
				if ( sender is LinearLayout linearLayout &&
				     linearLayout.Tag is PossibleVehicleSelectorRowViewHolder listItemHolder )
				{
					// Changing the selection redraws the list so the icon moves to the tapped row.
					Selected = listItemHolder.Vehicle;
					NotifyDataSetChanged();
				}
			}
			catch ( Exception exception )
			{
				global::Dialogs.AppBootstrap.ErrorReporter.Report( exception );
			}
		}
		#endregion

		#region Other

		internal __n4a64a107f0cb32536e5bce6c.Vehicle3 SelectedVehicleInfo
		{
			get
			{
				// Null when nothing is selected.
				return Selected?.Vehicle;
			}
		}

		/// <summary>
		/// Changed only by OnRowClicked after construction.
		/// </summary>
		internal VehicleWrapper Selected { get; private set; }

		#endregion

		#region Helper Classes
		/// <summary>
		/// This is used to work with the rows in the list.
		/// </summary>
		private class PossibleVehicleSelectorRowViewHolder : Java.Lang.Object
		{
			#region Properties

			internal TextView Label { get; set; }

			internal ImageView Icon { get; set; }

			internal VehicleWrapper Vehicle { get; set; }

			#endregion
		}
		#endregion
	}

	#endregion

}
