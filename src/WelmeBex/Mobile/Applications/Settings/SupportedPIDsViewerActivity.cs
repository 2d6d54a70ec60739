/*
 * Lists supported PIDs. A handed-over list of sync items is turned into numbered header rows, each
 * followed by one row for every visible PID detail. OnCreate takes PendingItems, clears it, and
 * builds the adapter from it.
 */
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Widget;
using App;
using App.Dialogs.Adapters;
using App.Location;
using WelmeBex.Resources.General;

namespace WelmeBex.Mobile.Applications.Settings;

[Activity(Label = "Supported SAE PIDs")]
public class SupportedPIDsViewerActivity : ListViewActivityBase
{
	protected override void OnCreate(Bundle savedInstanceState)
	{
		base.OnCreate(savedInstanceState);
		base.Title = Strings.SAEPidsText;
		SetContentView(Resource.Layout.supported_pids_viewer);
		listView = FindViewById<ListView>(Resource.Id.supported_pids_list);
		List<PidSupport.SyncItem> pendingItems = PendingItems;
		// The pending list is taken once and cleared to null, so a later creation of this activity
		// does not show the same items; a null list gives an empty view.
		PendingItems = null;
		PopulateList(pendingItems);
	}

	private void PopulateList(List<PidSupport.SyncItem> supportedPids)
	{
		List<object> list = new List<object>();
		int num = 1;
		// Null items are skipped without advancing num, so [A, null, B] produces headers numbered
		// 1 and 2.
		if (supportedPids != null)
		{
			foreach (PidSupport.SyncItem item in supportedPids)
			{
				if (item == null)
				{
					continue;
				}
				list.Add(string.Format(StringTable.ReadText15818Len14(), num));
				if (item.GetDetails() != null)
				{
					foreach (ConnectionTypes.ItemDetails item2 in item.GetDetails())
					{
						// Details marked as hidden by ItemFilter get no row; each other detail
						// becomes one row with its PID and description and an empty second line.
						if (!ConnectionTypes.ItemFilter.IsHidden(item2))
						{
							string text = string.Format(StringTable.ReadText5900Len28(), item2.GetPid(), item2.GetDescription());
							list.Add(new DetailItem(text, string.Empty));
						}
					}
				}
				num++;
			}
		}
		adapter = new ConfigurableDetailAdapter(this, Resource.Layout.listitem_detail, list, false);
		((AdapterView<IListAdapter>)(object)listView).Adapter = adapter;
	}
}
