/*
 * Shows the data log files recorded for the active vehicle as a list and lets the user share,
 * delete or open each one, and turn logging on or off from the options menu. ConfigureList drives
 * the listing: it checks for an active vehicle, then LoadAndShowDataLogsForVehicle reads the log
 * files on a background thread and hands DataLogRow items to ShowDataLogsList on the UI thread,
 * which binds them through DataLogAdapter. The list is rebuilt on start, when the connection
 * changes, after a delete and after logging is disabled. The two view fields are set in
 * OnCreateView and must be set before OnStart runs ConfigureList.
 */
using System;
using System.Collections.Generic;

using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

using AndroidX.AppCompat.App;
using AndroidX.Core.Content;

using File = System.IO.File;
using Path = System.IO.Path;

using App.Colors;
using App.Dialogs.Adapters;
using App.Location;
using UiComponents;
using ConnectionTypes;
using Dialogs;
using Logging;
using Protocol;
using Vehicle2 = __n4a64a107f0cb32536e5bce6c.Vehicle2;
using TripHistory;

using WelmeBex.Mobile.Applications;
using WelmeBex.Mobile.Applications.Maps.Google;
using Strings = WelmeBex.Resources.General.Strings;

namespace App.Views
{
  [ComponentName ("dlf")]
  class DataLogFragment : BaseListFragment
  {
    #region Private Members

    /// <summary>
    /// Header label naming the vehicle whose logs are listed; filled in by
    /// LoadAndShowDataLogsForVehicle.
    /// </summary>
    private TextView activeVehicle;
    /// <summary>
    /// Shown while log files load in the background and hidden again when loading ends.
    /// </summary>
    private ProgressBar progBar;

    #endregion Private Members

    #region Overrides

    /// <summary>
    /// Inflates the list layout, registers the options menu callbacks and caches the two views. On
    /// any exception it reports the error and returns null instead of a view.
    /// </summary>
    public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
      try
      {
        var view = inflater.Inflate (Resource.Layout.DataLogList, container, false);

        RegisterMenuProvider (new MenuProviderAdapter (OnPreparingOptionsMenu, OnOptionsMenuItemSelect));

        progBar = view.FindViewById<ProgressBar> (Resource.Id.DataLogList_Progress);
        activeVehicle = view.FindViewById<TextView> (Resource.Id.DataLogList_ActiveVehicle);

        return view;
      }
      catch (Exception e)
      {
        AppBootstrap.ErrorReporter.Exception (e);
      }
      return null;
    }

    public override void OnStart ()
    {
      try
      {
        base.OnStart ();

        ConfigureList ();

        // Paired with the removal in OnStop so that each start adds exactly one handler and no
        // list refresh is posted while the fragment is stopped.
        AppBootstrap.Platform2.GetConnection ().ConnectionChanged += OnConnectionChanged;
      }
      catch (Exception e)
      {
        AppBootstrap.ErrorReporter.AlertException (Activity, e);
      }
    }

    public override void OnStop ()
    {
      base.OnStop ();

      AppBootstrap.Platform2.GetConnection ().ConnectionChanged -= OnConnectionChanged;
    }

    private void ConfigureList ()
    {
      // Only a warning: the stored logs are still listed even when logging is off.
      if (!AppBootstrap.Synchronizer.IsLoggingEnabled ())
        Toast.MakeText (Activity, Strings.LoggingNotEnabledWarning, ToastLength.Long).Show ();

      var activeDof = AppBootstrap.Engine.GetActiveVehicle ();
      // The empty-view text is cleared while loading so no stale message shows; with no active
      // vehicle, no load starts and the empty view asks for a vehicle instead.
      if (activeDof != null)
      {
        ((TextView)ListView.EmptyView).Text = string.Empty;

        LoadAndShowDataLogsForVehicle (activeDof);
      }
      else
        ((TextView)ListView.EmptyView).Text = Strings.VehicleMustBeSelectedToOpenLogsText;
    }

    /// <summary>
    /// Runs the file listing off the UI thread, then posts the finished rows back to the UI thread.
    /// The progress bar is shown first and the finally block hides it even if reading a log file
    /// throws, in which case no rows are shown.
    /// </summary>
    private void LoadAndShowDataLogsForVehicle (Vehicle2 vehicle)
    {
      progBar.Visibility = ViewStates.Visible;
      activeVehicle.Text = string.Format (Strings.DataLogsForVehicleFormatString, VehicleFormatter.GetDescription (vehicle));

      BackgroundRunner.RunInBackground (Activity, () =>
      {
        try
        {
          // Offset 0 and a count of int.MaxValue ask for every log file of this vehicle.
          var logfiles = AppBootstrap.Synchronizer.ListLogFiles (AppBootstrap.Engine.GetVehicleKey (vehicle), 0, int.MaxValue);
          var items = new List<DataLogFragment.DataLogRow> (logfiles.Count);
          foreach (var logfile in logfiles)
          {
            // The bare file name, without its directory, is parsed; the result is passed with the
            // file to GetLogFileInfo to build the title, subtitle and read-only flag of the row.
            var fileName = LogFileName.Parse (Path.GetFileName (logfile.GetPath ()));
            var info = AppBootstrap.Synchronizer.GetLogFileInfo (logfile, fileName);
            items.Add (new DataLogFragment.DataLogRow (info.GetFile (), info.GetFileName (), info.GetName (), info.GetSubtitle (), info.IsReadOnly ()));
          }

          BackgroundRunner.RunOnUiThread (Activity, () => ShowDataLogsList (items));
        }
        finally
        {
          BackgroundRunner.PostToUiThread (Activity, () => progBar.Visibility = ViewStates.Invisible);
        }
      });
    }

    private void ShowDataLogsList (List<DataLogFragment.DataLogRow> items)
    {
      // An empty result removes any earlier adapter so the empty view shows the no-logs message
      // instead of the previous vehicle's rows.
      if (items.Count == 0)
      {
        ((TextView)ListView.EmptyView).Text = Strings.NoLogFilesForActiveVehicleText;
        ListAdapter = null;
      }
      else
        ListAdapter = new DataLogAdapter (Activity, Resource.Layout.ListItem_DataLog, items);
    }

    #endregion Overrides

    #region Event Handling

    /// <summary>
    /// The connection event may arrive off the UI thread, so the list rebuild is posted to it.
    /// </summary>
    private void OnConnectionChanged (object sender, EventArgs e)
    {
      BackgroundRunner.PostToUiThread (Activity, ConfigureList);
    }

    /// <summary>
    /// Opens a details dialog for the tapped row; read-only rows ignore the tap. The dialog lists
    /// start time, end time, duration and distance only when the file name was parsed, and always
    /// lists the file size.
    /// </summary>
    public override void OnListItemClick (ListView l, View v, int position, long id)
    {
      try
      {
        base.OnListItemClick (l, v, position, id);

        var row = ((DataLogFragment.DataLogAdapter)l.Adapter).GetItem (position);
        if (row.IsReadOnly)
          return;

        var logfile = row.File;

        var builder = new AlertDialog.Builder (Activity);
        builder.SetTitle (row.Title);

        var detailsListView = new ListView (Activity);
        var data = new List<DetailItem> ();
        if (row.FileName != null)
        {
          data.Add (new DetailItem (Strings.StartTimeText, row.FileName.GetStartTime ().ToString ()));
          data.Add (new DetailItem (Strings.EndTimeText, row.FileName.GetEndTime ().ToString ()));
          data.Add (new DetailItem (Strings.DurationText, DurationFormatter.Format (row.FileName.GetDuration ())));
          // The distance is converted to the unit chosen in the preferences and shown with that
          // unit's name.
          data.Add (new DetailItem (Strings.DistanceText, string.Format (StringTable.DecodeText159 (), DistanceFormatter.Convert (row.FileName.GetDistance (), AppBootstrap.Platform2.GetPreferences ().GetDistanceUnit ()), DistanceFormatter.GetUnitName (AppBootstrap.Platform2.GetPreferences ().GetDistanceUnit ()))));
        }

        data.Add (new DetailItem (Strings.FileSizeText, logfile.GetFileSize ()));
        detailsListView.Adapter = new DetailAdapter (Activity, Resource.Layout.ListItem_FileDetails, data, false);

        builder.SetView (detailsListView);
        // Each button handler dismisses and disposes the dialog before acting, and reports its own
        // exceptions because it runs after this method has returned.
        builder.SetPositiveButton (Strings.ShareText, delegate (object o, DialogClickEventArgs e)
        {
          try
          {
            var d = (AlertDialog)o;
            d.Dismiss ();
            d.Dispose ();

            ShareEntry.ShareFile (Activity, logfile.GetPath ());
          }
          catch (Exception error)
          {
            AppBootstrap.ErrorReporter.Exception (error);
          }
        });
        builder.SetNegativeButton (Strings.DeleteText, delegate (object o, DialogClickEventArgs e)
        {
          try
          {
            var d = (AlertDialog)o;
            d.Dismiss ();
            d.Dispose ();

            DeleteDataLog (logfile);
          }
          catch (Exception error)
          {
            AppBootstrap.ErrorReporter.Exception (error);
          }
        });
        builder.SetNeutralButton (Strings.OpenText, delegate (object o, DialogClickEventArgs e)
        {
          try
          {
            var d = (AlertDialog)o;
            d.Dismiss ();
            d.Dispose ();

            var openInMapsText = Strings.OpenInMapsText;
            var openInViewerText = StringTable.ReadText15790Len28 ();

            // The maps option is offered unless a parsed file name reports that location is
            // missing; a row without a parsed name still gets both options.
            var actions = (row.FileName == null || !row.FileName.IsLocationMissing ()) ?
              new string [] { openInMapsText, openInViewerText } :
              new string [] { openInViewerText };

            var dialog = new SingleChoiceDialog (actions, null, Strings.SelectAnOptionText, delegate (string option)
            {
              try
              {
                // The chosen option is matched against the same two strings used to build the
                // list, so these texts decide which action runs.
                if (option == openInMapsText)
                  OpenInMaps (logfile.GetPath ());
                else if (option == openInViewerText)
                  OpenInViewer (logfile.GetPath ());
              }
              catch (Exception error)
              {
                AppBootstrap.ErrorReporter.AlertException (Activity, error);
              }
            });
            dialog.Show4 (Activity);
          }
          catch (Exception error)
          {
            AppBootstrap.ErrorReporter.AlertException (Activity, error);
          }
        });
        builder.Show ();
      }
      catch (Exception e)
      {
        AppBootstrap.ErrorReporter.Exception (e);
      }
    }

    /// <summary>
    /// Opens the log file in another app. From Nougat on, a FileProvider content URI is built from
    /// the package name plus a fixed authority suffix and read permission is granted on the intent;
    /// earlier levels pass a plain file URI.
    /// </summary>
    private void OpenInViewer (string path)
    {
      var intent = new Intent (StringTable.ReadText1476Len52 ());
      if (ApiLevel.IsNougatOrLater)
      {
        using (var file = new Java.IO.File (path))
        {
          var authority = string.Concat (Activity.ApplicationInfo.PackageName, StringTable.ReadText31512Len18 ());
          var uri = FileProvider.GetUriForFile (Activity, authority, file);
          intent.SetDataAndType (uri, StringTable.ReadText33674Len16 ());
          intent.SetFlags (ActivityFlags.GrantReadUriPermission);
        }
      }
      else
      {
        var uri = Android.Net.Uri.FromFile (new Java.IO.File (path));
        intent.SetDataAndType (uri, StringTable.ReadText33674Len16 ());
      }
      StartActivity (intent);
    }

    /// <summary>
    /// Starts the map screen with the file path in a bundle under the Arguments key. Without the
    /// maps app, the throw carries a user-facing message that the caller's catch shows as an alert.
    /// </summary>
    private void OpenInMaps (string path)
    {
      Intent intent = null;
      if (MapsAppChecker.IsGoogleMapsAppInstalled)
        intent = new Intent (Activity, typeof (MapPane));

      if (intent == null)
        throw new Exception (Strings.MapsNotAvailableOnDeviceText);

      var bundle = new Bundle ();
      bundle.PutString (ExtraKeys.FilePath, path);
      intent.PutExtra (ExtraKeys.Arguments, bundle);
      StartActivity (intent);
    }

    /// <summary>
    /// Asks for confirmation first; only the positive button deletes, any other button leaves the
    /// file alone.
    /// </summary>
    private void DeleteDataLog (LogFile logfile)
    {
      DialogHelper.ShowYesNoDialog (Activity, string.Format (Strings.ConfirmDeleteItemFormatString, logfile.GetName ()), Strings.DeleteText, delegate (object o, DialogClickEventArgs e)
      {
        try
        {
          switch (e.Which)
          {
            case (int) DialogButtonType.Positive:
              // After the file is removed, its cached parsed name is dropped and the list is
              // rebuilt so the deleted row disappears.
              File.Delete (logfile.GetPath ());
              LogFileName.ClearCache (Path.GetFileName (logfile.GetPath ()));

              ConfigureList ();
              break;

            default:
              break;
          }
        }
        catch (Exception error)
        {
          AppBootstrap.ErrorReporter.Exception (error);
        }
      });
    }

    #endregion Event Handling

    #region Options Menu

    /// <summary>
    /// Shows at most one of the enable and disable logging items. With no logging configured or no
    /// connection, both stay hidden. Otherwise, with logging active, enable is hidden and disable
    /// is shown; with logging inactive, enable is shown and disable is hidden.
    /// </summary>
    private void OnPreparingOptionsMenu (IMenu menu, MenuInflater inflater)
    {
      inflater.Inflate (Resource.Menu.datalogs, menu);

      var showLoggingItems = false;
      var showBluetoothItems = false;

      if (AppBootstrap.Config.Logging.Kind == LogKind.None ||
          !AppBootstrap.Platform2.GetConnection ().IsConnected ())
      {
        showLoggingItems = true;
        showBluetoothItems = true;
      }
      else
      {
        showLoggingItems = AppBootstrap.Synchronizer.IsLoggingActive ();
        showBluetoothItems = !showLoggingItems;
      }

      var item = menu.FindItem (Resource.Id.EnableLoggingMenuItem);
      item.SetVisible (!showLoggingItems);

      item = menu.FindItem (Resource.Id.DisableLoggingMenuItem);
      item.SetVisible (!showBluetoothItems);
    }

    /// <summary>
    /// Returns true only for the two logging items; other ids, or an exception while starting the
    /// work, return false so the menu event is not treated as handled.
    /// </summary>
    private bool OnOptionsMenuItemSelect (int menuItemId)
    {
      try
      {
        switch (menuItemId)
        {
          case Resource.Id.EnableLoggingMenuItem:
            EnableLogging ();
            return true;

          case Resource.Id.DisableLoggingMenuItem:
            DisableLogging ();
            return true;
        }
      }
      catch (Exception e)
      {
        AppBootstrap.ErrorReporter.AlertException (Activity, e);
      }
      return false;
    }

    private void EnableLogging ()
    {
      BackgroundRunner.RunInBackground (Activity, EnableLoggingInBackground);
    }

    private void DisableLogging ()
    {
      BackgroundRunner.RunInBackground (Activity, DisableLoggingInBackground);
    }

    /// <summary>
    /// The menu is invalidated afterwards so OnPreparingOptionsMenu re-evaluates which logging item
    /// to show.
    /// </summary>
    private void EnableLoggingInBackground ()
    {
      AppBootstrap.Synchronizer.EnableLogging ();
      BackgroundRunner.PostToUiThread (() => Activity.InvalidateOptionsMenu ());
    }

    /// <summary>
    /// Besides refreshing the menu, the list is rebuilt so the logging-off warning and current
    /// files are shown.
    /// </summary>
    private void DisableLoggingInBackground ()
    {
      AppBootstrap.Synchronizer.DisableLogging ();
      BackgroundRunner.RunOnUiThread (Activity, () =>
      {
        Activity.InvalidateOptionsMenu ();
        ConfigureList ();
      });
    }

    #endregion Options Menu

    #region Data Structures

    /// <summary>
    /// Binds DataLogRow items to list rows, reusing recycled views through a holder stored in the
    /// view's Tag.
    /// </summary>
    class DataLogAdapter : ArrayAdapter<DataLogFragment.DataLogRow>
    {
      #region Private Members

      private readonly IList<DataLogFragment.DataLogRow> _list;

      #endregion Private Members

      #region Construction

      internal DataLogAdapter (Context context, int textViewResourceId, IList<DataLogFragment.DataLogRow> list) : base (context, textViewResourceId, list)
      {
        _list = list;
      }

      #endregion Construction

      /// <summary>
      /// Positions outside the list return the recycled view unchanged, which may be null.
      /// </summary>
      public override View GetView (int position, View convertView, ViewGroup parent)
      {
        var view = convertView;
        if (position >= 0 && position < _list.Count)
          view = BindView (convertView, _list [position]);

        return view;
      }

      protected View BindView (View view, DataLogFragment.DataLogRow item)
      {
        try
        {
          DataLogAdapter.DataLogViewHolder holder;
          // A recycled view is reused only if its Tag holds this holder type; otherwise a fresh
          // row is inflated and its two text views are looked up once and cached.
          if (view == null || !(view.Tag is DataLogAdapter.DataLogViewHolder))
          {
            var inflater = (LayoutInflater)Context.GetSystemService (StringTable.TextAt44522Len30 ());
            view = inflater.Inflate (Resource.Layout.ListItem_DataLog, null);

            holder = new DataLogAdapter.DataLogViewHolder ()
            {
              TitleView = view.FindViewById<TextView> (Resource.Id.ListItemDataLog_DataLog),
              SubtitleView = view.FindViewById<TextView> (Resource.Id.ListItemDataLog_TimeInfo)
            };

            view.Tag = holder;
          }
          else
            holder = view.Tag as DataLogAdapter.DataLogViewHolder;

          var titleView = holder.TitleView;
          // Missing text views are skipped, so a layout lacking one of the ids still binds the
          // other.
          if (titleView != null)
            titleView.Text = item.Title;

          var subtitleView = holder.SubtitleView;
          if (subtitleView != null)
            subtitleView.Text = item.Subtitle;
        }
        catch (Exception e)
        {
          // Binding errors are reported and the view, possibly only partly filled, is still
          // returned.
          AppBootstrap.ErrorReporter.Exception (e);
        }
        return view;
      }

      class DataLogViewHolder : Java.Lang.Object
      {
        internal TextView TitleView { get; set; }
        internal TextView SubtitleView { get; set; }
      }
    }

    /// <summary>
    /// Immutable row data built on the background thread: the log file, its parsed name (may be
    /// null), display texts and whether taps are ignored.
    /// </summary>
    class DataLogRow
    {
      internal DataLogRow (LogFile file, LogFileName fileName, string title, string subtitle, bool isReadOnly)
      {
        File = file;
        FileName = fileName;
        Title = title;
        Subtitle = subtitle;
        IsReadOnly = isReadOnly;
      }

      internal LogFile File { get; private set; }
      internal LogFileName FileName { get; private set; }
      internal string Subtitle { get; private set; }
      internal string Title { get; private set; }
      internal bool IsReadOnly { get; private set; }
    }

    #endregion Data Structures
  }
}
