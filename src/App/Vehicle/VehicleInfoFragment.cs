/*
 * Shows a vehicle report as a list of grouped detail rows, and reads a new report from the
 * connected vehicle when none is held. OnCreateView shows a report passed through the activity's
 * intent or the report restored by ReadState. OnResume, the refresh menu item and
 * connection-changed events all go through RequestVehicleInformation, which may first show a
 * warning dialog before StartReading runs the read in the background. The read's result reaches
 * ShowResults on the UI thread, which stores it in the field that GetState hands back for saving.
 * The isCheckingConnection, isReading and isWarningShown flags stop overlapping requests from
 * starting a second check, read or dialog.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using WelmeBex.Mobile.Applications;
using WelmeBex.Resources.General;
using App.Dialogs.Adapters;
using App.Fragments;
using App.Location;
using ConnectionTypes;
using Dialogs;

namespace App.Vehicle
{
  [UiComponents.ComponentName("vif")]
  internal class VehicleInfoFragment : StatefulListFragment<VehicleReport>
  {
    /// <summary>
    /// Made visible when a read starts, and hidden when the read's UI callback finishes or when the
    /// fragment stops.
    /// </summary>
    ProgressBar progressBar;
    /// <summary>
    /// Last report passed to ShowResults or restored by ReadState; while it is null, OnResume
    /// requests a read if a connection is up.
    /// </summary>
    VehicleReport report;
    /// <summary>
    /// True only while the guarded check in RequestVehicleInformation runs, so a request arriving
    /// during that check is dropped.
    /// </summary>
    bool isCheckingConnection;
    /// <summary>
    /// Set by StartReading and cleared in the background read's finally block, so it resets after
    /// both success and failure.
    /// </summary>
    bool isReading;
    /// <summary>
    /// Set while a warning dialog is open and cleared in the finally block of each dialog callback,
    /// so only one dialog shows at a time.
    /// </summary>
    bool isWarningShown;

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
      try
      {
        FragmentActivity activity = Activity;

        View view = inflater.Inflate(Resource.Layout.fragment_vehicle_info, container, false);

        RegisterMenuProvider(new MenuProviderAdapter(Resource.Menu.vehicle_info_menu, OnButtonClicked));

        progressBar = view.FindViewById<ProgressBar>(Resource.Id.vehicle_info_progress);

        bool loadFromBundle = false;
        VehicleReport result = null;

        // The report comes from ItemPresenter.CurrentItem only when the bundle exists, its
        // SecondaryItemKey flag is true and the report is non-null.
        Bundle bundle = ((Android.App.Activity)activity).Intent.GetBundleExtra(ItemPresenter.PrimaryItemKey);
        if(bundle != null)
        {
          if(ItemPresenter.CurrentItem != null)
          {
            result = ItemPresenter.CurrentItem.GetReport();
            loadFromBundle = bundle.GetBoolean(ItemPresenter.SecondaryItemKey, false) && result != null;
          }
          bundle.Dispose();
        }
        // A report from the intent takes precedence, so a report restored from saved state is
        // shown only when the intent supplies none.
        if(loadFromBundle)
          ShowResults(result);
        else if(report != null)
          ShowResults(report);

        return view;
      }
      catch(Exception ex)
      {
        AppBootstrap.ErrorReporter.Log(ex);
      }
      // Reached only after an exception has been logged.
      return null;
    }

    public override void OnResume()
    {
      try
      {
        base.OnResume();

        VehicleReport result = report;

        // A report already shown from the intent or restored state suppresses this automatic read.
        if(AppBootstrap.Platform2.GetConnection().IsConnected() && result == null)
          RequestVehicleInformation();
      }
      catch(Exception ex)
      {
        AppBootstrap.ErrorReporter.Log(ex);
      }
    }

    public override void OnStart()
    {
      // Paired with the removal in OnStop, so connection events reach the fragment only between
      // start and stop.
      AppBootstrap.Platform2.GetConnection().AddConnectionChangedHandler(OnConnectionChanged);

      base.OnStart();
    }

    public override void OnStop()
    {
      try
      {
        AppBootstrap.Platform2.GetConnection().RemoveConnectionChangedHandler(OnConnectionChanged);
        // Only the indicator is hidden here; a read still running keeps isReading true until its
        // own finally block runs.
        progressBar.Visibility = Android.Views.ViewStates.Invisible;
      }
      catch(Exception ex)
      {
        AppBootstrap.ErrorReporter.Log(ex);
      }
      finally
      {
        base.OnStop();
      }
    }

    protected override VehicleReport GetState()
    {
      return report;
    }

    protected override void WriteState(VehicleReport result, XmlWriter writer, CultureInfo culture)
    {
      result.Serialize(writer, culture);
    }

    protected override void ReadState(XmlNode resultNode, CultureInfo culture)
    {
      // Replaces the field, and OnCreateView then shows this report unless the intent carries one.
      report = VehicleReport.Deserialize(resultNode, culture);
    }

    /// <summary>
    /// Builds a flat list in which plain strings act as section headers and DetailItem objects as
    /// rows; a null result clears the list.
    /// </summary>
    void ShowResults(VehicleReport result)
    {
      report = result;

      if(result != null)
      {
        List<object> dataDisplayItems = new List<object>();

        dataDisplayItems.Add(Strings.GeneralInformationText);

        VehicleInfo modeInformation = result.GetVehicleInfo();

        if(modeInformation != null)
        {
          if(!string.IsNullOrEmpty(modeInformation.GetVin()))
            dataDisplayItems.Add(new DetailItem(Strings.VehicleIdentificationNumberText, WindowHelper.PrefixForRtl(modeInformation.GetVin())));

          if(modeInformation.GetCalibrationIds() != null)
          {
            foreach(CalibrationItem p in modeInformation.GetCalibrationIds())
            {
              // With an empty module the caption is just the calibration text; otherwise it is
              // that text, the string from App.StringTable.DecodeText150(), then the module name.
              string caption = String.IsNullOrEmpty(p.GetModule()) ? Strings.CalibrationIDText : string.Concat(Strings.CalibrationIDText, App.StringTable.DecodeText150(), p.GetModule());
              dataDisplayItems.Add(new DetailItem(caption, WindowHelper.PrefixForRtl(p.GetValue())));
            }
          }

          if(modeInformation.GetCalibrationVerificationNumbers() != null)
          {
            foreach(CalibrationItem p in modeInformation.GetCalibrationVerificationNumbers())
            {
              string caption = String.IsNullOrEmpty(p.GetModule()) ? Strings.CalibrationVerificationNumberText : string.Concat(Strings.CalibrationVerificationNumberText, App.StringTable.DecodeText150(), p.GetModule());
              dataDisplayItems.Add(new DetailItem(caption, WindowHelper.PrefixForRtl(p.GetValue())));
            }
          }
        }
        // The counters section is added only when there is at least one counter, with its own
        // header row for each module group.
        if(result.GetTrackingCounters() != null && result.GetTrackingCounters().GetCount() > 0)
        {
          foreach(IGrouping<string, TrackingCounter> group in result.GetTrackingCounters().GroupByModule())
          {
            string caption = string.IsNullOrEmpty(group.Key) ? Strings.TrackingCountersText : string.Concat(Strings.TrackingCountersText, App.StringTable.DecodeText150(), group.Key);
            dataDisplayItems.Add(caption);
            foreach(TrackingCounter monitorInformation in group)
              dataDisplayItems.Add(new DetailItem(monitorInformation.GetName(), monitorInformation.GetValue().ToString()));
          }
        }
        if(result.GetInfoTypes() != null && result.GetInfoTypes().HasItems())
        {
          foreach(IGrouping<string, InfoCategory> infoType in result.GetInfoTypes().GroupByCategory())
          {
            // Each category adds a header row built like the captions above, followed by the items
            // of every entry in that group.
            dataDisplayItems.Add(string.Concat(Strings.InfoTypesCaption, App.StringTable.DecodeText150(), infoType.Key));
            foreach(InfoCategory info in infoType)
            {
              foreach(InfoItem dataItem in info.GetItems())
              {
                DetailItem item = new DetailItem(dataItem.GetDefinition().GetName(), dataItem.FormatValue(AppBootstrap.Platform2.GetDisplaySettings().GetUnitSystem(), 6), false);
                dataDisplayItems.Add(item);
              }
            }
          }
        }

        ConfigurableDetailAdapter adapter = new ConfigurableDetailAdapter(Activity, Resource.Layout.listitem_detail, dataDisplayItems, false);
        adapter.OverrideWeight(1, 5);

        // Assigning a new adapter replaces the whole previous list.
        ListAdapter = adapter;
      }
      else
        ListAdapter = null;
    }

    void RequestVehicleInformation()
    {
      // J8150 connections always go through the guarded check; other connections skip it when the
      // ShowWarning preference is off.
      bool isJ8150 = AppBootstrap.Platform2.GetConnection().IsJ8150();

      if(!AppBootstrap.Preferences2.VehicleInformation.ShowWarning && !isJ8150)
        StartReading();
      else
        BackgroundRunner.RunGuarded(Activity, () =>
        {
          // A request that arrives while a check or a read is in progress is ignored rather than
          // queued.
          if(!isCheckingConnection && !isReading)
          {
            isCheckingConnection = true;

            try
            {
              if(!AppBootstrap.Platform2.GetConnection().RequiresWarning())
                StartReading();
              else
                ShowWarning(isJ8150);
            }
            finally
            {
              isCheckingConnection = false;
            }
          }
        });
    }

    void ShowWarning(bool isJ8150)
    {
      BackgroundRunner.RunWhenReady(Activity, () =>
      {
        if(!IsDetached && !isWarningShown)
        {
          isWarningShown = true;

          // The J8150 dialog has no "don't show again" checkbox, so answering it never changes the
          // ShowWarning preference.
          if(isJ8150)
          {
            DialogHelper.ShowYesNoDialog(Activity, Strings.FunctionsAffectingVehicleOperationWarning, Strings.WarningCaption, (sender, arg) =>
            {
              try
              {
                if(arg.Which == (int)DialogButton.Positive)
                  StartReading();
              }
              catch(Exception ex)
              {
                AppBootstrap.ErrorReporter.Log(ex);
              }
              finally
              {
                isWarningShown = false;
              }
            });
          }
          else
          {
            DialogHelper.ShowYesNoCheckboxDialog(Activity, Strings.FunctionsAffectingVehicleOperationWarning, Strings.WarningCaption, Strings.DoNotDisplayMessageAgainText, (sender, arg) =>
            {
              try
              {
                if(arg.Which == (int)DialogButton.Positive)
                {
                  // Ticking the checkbox stores false, so later requests on non-J8150 connections
                  // start reading without the dialog.
                  AppBootstrap.Preferences2.VehicleInformation.ShowWarning = !arg.IsChecked;
                  StartReading();
                }
              }
              catch(Exception ex)
              {
                AppBootstrap.ErrorReporter.Log(ex);
              }
              finally
              {
                isWarningShown = false;
              }
            });
          }
        }
      });
    }

    void StartReading()
    {
      // Together with the reset in the read's finally block, this keeps at most one read running
      // at a time.
      if(!isReading)
      {
        isReading = true;
        BackgroundRunner.RunWhenReady(Activity, ReadVehicleInformation);
      }
    }

    void OnConnectionChanged(object sender, ConnectionChangedEventArgs e)
    {
      // Only transitions to connected trigger a read; disconnects are ignored.
      if(e.IsConnected())
        BackgroundRunner.RunOnUiThread(Activity, RefreshOnConnection);
    }

    bool OnButtonClicked(int id)
    {
      try
      {
        // Returns true only for the refresh item; any other id returns false.
        if(id == Resource.Id.vehicle_info_refresh)
        {
          if(AppBootstrap.Platform2.GetConnection().IsConnected())
            RequestVehicleInformation();
          else
            Toast.MakeText(Activity, Strings.ConnectionRequiredToReadDataMessage, ToastLength.Long).Show();

          return true;
        }
      }
      catch(Exception ex)
      {
        AppBootstrap.ErrorReporter.Log(ex);
      }

      return false;
    }

    void ReadVehicleInformation()
    {
      // The indicator is shown before the background work is queued, while still on the caller's
      // thread.
      progressBar.Visibility = Android.Views.ViewStates.Visible;

      BackgroundRunner.RunInBackground(() =>
      {
        VehicleReport service09Results = null;

        try
        {
          // A blocked feature raises an exception, so the error is reported and a null result
          // later clears the list.
          ConnectionManager.ThrowIfFeatureBlocked();

          service09Results = AppBootstrap.Platform2.GetVehicleCommunication().ReadVehicleReport();
        }
        catch(Exception ex)
        {
          // The error dialog is shown only while the fragment is attached; otherwise the error is
          // only logged.
          if(!IsDetached)
            AppBootstrap.ErrorReporter.ShowError(Activity, ex);
          else
            AppBootstrap.ErrorReporter.Log(ex);
        }
        finally
        {
          // Cleared before the UI update is posted, so a new request can start even before the
          // list is refreshed.
          isReading = false;

          BackgroundRunner.RunOnUiThread(Activity, () =>
          {
            if(!IsDetached)
            {
              try
              {
                // A null result from a failed read clears the displayed list.
                ShowResults(service09Results);
              }
              catch(Exception ex)
              {
                AppBootstrap.ErrorReporter.Log(ex);
              }
              finally
              {
                progressBar.Visibility = Android.Views.ViewStates.Invisible;
              }
            }
          });
        }
      });
    }

    void RefreshOnConnection()
    {
      try
      {
        // Runs on the UI thread from OnConnectionChanged, so any exception thrown here is caught
        // and logged.
        RequestVehicleInformation();
      }
      catch(Exception ex)
      {
        AppBootstrap.ErrorReporter.Log(ex);
      }
    }
  }
}
