/*
 * Holds a label fixed at construction and a checked flag that CheckboxListAdapter updates when its
 * checkbox is clicked.
 */
namespace App.Dialogs.Adapters
{
	#region Class Definition

	internal class SelectableItem
	{
		#region Properties

		internal string Text { get; private set; }

		internal bool Checked { get; set; }

		#endregion

		#region Constructor

		internal SelectableItem( string sName )
		{
			Text = sName;
		}

		#endregion
	}

	#endregion
}
