using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using Dialogs;
using Gauges;
using __n4a64a107f0cb32536e5bce6c;
using WelmeBex.Resources;

namespace App.Location
{
  /// <summary>The kinds of settings an export or import takes.</summary>
  [Flags]
  internal enum SettingsKind
  {
    [Description("Preferences")]
    Preferences = 1,
    [Description("Dashboards")]
    Dashboards = 2,
    [Description("Vehicles")]
    Vehicles = 4,
    [Description("Connections")]
    Connections = 8,
    [Description("User-defined PIDs")]
    UserDefinedPids = 16,
    [Description("Alarms")]
    Alarms = 32,
    [Description("Logging")]
    Logging = 64,
    All = 127
  }

  /// <summary>What an import takes from the file, and how it treats what is already there.</summary>
  internal class ImportSelection
  {
    internal SettingsKind Kinds { get; set; }
    internal bool ClearExistingDashboards { get; set; }
    internal bool OverwriteExistingDashboards { get; set; }
    internal bool ClearExistingUserDefinedPids { get; set; }
    internal bool OverwriteExistingUserDefinedPids { get; set; }
  }

  /// <summary>The lines an import reports, one for each kind of settings it was asked for.</summary>
  internal class ImportLog
  {
    private readonly List<string> lines = new List<string>();

    internal void Add(string line) => lines.Add(line);

    public override string ToString() => string.Join(Environment.NewLine, lines);
  }

  /// <summary>
  /// Writes the settings to a file and reads them back. The file holds the preference sections
  /// (PreferenceStore2's entries), the dashboard (as dashboard.xml keeps it) and the vehicles (as
  /// vehicles.json keeps them); user-defined PIDs and alarms have no store that keeps them, so an
  /// import reports them as not in the file.
  /// </summary>
  internal static class SettingsTransfer
  {
    internal const string FileExtension = ".xml";
    internal const string FileType = "text/xml";

    private const string VehiclesElement = "vehicles";

    private const SettingsKind PreferenceKinds = SettingsKind.Preferences | SettingsKind.Connections | SettingsKind.Logging;

    /// <summary>Writes the export into the stream; without one, into a file of the data folder, whose path it returns.</summary>
    internal static string Export(string dataFolder, Stream stream, SettingsKind kinds)
    {
      string path = Path.Combine(dataFolder, "settings" + FileExtension);
      var document = new XmlDocument();
      if ((kinds & PreferenceKinds) != 0)
      {
        AppBootstrap.Config.SaveToFile(path);
        document.Load(path);
      }
      else
        document.AppendChild(document.CreateElement(StringTable.TextAt23592Len22()));
      if (kinds.HasFlag(SettingsKind.Dashboards))
      {
        using (XmlWriter writer = document.DocumentElement.CreateNavigator().AppendChild())
          Dashboard.Load(Dashboard.FilePath).WriteXml(writer);
      }
      if (kinds.HasFlag(SettingsKind.Vehicles))
        document.DocumentElement.AppendChild(document.CreateElement(VehiclesElement)).InnerText = DescriptorCatalog.Export();
      document.Save(path);
      if (stream != null)
      {
        using (FileStream file = File.OpenRead(path))
          file.CopyTo(stream);
      }
      return path;
    }

    /// <summary>
    /// Reads the kinds selected from the file; a file that is not a settings file throws. The
    /// dashboard's gauges replace the dashboard's where the selection clears it, else they are
    /// added to it, overwriting a gauge of the same kind on the same parameter only where the
    /// selection says so; the vehicles not kept yet are added.
    /// </summary>
    internal static ImportLog Import(string file, ImportSelection selection, Action<Action> runOnMainThread)
    {
      ImportLog log = new ImportLog();
      if ((selection.Kinds & PreferenceKinds) != 0)
        AppBootstrap.Config.LoadFromFile(file);
      var document = new XmlDocument { XmlResolver = null };
      document.Load(file);
      XmlNode root = document[StringTable.TextAt23592Len22()];
      XmlNode dashboard = root?[Dashboard.ElementName], vehicles = root?[VehiclesElement];
      if (selection.Kinds.HasFlag(SettingsKind.Dashboards) && dashboard != null)
      {
        Dashboard kept = Dashboard.Load(Dashboard.FilePath);
        kept.Merge(Dashboard.ReadXml(dashboard), selection.ClearExistingDashboards, selection.OverwriteExistingDashboards);
        kept.Save(Dashboard.FilePath);
      }
      if (selection.Kinds.HasFlag(SettingsKind.Vehicles) && vehicles != null)
        DescriptorCatalog.Import(vehicles.InnerText);
      foreach (SettingsKind kind in Enum.GetValues(typeof(SettingsKind)))
      {
        bool inFile = (PreferenceKinds & kind) != 0 || (kind == SettingsKind.Dashboards && dashboard != null) || (kind == SettingsKind.Vehicles && vehicles != null);
        if (kind != SettingsKind.All && selection.Kinds.HasFlag(kind))
          log.Add(ResourceUtilities.GetDescription(kind) + ": " + (inFile ? "imported" : "not in the file"));
      }
      return log;
    }
  }

  /// <summary>A file in a shared folder.</summary>
  internal class SharedFile
  {
    internal SharedFile(string path)
    {
      Path = path;
    }

    internal string Path { get; }
  }

  internal static class SharedFolders
  {
    internal enum Kind
    {
      Documents,
      Downloads
    }
  }

  /// <summary>The phone's shared Documents and Downloads folders.</summary>
  internal class SharedStorage
  {
    internal static SharedStorage Current { get; } = new SharedStorage();

    internal bool IsAvailable => Android.OS.Environment.ExternalStorageState == Android.OS.Environment.MediaMounted;

    private static string Folder(SharedFolders.Kind kind, string subfolder)
    {
      string root = Android.OS.Environment.GetExternalStoragePublicDirectory(kind == SharedFolders.Kind.Documents ? Android.OS.Environment.DirectoryDocuments : Android.OS.Environment.DirectoryDownloads).AbsolutePath;
      string folder = subfolder == null ? root : Path.Combine(root, subfolder);
      Directory.CreateDirectory(folder);
      return folder;
    }

    /// <summary>The files of the folder whose names match the pattern.</summary>
    internal List<SharedFile> GetFiles(SharedFolders.Kind kind, string subfolder, string pattern) =>
      Directory.GetFiles(Folder(kind, subfolder), pattern).OrderBy(f => f).Select(f => new SharedFile(f)).ToList();

    /// <summary>Copies a shared file into the app's temporary folder and returns the copy's path.</summary>
    internal string CopyToLocal(string path, string name)
    {
      string local = Path.Combine(Path.GetTempPath(), name ?? Path.GetFileName(path));
      File.Copy(path, local, true);
      return local;
    }

    /// <summary>Copies a file into the shared folder under the name given and returns the copy's path.</summary>
    internal string SaveFile(string path, SharedFolders.Kind kind, string subfolder, string name)
    {
      string shared = Path.Combine(Folder(kind, subfolder), name);
      File.Copy(path, shared, true);
      return shared;
    }
  }

  internal static class TimestampedFileName
  {
    /// <summary>The file's name with the time put before its extension.</summary>
    internal static string Create(string path, DateTime time) =>
      Path.GetFileNameWithoutExtension(path) + "_" + time.ToString("yyyyMMdd_HHmmss", CultureInfo.InvariantCulture) + Path.GetExtension(path);
  }
}
