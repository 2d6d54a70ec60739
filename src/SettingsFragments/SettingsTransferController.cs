/*
 * Drives the import and export of app settings through a chain of dialogs, file pickers and
 * background work. ShowImportMenu and ShowExportMenu are the entry points; both refuse while
 * connected. When shared storage is available, they first ask whether to use the file system or a
 * shared folder. An import ends in ImportSettings once the user has picked a file and a set of
 * SettingsKind flags. Dashboards and user-defined PIDs add clear or overwrite options. An export
 * ends either in a file saved to shared Downloads or in a document picker whose result
 * OnExportResult writes to. Dialog callbacks pass state from step to step through the
 * importSelection, settingsFileInfo, exportKinds and settingsExportType fields, so each step
 * depends on the one before having set them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using AndroidX.Activity.Result;
using AndroidX.AppCompat.App;
using WelmeBex.Mobile.Applications.Settings;
using WelmeBex.Resources;
using App;
using App.Location;
using Dialogs;
using Stream = System.IO.Stream;
using Strings = WelmeBex.Resources.General.Strings;

namespace SettingsFragments
{
   /// <summary>
   /// Imports and exports the app settings for the settings activity.
   /// </summary>
   internal class SettingsTransferController
   {
      #region Nested Types

      /// <summary>
      /// Tells whether a settings file comes from, or goes to, a location the user picks through a
      /// system picker (Local) or the app's shared storage (Shared).
      /// </summary>
      internal enum SettingsSource
      {
         Local = 0,
         Shared = 1
      }

      /// <summary>
      /// Holds the file chosen for import. For Local the path is a cached temp copy, and for Shared
      /// it is a shared-storage path that ImportSettings copies locally first.
      /// </summary>
      private class ImportSource
      {
         #region Member Functions

         internal string FilePath
         {
            get { return filePath; }
            set { filePath = value; }
         }

         internal SettingsSource Source
         {
            get { return source; }
            set { source = value; }
         }

         #endregion
         #region Member Variables

         private string filePath;
         private SettingsSource source;

         #endregion
      }

      #endregion
      #region Constructors

      /// <summary>
      /// The bridge is used to start pickers and deliver their results back to OnImportResult or
      /// OnExportResult.
      /// </summary>
      internal SettingsTransferController(SettingsActivity activity, ActivityResultBridge activityResultBridge)
      {
         this.activity = activity;
         this.activityResultBridge = activityResultBridge;
      }

      #endregion
      #region Member Functions

      internal void ShowImportMenu()
      {
         // Both import and export are blocked while the current platform reports a connection.
         if (AppBootstrap.Platform2.GetCurrent().IsConnected())
         {
            DialogHelper.ShowMessage(activity, Strings.CannotImportSettingsWhileConnectedText, Strings.ImportFailedText, null);

            return;
         }

         if (SharedStorage.Current.IsAvailable)
         {
            // Item 0 is the file system and item 1 the shared folder; OnImportOptionSelected
            // relies on this order.
            string[] options = new string[] { Strings.FileSystemCaption, StringTable.ReadText1640Len14() };
            new AlertDialog.Builder(activity)
               .SetTitle(Strings.SelectAnOptionText)
               .SetItems(options, OnImportOptionSelected)
               .Show();

            return;
         }

         // Without shared storage, the file picker is the only source, so the choice dialog is
         // skipped.
         LaunchActivityToGetSettingsFile();
      }

      /// <summary>
      /// Handles the file picked for an import.
      /// </summary>
      /// <param name="activityResult"></param>
      internal void OnImportResult(ActivityResult activityResult)
      {
         // A cancelled picker or a result with no data leaves the controller unchanged.
         if (activityResult.ResultCode == (int)Android.App.Result.Ok)
         {
            Intent data = activityResult.Data;

            if (data != null)
            {
               Android.Net.Uri uri = data.Data;
               // The content is copied off the main thread, and the dialog is then shown back on
               // the main thread, because UI work must run there.
               BackgroundRunner.RunInBackground(() =>
               {
                  string file = SettingsDetailsFromUri(uri);
                  BackgroundRunner.RunOnMainThread(() =>
                  {
                     // A picked file is always treated as Local, so ImportSettings checks that the
                     // cached temp file exists and deletes it after the import.
                     settingsFileInfo = new ImportSource() { FilePath = file, Source = SettingsSource.Local };
                     ShowImportSelectionDialog();
                     activityResultBridge = null;
                  });
               });
            }
         }
      }

      /// <summary>
      /// Writes the export into the file picked by the user.
      /// </summary>
      /// <param name="activityResult"></param>
      internal void OnExportResult(ActivityResult activityResult)
      {
         if (activityResult.ResultCode == (int)Android.App.Result.Ok)
         {
            Intent data = activityResult.Data;

            if (data != null)
            {
               Android.Net.Uri uri = data.Data;
               // The output stream is disposed by the using block once Export returns, which
               // closes the document the user picked.
               BackgroundRunner.RunInBackground(activity, () =>
               {
                  using (Stream exportStream = activity.ContentResolver.OpenOutputStream(uri))
                  {
                     SettingsTransfer.Export(AppBootstrap.DataFolder, exportStream, exportKinds);
                  }

                  activityResultBridge = null;
               });
            }
         }
      }

      /// <summary>
      /// Copies the picked content into a new temp file and returns its path. GetTempFileName
      /// creates an empty file, so OpenOrCreate opens it and CopyTo fills it from the start.
      /// </summary>
      private string SettingsDetailsFromUri(Android.Net.Uri uri)
      {
         using (Stream inputStream = activity.ContentResolver.OpenInputStream(uri))
         {
            string cachedFilePath = System.IO.Path.GetTempFileName();

            using (System.IO.FileStream cachedFile = new System.IO.FileStream(cachedFilePath, System.IO.FileMode.OpenOrCreate))
            {
               inputStream.CopyTo(cachedFile);
            }

            return cachedFilePath;
         }
      }

      private void LaunchActivityToGetSettingsFile()
      {
         LaunchFilePicker();
      }

      internal void LaunchFilePicker()
      {
         // The action, category and MIME type strings come from StringTable. The current user id
         // is passed as an extra under a StringTable key.
         Intent intent = new Intent(StringTable.ReadText38958Len70());
         intent.AddCategory(StringTable.ReadText37240Len64());
         intent.SetType(StringTable.ReadText34894Len26());
         string fileName = AppBootstrap.UserId;
         intent.PutExtra(StringTable.ReadText34338Len68(), fileName);
         // The picked file arrives later through OnImportResult, not as a return value.
         activityResultBridge.StartForResult(intent, OnImportResult);
      }

      /// <summary>
      /// ImportSettingsFromSharedFolder
      /// </summary>
      private void ImportSettingsFromSharedFolder()
      {
         // The busy dialog can be dismissed from three places below. Each one checks and clears
         // progressDialog so that only the first dismissal runs.
         BusyDialog progressDialog = DialogHelper.ShowBusyDialog(activity, StringTable.ReadText33082Len36(), "", BusyDialog.ProgressStyle.Simple, null);

         BackgroundRunner.RunInBackground(activity, () =>
         {
            try
            {
               string settingsPath = StringTable.TextAt238Len2() + SettingsTransfer.FileExtension;
               // Files whose names match the settings pattern are collected from Documents, then
               // from Downloads, so Documents files come first in the list.
               List<SharedFile> availableSettingsFiles = SharedStorage.Current.GetFiles(SharedFolders.Kind.Documents, null, settingsPath);
               availableSettingsFiles.AddRange(SharedStorage.Current.GetFiles(SharedFolders.Kind.Downloads, null, settingsPath));

               // With no files found, the busy dialog is closed and a message names the app data
               // folder. The early return still runs the finally block, which finds progressDialog
               // already cleared once this callback has run.
               if (availableSettingsFiles.Count == 0)
               {
                  BackgroundRunner.RunOnMainThread(activity, () =>
                  {
                     DialogHelper.DismissDialog(progressDialog);
                     progressDialog = null;

                     DialogHelper.ShowMessage(activity, String.Format(StringTable.ReadText23676Len240(), AppBootstrap.AppDataFolderName), Strings.ImportFailedText, null);
                  });

                  return;
               }

               BackgroundRunner.RunOnMainThread(activity, () =>
               {
                  if (progressDialog != null)
                  {
                     DialogHelper.DismissDialog(progressDialog);
                     progressDialog = null;
                  }

                  AlertDialog.Builder builder = new AlertDialog.Builder(activity)
                     .SetTitle(StringTable.ReadText15352Len40());
                  string[] fileNames = availableSettingsFiles.Select(o => o.Path).ToArray();
                  // The default selection is the first file, matching index 0 preselected in
                  // SetSingleChoiceItems, so pressing OK without tapping still imports that file.
                  settingsFileInfo = new ImportSource() { FilePath = availableSettingsFiles[0].Path, Source = SettingsSource.Shared };

                  builder.SetSingleChoiceItems(fileNames, 0, (s, e) =>
                     {
                        try
                        {
                           // e.Which indexes fileNames, which was built from
                           // availableSettingsFiles in the same order, so the index maps straight
                           // back to the path.
                           settingsFileInfo.FilePath = availableSettingsFiles[e.Which].Path;
                        }
                        catch (Exception ex)
                        {
                           AppBootstrap.ErrorReporter.ReportWithDialog(activity, ex);
                        }
                     })
                     .SetNegativeButton(Strings.CancelText, (IDialogInterfaceOnClickListener)null)
                     .SetPositiveButton(Strings.OKText, (o, e) =>
                     {
                        ShowImportSelectionDialog();
                     })
                     .Show();
               });
            }
            finally
            {
               // The outer check runs on the background thread. The inner check skips dismissal if
               // an earlier main-thread callback has already cleared the dialog.
               if (progressDialog != null)
               {
                  BackgroundRunner.RunOnMainThread(activity, () =>
                  {
                     if (progressDialog != null)
                     {
                        DialogHelper.DismissDialog(progressDialog);
                        progressDialog = null;
                     }
                  });
               }
            }
         });
      }

      private void ShowImportSelectionDialog()
      {
         // A fresh selection with every kind set matches the all-checked boxes from GetIsChecked.
         // Any clear or overwrite flags chosen earlier are discarded with the old object.
         importSelection = new ImportSelection() { Kinds = SettingsKind.All };
         AlertDialog.Builder builder = new AlertDialog.Builder(activity)
            .SetTitle(Strings.SelectSettingsToImportCaption);
         string[] descriptions = GetSettingsFlagDescriptions();
         bool[] isChecked = GetIsChecked(descriptions.Length);
         builder.SetMultiChoiceItems(descriptions, isChecked, ImportSettingsCheckedChanged)
            .SetNegativeButton(Strings.CancelText, (IDialogInterfaceOnClickListener)null)
            .SetPositiveButton(Strings.OKText, ImportDialogCallBack)
            .Show();
      }

      /// <summary>
      /// Item i of the dialog corresponds to settingsKinds[i] because GetSettingsFlagDescriptions
      /// builds the labels in that order. For example, unchecking item 1 clears Dashboards from
      /// Kinds, and checking it again sets it back. Indexes outside the array are ignored.
      /// </summary>
      private void ImportSettingsCheckedChanged(object sender, DialogMultiChoiceClickEventArgs args)
      {
         if (args.Which >= 0 && args.Which < settingsKinds.Length)
         {
            if (args.IsChecked)
            {
               importSelection.Kinds |= settingsKinds[args.Which];
               return;
            }

            importSelection.Kinds &= ~settingsKinds[args.Which];
         }
      }

      private void ImportDialogCallBack(object sender, DialogClickEventArgs args)
      {
         // If every kind is unchecked, pressing OK does nothing, so no import starts.
         if (importSelection.Kinds != 0)
         {
            // Only dashboards and user-defined PIDs have extra options; any other selection goes
            // straight to the import.
            if (importSelection.Kinds.HasFlag(SettingsKind.Dashboards) || importSelection.Kinds.HasFlag(SettingsKind.UserDefinedPids))
            {
               ShowImportOptionsDialog();
               return;
            }

            ImportSettings();
         }
      }

      private void ShowImportOptionsDialog()
      {
         AlertDialog.Builder builder = new AlertDialog.Builder(activity)
            .SetTitle(Strings.SelectImportOptionsCaption);
         // Options are added in pairs, so the list holds two items when one of the two kinds is
         // selected and four when both are. ImportOptionsCheckedChanged depends on that layout.
         List<string> options = new List<string>(4);

         if (importSelection.Kinds.HasFlag(SettingsKind.Dashboards))
         {
            options.Add(Strings.ClearExistingDashboardsCaption);
            options.Add(Strings.OverwriteExistingDashboardsCaption);
         }

         if (importSelection.Kinds.HasFlag(SettingsKind.UserDefinedPids))
         {
            options.Add(Strings.ClearExistingUserDefinedPIDsCaption);
            options.Add(Strings.OverwriteExistingUserDefinedPIDsCaption);
         }

         // All options start unchecked.
         bool[] isChecked = new bool[options.Count];
         builder.SetMultiChoiceItems(options.ToArray(), isChecked, ImportOptionsCheckedChanged)
            .SetNegativeButton(Strings.CancelText, (IDialogInterfaceOnClickListener)null)
            .SetPositiveButton(Strings.OKText, OnImportOptionsConfirmed)
            .Show();
      }

      private void ImportOptionsCheckedChanged(object sender, DialogMultiChoiceClickEventArgs args)
      {
         try
         {
            // The meaning of an index depends on which pairs were added. When Dashboards is
            // selected, 0 and 1 are the dashboard options and 2 and 3 the PID options. When only
            // user-defined PIDs are selected, 0 and 1 are the PID options. For example, index 1
            // with only PIDs selected sets OverwriteExistingUserDefinedPids.
            switch (args.Which)
            {
               case 0:
                  if (importSelection.Kinds.HasFlag(SettingsKind.Dashboards))
                  {
                     if (args.IsChecked)
                     {
                        // The warning appears only when the clear-dashboards option is turned on,
                        // not when it is turned off.
                        DialogHelper.ShowMessage(activity, Strings.ClearExistingDashboardsOnImportWarningMessageText, Strings.WarningText, null);
                     }

                     importSelection.ClearExistingDashboards = args.IsChecked;
                  }
                  else
                  {
                     importSelection.ClearExistingUserDefinedPids = args.IsChecked;
                  }
                  break;
               case 1:
                  if (importSelection.Kinds.HasFlag(SettingsKind.Dashboards))
                  {
                     importSelection.OverwriteExistingDashboards = args.IsChecked;
                  }
                  else
                  {
                     importSelection.OverwriteExistingUserDefinedPids = args.IsChecked;
                  }
                  break;
               case 2:
                  importSelection.ClearExistingUserDefinedPids = args.IsChecked;
                  break;
               case 3:
                  importSelection.OverwriteExistingUserDefinedPids = args.IsChecked;
                  break;
            }
         }
         catch (Exception e)
         {
            AppBootstrap.ErrorReporter.ReportWithDialog(activity, e);
         }
      }

      private void ImportSettings()
      {
         // A Shared source is not checked here because its path refers to shared storage and is
         // copied to a local file below.
         if (settingsFileInfo == null || (settingsFileInfo.Source == SettingsSource.Local && !System.IO.File.Exists(settingsFileInfo.FilePath)))
         {
            DialogHelper.ShowMessage(activity, StringTable.ReadText32028Len66(), Strings.ImportFailedText, null);
            return;
         }

         BusyDialog progressDialog = DialogHelper.ShowBusyDialog(activity, Strings.ImportingSettingsText, "", BusyDialog.ProgressStyle.Simple, null);

         BackgroundRunner.RunInBackground(activity, () =>
         {
            ImportLog importLog = null;

            try
            {
               // Both branches yield a local file path, either the cached copy from the picker or
               // a fresh copy out of shared storage.
               string file = settingsFileInfo.Source == SettingsSource.Local ? settingsFileInfo.FilePath : SharedStorage.Current.CopyToLocal(settingsFileInfo.FilePath, null);
               // The import receives a way to run work on the main thread, since it runs on this
               // background thread.
               Action<Action> actionOnMain = new Action<Action>(RunOnMainThread);
               importLog = SettingsTransfer.Import(file, importSelection, actionOnMain);

               // Deletes the local copy only after a successful import. If Import throws, the
               // finally block still closes the busy dialog and the file stays.
               System.IO.File.Delete(file);
            }
            finally
            {
               BackgroundRunner.RunOnMainThread(activity, () =>
               {
                  DialogHelper.DismissDialog(progressDialog);
               });
            }

            // Runs after the finally block. It shows the import log under a StringTable heading
            // and reloads the activity's settings so the new values appear.
            BackgroundRunner.PostToActivity(activity, () =>
            {
               DialogHelper.ShowMessage(activity, StringTable.ReadText13888Len74() + System.Environment.NewLine + System.Environment.NewLine + importLog.ToString(), Strings.ImportSucceededText, null);
               activity.ReloadSettings();
            });
         });
      }

      internal void ShowExportMenu()
      {
         if (AppBootstrap.Platform2.GetCurrent().IsConnected())
         {
            DialogHelper.ShowMessage(activity, Strings.CannotExportSettingsWhileConnectedText, Strings.ExportFailedText, null);

            return;
         }

         if (SharedStorage.Current.IsAvailable)
         {
            // The same two-item order as the import menu, handled by OnExportOptionSelected.
            string[] options = new string[] { Strings.FileSystemCaption, StringTable.ReadText1640Len14() };
            new AlertDialog.Builder(activity)
               .SetTitle(Strings.SelectAnOptionText)
               .SetItems(options, OnExportOptionSelected)
               .Show();

            return;
         }

         // Without shared storage, export always goes through the document picker.
         settingsExportType = SettingsSource.Local;
         GetExportSettingsOptions();
      }

      private void GetExportSettingsOptions()
      {
         ShowExportSelectionDialog();
      }

      internal void ShowExportSelectionDialog()
      {
         // Reset to All on every opening, so unchecked kinds from an earlier export do not carry
         // over.
         exportKinds = SettingsKind.All;
         AlertDialog.Builder builder = new AlertDialog.Builder(activity)
            .SetTitle(Strings.SelectSettingsToExportCaption);
         string[] descriptions = GetSettingsFlagDescriptions();
         bool[] isChecked = GetIsChecked(descriptions.Length);
         builder.SetMultiChoiceItems(descriptions, isChecked, ExportSettingsCheckedChanged)
            .SetNegativeButton(Strings.CancelText, (IDialogInterfaceOnClickListener)null)
            .SetPositiveButton(Strings.OKText, ExportDialogCallBack)
            .Show();
      }

      /// <summary>
      /// Adds or removes a kind of settings from the export.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="args"></param>
      private void ExportSettingsCheckedChanged(object sender, DialogMultiChoiceClickEventArgs args)
      {
         if (args.Which >= 0 && args.Which < settingsKinds.Length)
         {
            if (args.IsChecked)
            {
               // Same index-to-kind mapping as ImportSettingsCheckedChanged, applied to
               // exportKinds.
               exportKinds |= settingsKinds[args.Which];
               return;
            }

            exportKinds &= ~settingsKinds[args.Which];
         }
      }

      /// <summary>
      /// Export Dialog Call
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="args"></param>
      private void ExportDialogCallBack(object sender, DialogClickEventArgs args)
      {
         // With no kinds checked, OK closes the dialog without exporting.
         if (exportKinds != 0)
         {
            if (settingsExportType == SettingsSource.Shared)
            {
               BusyDialog progressDialog = DialogHelper.ShowBusyDialog(activity, Strings.ExportingSettingsText, "", BusyDialog.ProgressStyle.Simple, null);
               BackgroundRunner.RunInBackground(activity, () =>
               {
                  string exportFilePath = null;
                  try
                  {
                     if (settingsExportType == SettingsSource.Shared)
                     {
                        // With a null stream, Export returns the path of the file it wrote. That
                        // file is then saved to Downloads under a name built from that path and
                        // the current time.
                        exportFilePath = SettingsTransfer.Export(AppBootstrap.DataFolder, null, exportKinds);
                        string sharedFileName = TimestampedFileName.Create(exportFilePath, DateTime.Now);
                        exportFilePath = SharedStorage.Current.SaveFile(exportFilePath, SharedFolders.Kind.Downloads, null, sharedFileName);
                        // The message shows the saved path with a prefix read from StringTable.
                        exportFilePath = StringTable.ReadText19792Len20() + exportFilePath;
                     }
                  }
                  finally
                  {
                     BackgroundRunner.RunOnMainThread(activity, () =>
                     {
                        DialogHelper.DismissDialog(progressDialog);
                        progressDialog = null;
                     });
                  }

                  // Runs after the busy dialog is dismissed, even if exportFilePath is still null
                  // because the save failed.
                  BackgroundRunner.PostToActivity(activity, () =>
                  {
                     DialogHelper.ShowMessage(activity, Strings.ExportedSettingsAvailableAtLocationText + System.Environment.NewLine + System.Environment.NewLine + exportFilePath, Strings.ExportSucceededText, null);
                  });
               });

               return;
            }

            // The Local path asks the user where to create the file. The MIME type is a
            // StringTable prefix followed by the settings file extension, and the settings file
            // type is passed as an extra. The writing happens later in OnExportResult, using the
            // exportKinds chosen here.
            Intent exportIntent = new Intent(StringTable.ReadText30508Len74());
            exportIntent.AddCategory(StringTable.ReadText37240Len64());
            exportIntent.SetType(StringTable.ReadText17686Len24() + SettingsTransfer.FileExtension);
            exportIntent.PutExtra(StringTable.ReadText44456Len52(), SettingsTransfer.FileType);
            string fileName = AppBootstrap.UserId;
            exportIntent.PutExtra(StringTable.ReadText34338Len68(), fileName);
            activityResultBridge.StartForResult(exportIntent, OnExportResult);
         }
      }

      /// <summary>
      /// Returns one label per entry of settingsKinds, in the same order, which is what keeps
      /// dialog indexes and kinds aligned.
      /// </summary>
      private string[] GetSettingsFlagDescriptions()
      {
         string[] settingsFlags = new string[settingsKinds.Length];
         for (int i = 0; i < settingsFlags.Length; i++)
         {
            settingsFlags[i] = ResourceUtilities.GetDescription(settingsKinds[i]);
         }

         return settingsFlags;
      }

      /// <summary>
      /// Returns cnt true values, so every box starts checked, matching the All selection set
      /// before each dialog opens.
      /// </summary>
      private bool[] GetIsChecked(int cnt)
      {
         bool[] isChecked = new bool[cnt];
         for (int i = 0; i < cnt; i++)
         {
            isChecked[i] = true;
         }

         return isChecked;
      }

      /// <summary>
      /// Handles the choice of where to import the settings from.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="args"></param>
      private void OnImportOptionSelected(object sender, DialogClickEventArgs args)
      {
         try
         {
            // Index 0 is the file system picker and 1 the shared folder; other indexes do nothing.
            if (args.Which == 0)
            {
               LaunchActivityToGetSettingsFile();
            }
            else if (args.Which == 1)
            {
               ImportSettingsFromSharedFolder();
            }
         }
         catch (Exception e)
         {
            AppBootstrap.ErrorReporter.Report(e);
         }
      }

      /// <summary>
      /// ImportSettingsOptionsCallBack
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="args"></param>
      private void OnImportOptionsConfirmed(object sender, DialogClickEventArgs args)
      {
         ImportSettings();
      }

      /// <summary>
      /// Adapts BackgroundRunner.RunOnMainThread to the Action&lt;Action&gt; form that
      /// SettingsTransfer.Import takes, with the activity bound in.
      /// </summary>
      private void RunOnMainThread(Action action)
      {
         BackgroundRunner.RunOnMainThread(activity, action);
      }

      /// <summary>
      /// Handles the choice of where to export the settings to.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="args"></param>
      private void OnExportOptionSelected(object sender, DialogClickEventArgs args)
      {
         try
         {
            if (args.Which == 0)
            {
               // The export type must be set before the selection dialog, because
               // ExportDialogCallBack reads it when OK is pressed.
               settingsExportType = SettingsSource.Local;
               GetExportSettingsOptions();
            }
            else if (args.Which == 1)
            {
               settingsExportType = SettingsSource.Shared;
               GetExportSettingsOptions();
            }
         }
         catch (Exception e)
         {
            AppBootstrap.ErrorReporter.Report(e);
         }
      }

      #endregion
      #region Member Variables

      private readonly SettingsActivity activity;
      /// <summary>
      /// Starts as Local, so an export that skips the source menu uses the document picker.
      /// </summary>
      private SettingsSource settingsExportType = SettingsSource.Local;
      /// <summary>
      /// Recreated by ShowImportSelectionDialog, then changed by the checkbox handlers and read by
      /// ImportSettings.
      /// </summary>
      private ImportSelection importSelection;
      /// <summary>
      /// Set either by OnImportResult or by the shared-folder chooser. It stays null until then,
      /// and ImportSettings refuses to run while it is null.
      /// </summary>
      private ImportSource settingsFileInfo;
      /// <summary>
      /// Set to null after an import or export result is handled.
      /// </summary>
      private ActivityResultBridge activityResultBridge;
      /// <summary>
      /// This is reset to All each time the export dialog opens, matching its all-checked items.
      /// </summary>
      private SettingsKind exportKinds = SettingsKind.All;
      /// <summary>
      /// The order of this array fixes the order of the checkboxes in both the import and export
      /// dialogs and the kind each index stands for.
      /// </summary>
      private readonly SettingsKind[] settingsKinds = new[]
      {
         SettingsKind.Preferences,
         SettingsKind.Dashboards,
         SettingsKind.Vehicles,
         SettingsKind.Connections,
         SettingsKind.UserDefinedPids,
         SettingsKind.Alarms,
         SettingsKind.Logging
      };

      #endregion
   }
}
