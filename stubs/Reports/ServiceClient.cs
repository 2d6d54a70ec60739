// Stand-in for the client of the error-report server: the log, the stored id and the submitted
// reports are kept in files of the app's folder on this machine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace WelmeBex.Services
{
    public class WelmeBexWCFServiceClient
    {
        private readonly string folder;
        private readonly object gate = new object();
        private string identity;

        public WelmeBexWCFServiceClient(string applicationId, string path, string appFolderName, string appPath, string platform)
        {
            folder = string.IsNullOrEmpty(path) ? null : Path.Combine(path, "reports");
            if (folder != null)
                Directory.CreateDirectory(folder);
        }

        private string LogFile => folder == null ? null : Path.Combine(folder, "log.txt");

        private string IdFile => folder == null ? null : Path.Combine(folder, "id.txt");

        public void SetIdentity(string value)
        {
            identity = value;
        }

        /// <summary>The id the server gave this installation; none until a report was submitted.</summary>
        public string GetStoredId()
        {
            return IdFile != null && File.Exists(IdFile) ? File.ReadAllText(IdFile) : null;
        }

        public void Refresh()
        {
        }

        /// <summary>The messages the server keeps for the user: the entries logged so far.</summary>
        public IList<ListEntry> GetMessages()
        {
            if (LogFile == null || !File.Exists(LogFile))
                return new List<ListEntry>();
            lock (gate)
                return File.ReadAllLines(LogFile).Select(ListEntry.Parse).ToList();
        }

        public void AddLogEntry(ListEntry entry)
        {
            if (LogFile == null)
                return;
            lock (gate)
                File.AppendAllText(LogFile, entry + Environment.NewLine);
        }

        public void LogVerbose(string text)
        {
            AddLogEntry(new ListEntry(Common_ResponseType.LogAction_Verbose, text));
        }

        /// <summary>Stores the report and gives its id, which is kept as the installation's id.</summary>
        public string SubmitReport(string description, bool includeLog, List<PidDefinitionRelease> definitions, Dictionary<string, string> platform, List<PidRelease> releases, List<Platform_WorkspaceLoggableItem> items)
        {
            if (folder == null)
                return null;
            string id = Guid.NewGuid().ToString("N");
            var lines = new List<string> { "identity=" + identity, "description=" + description };
            lines.AddRange((platform ?? new Dictionary<string, string>()).Select(p => p.Key + "=" + p.Value));
            lines.AddRange((definitions ?? new List<PidDefinitionRelease>()).Select(d => "definition=" + d.PidDefinitionReleaseMake + " " + d.PidDefinitionReleaseMakeVersion + " " + d.PidDefinitionReleaseRelease));
            lines.AddRange((releases ?? new List<PidRelease>()).Select(r => "release=" + r.PidReleaseMake + " " + r.PidReleaseVersion));
            lines.AddRange((items ?? new List<Platform_WorkspaceLoggableItem>()).Select(i => "item=" + i.Platform_WorkspaceLoggableItemMapKey));
            if (includeLog && File.Exists(LogFile))
                lines.AddRange(File.ReadAllLines(LogFile));
            File.WriteAllLines(Path.Combine(folder, id + ".report"), lines);
            File.WriteAllText(IdFile, id);
            return id;
        }

        public void Shutdown()
        {
        }
    }

    public enum Common_ResponseType
    {
        LogAction_Info,
        LogAction_Error,
        LogAction_Verbose
    }

    public class ListEntry
    {
        public ListEntry(Common_ResponseType type, string text)
        {
            Type = type;
            Text = text;
        }

        public Common_ResponseType Type { get; }

        public string Text { get; }

        public string GetDisplayText() => Text;

        public override string ToString() => Type + "\t" + (Text ?? string.Empty).Replace('\n', ' ').Replace('\r', ' ');

        internal static ListEntry Parse(string line)
        {
            int tab = line.IndexOf('\t');
            Enum.TryParse(line.Substring(0, Math.Max(tab, 0)), out Common_ResponseType type);
            return new ListEntry(type, tab < 0 ? line : line.Substring(tab + 1));
        }
    }

    public class PidDefinitionRelease
    {
        public string PidDefinitionReleaseMake { get; set; }
        public string PidDefinitionReleaseMakeVersion { get; set; }
        public string PidDefinitionReleaseRelease { get; set; }
    }

    public class PidRelease
    {
        public string PidReleaseVersion { get; set; }
        public string PidReleaseRelease { get; set; }
        public string PidReleaseRelease_Signature { get; set; }
        public string PidReleaseRelease_Comment { get; set; }
        public string PidReleaseMake { get; set; }
        public string PidReleaseFileDate { get; set; }
    }

    public class Platform_WorkspaceLoggableItem
    {
        public string Platform_WorkspaceLoggableItemMapKey { get; set; }
        public string Platform_WorkspaceLoggableItemType { get; set; }
        public string Platform_WorkspaceLoggableItemMR { get; set; }
        public string Platform_WorkspaceLoggableItemUOM { get; set; }
    }

    /// <summary>A fault the server answered with.</summary>
    public class WebServiceFaultException : Exception
    {
        public WebServiceFaultException(int code, string message) : base(message)
        {
            Code = code;
        }

        public int Code { get; }
    }

    public enum ServiceStatus
    {
        Success,
        Unavailable,
        Rejected
    }

    /// <summary>A status other than success the server answered with.</summary>
    public class ServiceStatusException : Exception
    {
        public ServiceStatusException(ServiceStatus code) : base(code.ToString())
        {
            Code = code;
        }

        public ServiceStatus Code { get; }
    }

    public enum RuntimePlatform
    {
        Android
    }

    public static class RuntimeInfo
    {
        public static RuntimePlatform Platform => RuntimePlatform.Android;
    }
}
