using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Widget;
using AndroidX.AppCompat.App;
using App.Dialogs;
using Dialogs;
using SettingsFragments;
using WelmeBex.Resources.General;
using __n4a64a107f0cb32536e5bce6c;

namespace WelmeBex.Mobile.Applications.Settings;

/// <summary>
/// The vehicles the user keeps: the checked one is the vehicle in use, a tap makes another one
/// so; Add opens the add dialog, Delete removes the vehicle in use with its data.
/// </summary>
[Activity]
public class VehicleEditorActivity : AppCompatActivity
{
	private ListView list;
	private Button delete;
	private DialogManager dialogs;
	private List<Vehicle2> vehicles = new List<Vehicle2>();

	protected override void OnCreate(Bundle savedInstanceState)
	{
		base.OnCreate(savedInstanceState);
		Title = Strings.VehicleEditorText;
		SetContentView(Resource.Layout.vehicle_editor);
		dialogs = new DialogManager(this);
		list = FindViewById<ListView>(Resource.Id.vehicle_editor_list);
		list.ChoiceMode = ChoiceMode.Single;
		// The position indexes the list loaded by the last ShowVehicles, which also built the
		// adapter, so rows and vehicles stay aligned.
		list.ItemClick += (sender, e) => Guard(() => AppBootstrap.Engine.SelectVehicle(vehicles[e.Position], false));
		Button add = FindViewById<Button>(Resource.Id.vehicle_editor_add);
		add.Text = Strings.AddVehicleCaption;
		add.Click += (sender, e) => Guard(() => new AddVehicleDialog().ShowAddVehicleDialog(this, vehicle => ShowVehicles(), ChooseBuild));
		delete = FindViewById<Button>(Resource.Id.vehicle_editor_delete);
		delete.Text = Strings.DeleteText;
		delete.Click += (sender, e) => Guard(ConfirmDelete);
		ShowVehicles();
	}

	protected override void OnDestroy()
	{
		dialogs.Dispose();
		base.OnDestroy();
	}

	/// <summary>
	/// Runs a user action and then reloads the list, so the check mark and Delete follow the
	/// engine's new state. Any exception goes to the error reporter, and the list is then not
	/// reloaded.
	/// </summary>
	private void Guard(Action action)
	{
		try
		{
			action();
			ShowVehicles();
		}
		catch (Exception ex)
		{
			AppBootstrap.ErrorReporter.ReportError(this, ex);
		}
	}

	private void ShowVehicles()
	{
		vehicles = DescriptorCatalog.GetVehicles().ToList();
		list.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItemSingleChoice, vehicles.Select(Protocol.VehicleFormatter.GetDescription).ToList());
		// IndexOf matches by Vehicle2 equality. It gives -1 when no vehicle is in use or the one
		// in use is not in the catalog; that leaves nothing checked and Delete off.
		int inUse = vehicles.IndexOf(AppBootstrap.Engine.GetCurrentVehicle());
		if (inUse >= 0)
			list.SetItemChecked(inUse, true);
		delete.Enabled = inUse >= 0;
	}

	/// <summary>The added vehicle's VIN matched several builds: the user picks one or keeps none.</summary>
	private void ChooseBuild(Vehicle2 vehicle, List<Vehicle3> builds)
	{
		// Picking a build goes through Guard, which reloads the list. Picking none reloads it
		// directly, so the added vehicle still shows.
		new VehicleSelectionDialog(builds, false, false).Show(dialogs, chosen => Guard(() => AppBootstrap.Engine.TakeBuild(vehicle, chosen.GetDetails())), none => ShowVehicles());
	}

	private void ConfirmDelete()
	{
		Vehicle2 vehicle = AppBootstrap.Engine.GetCurrentVehicle();
		// Delete is asked of the engine again when tapped, not taken from the list; with no
		// vehicle in use there is nothing to confirm.
		if (vehicle == null)
			return;
		// Only Yes deletes; No does nothing.
		DialogHelper.ShowYesNoDialog(this, string.Format(Strings.ConfirmDeleteItemFormatString, Protocol.VehicleFormatter.GetDescription(vehicle)), Strings.DeleteText, () => Guard(() => AppBootstrap.Engine.ClearVehicleData(vehicle)), null);
	}
}
