#nullable disable

using System;
using System.Linq;
using Android.App;
using Android.Content;
using __nafd335e41d3bbca938bfd9e1;
using __n4d7b3ef7300acf70c892d832;

namespace App.Dialogs
{
	partial class DeviceChoiceDialog
	{
		private readonly Android.Content.Context context;
		private readonly Action<bool> resultCallback;
		private readonly ChoiceGroupProvider groupProvider;

		/// <summary>
		/// Keeps track of which IxtaVel we're currently showing the options dialog for in <see cref="groupProvider"/>.
		/// </summary>
		private int selectedIndex;

		/// <summary>
		/// Walks the provider's groups in order, one single-choice dialog per group. resultCallback
		/// is invoked with true only after the last group gets a choice; this class never passes
		/// false.
		/// </summary>
		internal DeviceChoiceDialog (Android.Content.Context con, ChoiceGroupProvider groups, Action<bool> p_resultCallback)
		{
			context = con;
			groupProvider = groups;
			resultCallback = p_resultCallback;
		}

		internal void Show2 ()
		{
			// Show2 always restarts from the first group. With zero groups, ShowCurrentGroup
			// throws on the index.
			selectedIndex = 0;
			ShowCurrentGroup ();
		}

		/// <summary>
		/// Assumes that <see cref="selectedIndex"/> is within range of the list.
		/// </summary>
		private void ShowCurrentGroup ()
		{
			// The index is not checked here; the count check happens in OnChoiceSelected before
			// advancing.
			var curLink = groupProvider.GetGroups () [selectedIndex];

			new Android.App.AlertDialog.Builder (context)
				.SetTitle (global::App.StringTable.ReadText34612Len120 ())
				.SetSingleChoiceItems (curLink.GetItems ().Select (o => o.GetText ()).ToArray (), -1, OnChoiceSelected)
				.Show ()
				.Window.SetFlags (Android.Views.WindowManagerFlags.Fullscreen, Android.Views.WindowManagerFlags.Fullscreen);
		}

		private void OnChoiceSelected (object o, Android.Content.DialogClickEventArgs p)
		{
			try
			{
				var shownDialog = ((Android.App.AlertDialog) o);

				try
				{
					// If we're not currently showing an item...(don't do anything).
					if (selectedIndex >= groupProvider.GetGroups ().Count)
						return;

					// Get the user's chosen option.
					var curLink = groupProvider.GetGroups () [selectedIndex];
					// For a single-choice list, Which is the position of the tapped item. The
					// range check below ignores any other value.
					int selected_index = p.Which;

					// If an item is shown and a setting chosen, set the current link to accept messages from the selected list item.
					if (selected_index >= 0 && selected_index < curLink.GetItems ().Count)
					{
						curLink.SelectItem (curLink.GetItems () [selected_index]);
						// The index is advanced before ShowCurrentGroup, so the next dialog reads
						// the next group. With 3 groups, the third choice makes the index 3 and
						// triggers the callback.
						selectedIndex++;

                        // If we've shown settings for all of them...
                        if (selectedIndex == groupProvider.GetGroups().Count)
                        {
                            resultCallback.Invoke(true);
                        }
                        else                        
                            ShowCurrentGroup();
                    }
				}
				finally
				{
					// Always dismiss the dialog.
					shownDialog.Dismiss ();

					shownDialog.Dispose ();
				}
			}
			catch (Exception Ex)
			{
				// Errors from selection or dismissal are reported with a message, and the walk
				// stops at the current group.
				global::Dialogs.AppBootstrap.ErrorReporter.ReportWithMessage (Ex, global::App.StringTable.ReadText32094Len74 ());
			}
		}
	}
}
