/*
 * Holds a Vehicle3 set once at construction. VehicleSelectorAdapter uses the wrapper's reference
 * identity to mark the selected row.
 */
using UiComponents;

namespace App.Dialogs.Adapters
{
	#region Class Definition

	internal class VehicleWrapper
	{
		#region Properties

		internal __n4a64a107f0cb32536e5bce6c.Vehicle3 Vehicle { get; private set; }

		#endregion

		#region Constructor

		internal VehicleWrapper( __n4a64a107f0cb32536e5bce6c.Vehicle3 vehicle )
		{
			Vehicle = vehicle;
		}

		#endregion
	}

	#endregion
}
