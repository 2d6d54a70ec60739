/*
 * Sets up the app's shared services at startup and exposes them through static properties to the
 * rest of the program. Initialize must run first: it registers item factories and catalogs,
 * creates the database context, session, license store, connection hub and trip engine in
 * dependency order, wires their error callbacks to the ErrorReporter, and then hands the slower
 * setup to a background task. The path properties create their folders under the roaming
 * application-data folder on demand. GetSyncedSession gates access to the hub's connection on the
 * account and sync state, and Shutdown stops the services at exit.
 */
using System;
using System.IO;

using AddOnStore;
using AdapterLicensing;
using App;
using App.Location;
using ConnectionTypes;
using Descriptors;
using Diagnostics;
using Location2;
using Mapping;
using Protocol;
using Sensors;
using Sync;
using Trips;
using TripTracking;
using Logging;
using __n4a64a107f0cb32536e5bce6c;
using TripHistory;
using __nafd335e41d3bbca938bfd9e1;

namespace Dialogs
{
  internal static partial class AppBootstrap
  {
    #region Constants

    /// <summary>
    /// Read once at type initialization. DataFolder uses this name for the folder under the
    /// application-data root.
    /// </summary>
    internal static readonly string AppDataFolderName = StringTable.ReadText58Len14();
    internal static readonly string AppKey = StringTable.AppKeyText();
    /// <summary>
    /// A fixed numeric build identifier, exposed as shown.
    /// </summary>
    internal static readonly int BuildId = 879636351;
    internal static readonly string SecondaryKey = StringTable.SecondaryKeyText();

    /// <summary>
    /// Both path parts are set from outside this class; AppPath joins them.
    /// </summary>
    internal static string PathPrefix;
    internal static string PathSuffix;

    #endregion Constants

    #region Fields

    /// <summary>
    /// Lazy: the LicenseManager is built with its parameterless constructor on the first read of
    /// Resources, not at type load.
    /// </summary>
    static readonly Lazy<LicenseManager> resources = new Lazy<LicenseManager>();
    /// <summary>
    /// Stays null until the first DataFolder read, which resolves, creates and caches the folder.
    /// </summary>
    static string dataFolder = null;

    static ObdContext database;
    static SessionManager session;
    static DistanceFormatter sync;
    static ConnectionManager preferences;
    static ErrorReporter profile;
    static PreferenceStore2 config;
    static VehicleCache engine;
    static LocationStore repository;
    static DurationFormatter synchronizer;
    static TipsPresenter notifier;
    static LocationSettings tracker;
    static LogWriter logger;
    static ConnectionHub billing;
    static DataExporter exporter;
    static ProductStore index;
    /// <summary>
    /// Holds the appPath passed to Initialize, under this name.
    /// </summary>
    static string userId;

    #endregion Fields

    #region Internal Properies

    /// <summary>
    /// Each service property below is null until Initialize assigns it, and only this class can set
    /// it.
    /// </summary>
    internal static ObdContext Database
    {
      get { return database; }
      private set { database = value; }
    }

    internal static SessionManager Session
    {
      get { return session; }
      private set { session = value; }
    }

    internal static DistanceFormatter Sync
    {
      get { return sync; }
      private set { sync = value; }
    }

    internal static ConnectionManager Preferences
    {
      get { return preferences; }
      private set { preferences = value; }
    }

    internal static ErrorReporter Profile
    {
      get { return profile; }
      private set { profile = value; }
    }

    internal static PreferenceStore2 Config
    {
      get { return config; }
      private set { config = value; }
    }

    internal static VehicleCache Engine
    {
      get { return engine; }
      private set { engine = value; }
    }

    internal static LocationStore Repository
    {
      get { return repository; }
      private set { repository = value; }
    }

    internal static DurationFormatter Synchronizer
    {
      get { return synchronizer; }
      private set { synchronizer = value; }
    }

    internal static TipsPresenter Notifier
    {
      get { return notifier; }
      private set { notifier = value; }
    }

    internal static LocationSettings Tracker
    {
      get { return tracker; }
      private set { tracker = value; }
    }

    internal static LogWriter Logger
    {
      get { return logger; }
      private set { logger = value; }
    }

    internal static ConnectionHub Billing
    {
      get { return billing; }
      private set { billing = value; }
    }

    internal static DataExporter Exporter
    {
      get { return exporter; }
      private set { exporter = value; }
    }

    internal static ProductStore Index
    {
      get { return index; }
      private set { index = value; }
    }

    /// <summary>
    /// Every read goes through the lazy wrapper, so the first read creates the LicenseManager.
    /// </summary>
    internal static LicenseManager Resources
    {
      get { return resources.Value; }
    }

    /// <summary>
    /// With no suffix the prefix is returned alone. Otherwise the parts are joined by a separator
    /// from the string table, and a null prefix yields just the separator plus the suffix.
    /// </summary>
    internal static string AppPath
    {
      get
      {
        if(string.IsNullOrEmpty(PathSuffix))
        {
          return PathPrefix;
        }

        return PathPrefix + StringTable.TextAt238Len2() + PathSuffix;
      }
    }

    /// <summary>
    /// Pointer size is 8 bytes only in a 64-bit process.
    /// </summary>
    internal static bool Is64Bit
    {
      get { return IntPtr.Size == 8; }
    }

    internal static string UserId
    {
      get { return userId; }
      private set { userId = value; }
    }

    /// <summary>
    /// The folder path is cached after the first call, but the existence check and creation run
    /// only on that first call.
    /// </summary>
    internal static string DataFolder
    {
      get
      {
        if(dataFolder == null)
        {
          dataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
          dataFolder = Path.Combine(dataFolder, AppDataFolderName);

          if(!Directory.Exists(dataFolder))
            Directory.CreateDirectory(dataFolder);
        }

        return dataFolder;
      }
    }

    /// <summary>
    /// Unlike DataFolder, this property and the log and export folders re-check and create their
    /// folder on every read, so callers can rely on the folder existing.
    /// </summary>
    internal static string DatabaseDirectory
    {
      get
      {
        string directory = Path.Combine(DataFolder, StringTable.DatabaseFolderText());

        if(!Directory.Exists(directory))
          Directory.CreateDirectory(directory);

        return directory;
      }
    }

    /// <summary>
    /// Only builds the path; the file itself is neither checked nor created.
    /// </summary>
    internal static string ConfigFile
    {
      get { return Path.Combine(DataFolder, StringTable.ConfigFileText()); }
    }

    internal static string LogDirectory
    {
      get
      {
        string directory = Path.Combine(DataFolder, StringTable.LogFolderText());

        if(!Directory.Exists(directory))
          Directory.CreateDirectory(directory);

        return directory;
      }
    }

    internal static string ExportDirectory
    {
      get
      {
        string directory = Path.Combine(DataFolder, StringTable.ExportFolderText());

        if(!Directory.Exists(directory))
          Directory.CreateDirectory(directory);

        return directory;
      }
    }

    internal static string TempFolder
    {
      get { return Path.GetTempPath(); }
    }

    /// <summary>
    /// Builds a new VerifierChain on each read over the product store and the license manager.
    /// Index is null until Initialize creates it, so a read before that passes a null entry.
    /// </summary>
    internal static ILicenseStatusProvider Collectors
    {
      get { return new VerifierChain(new ILicenseStatusProvider[] { Index, Resources }); }
    }

    #endregion Internal Properies

    #region Internal Methods

    /// <summary>
    /// List item factories and default catalogs are registered before any service is built. Reading
    /// DataFolder and DatabaseDirectory here creates both folders before services that take them as
    /// paths are constructed.
    /// </summary>
    internal static void Initialize(string appPath, PreferenceStore2 settings)
    {
      ListItem.RegisterFactory(SensorItem.CreateFactory());
      ListItem.RegisterFactory(GroupItem.CreateFactory());
      ListItem.RegisterFactory(MapItem.CreateFactory());
      Core.UnitCatalog.RegisterDefaults();
      MapCatalog.RegisterDefaults();
      LocationCatalog.RegisterDefaults();
      TripCatalog.RegisterDefaults();

      UserId = appPath;
      string appDataFolder = DataFolder;
      string databaseDirectory = DatabaseDirectory;

      Config = settings;

      // The database context comes first: the session, formatters, hub, engine and location store
      // built below all take it or its device info.
      Database = new ObdContext();
      Database.SetConnectionMode(ConnectionMode.Automatic);

      Profile = new ErrorReporter(appPath);
      // The session needs the reporter's client, so Profile must exist first. Session and Sync
      // exceptions are routed to Profile.LogException.
      Session = new SessionManager(Database, Profile.Client, Config.GeneralSection.SessionMode);
      Session.SetCulture(WelmeBex.Resources.Localization.Culture);
      Session.AddErrorHandler((sender, args) => Profile.LogException(args.GetException()));
      Sync = new DistanceFormatter(Session, Database);
      Sync.AddFailureHandler((sender, args) => Profile.LogException(args.GetException()));
      Preferences = new ConnectionManager();

      string storePath = Path.Combine(
        Path.Combine(
          Environment.GetFolderPath(Environment.SpecialFolder.Personal),
          StringTable.StorePathPart1Text(),
          StringTable.StorePathPart2Text(),
          StringTable.StorePathPart3Text()
        ),
        StringTable.StoreFileText());

      // The store path is four string-table parts under the user's personal folder. Index is
      // initialized before the hub is built because Collectors reads it.
      Index = new ProductStore(Profile, AppKey, SecondaryKey, storePath);
      Index.Initialize();

      // OnDataReady is the hub's callback for prompts, and Collectors supplies the license chain.
      // License information is refreshed and copied into the store right after.
      Billing = new ConnectionHub(LogDirectory, Collectors, OnDataReady, Database.GetDeviceInfo());
      Resources.LicenseClient.Refresh();
      Index.UpdateLicenseInformation(Resources);

      Synchronizer = new DurationFormatter(appDataFolder, Database, Session, Sync, Profile, new SettingsProvider());
      // Each time the engine completes, the Synchronizer is refreshed, so the Synchronizer must
      // exist before this handler is attached.
      Engine = new VehicleCache(Database, Session, Sync, Profile, Synchronizer, Billing, appPath);
      Engine.AddCompletedHandler((sender, args) => Synchronizer.Refresh());
      Billing?.SetListener(Engine);

      Repository = new LocationStore(appDataFolder, databaseDirectory, Engine, Profile);
      Notifier = new TipsPresenter(Config);
      Tracker = new LocationSettings();
      Logger = new LogWriter(appDataFolder);
      // Logging settings load from ConfigFile after the remaining services exist. The colors
      // folder is created before ColorCatalog is pointed at it.
      Config.LoggingSection.LoadConfig(ConfigFile);

      string colorsDirectory = Path.Combine(appDataFolder, StringTable.ColorsFolderText());

      if(!Directory.Exists(colorsDirectory))
        Directory.CreateDirectory(colorsDirectory);

      ColorCatalog.Initialize(colorsDirectory);
      Logger.Load();

      // Work after this point runs in the background, so Initialize returns before it finishes.
      // Exporter stays null, and the trip monitor and engine are not started, until this task
      // reaches those steps. Config is applied to the session and database first, through
      // ConnectServices.
      BackgroundRunner.Run(() =>
      {
        ConnectServices();
        DescriptorService.GetInstance().Initialize(DataFolder);
        TripMonitor.Initialize(Database, Session, Sync, Tracker, Engine);
        TripMonitor.SetContinuationTime(Config.ConnectionSection.TripContinuationTime);
        TripMonitor.AddFailureHandler((sender, args) => Profile.LogException(args.GetException()));
        DescriptorCatalog.Initialize(databaseDirectory);
        TripMonitor.SetDatabaseDirectory(databaseDirectory);
        Repository.Initialize();
        Engine.Start();
        LogFileName.Load(databaseDirectory);
        Exporter = new DataExporter(Database, Session);
        SyncManager.Initialize();
        SensorCatalog.Load(databaseDirectory);
        DeviceDatabase.Synchronize(databaseDirectory);
      });
    }

    /// <summary>
    /// Returns the hub's connection only when the cloud state allows it. Signed out, or signed in
    /// with no cloud user or with a user holding a token, the connection passes, but a signed-in
    /// account also needs sync enabled. A signed-in user without a token gets null, as do a missing
    /// hub or a missing connection.
    /// </summary>
    internal static DiagnosticConnection GetSyncedSession()
    {
      if(Billing != null)
      {
        DiagnosticConnection connection = Billing.GetConnection();

        if(connection != null)
        {
          bool signedIn = Database.GetAccount().IsSignedIn();

          if(!signedIn || Database.GetCloud().GetUser() == null || Database.GetCloud().GetUser().GetToken() != null)
          {
            if(signedIn && !Database.GetSettings().IsSyncEnabled())
            {
              return null;
            }

            return connection;
          }
        }
      }

      return null;
    }

    /// <summary>
    /// Each step is null-guarded so this can run after a partial Initialize. Any exception from the
    /// cloud disconnect is swallowed so the Synchronizer and Profile still shut down.
    /// </summary>
    internal static void Shutdown()
    {
      Session?.Stop();

      try
      {
        if(Database != null && Database.GetAccount().IsSignedIn())
        {
          Database.GetCloud().Disconnect();
        }
      }
      catch
      {
      }

      Synchronizer?.Stop();
      Profile?.Shutdown();
    }

    #endregion Internal Methods

    #region Private Methods

    /// <summary>
    /// Given to the hub as its prompt callback. It shows a confirmation dialog and records the
    /// user's answer on the prompt: true for confirm, false for cancel.
    /// </summary>
    static void OnDataReady(AdapterPrompt prompt)
    {
      ConfirmationDialog.Show(prompt.GetTitle(), prompt.GetMessage(),
                              () => prompt.SetAccepted(true),
                              () => prompt.SetAccepted(false));
    }

    /// <summary>
    /// Runs on the background task. It pushes the stored general and connection preferences into
    /// the session and the database settings, and re-applies the saved connection selection.
    /// </summary>
    static void ConnectServices()
    {
      SessionManager.SetSharedMode(Config.GeneralSection.SharedMode);
      Session.SetSessionMode(Config.GeneralSection.SessionMode);
      Config.Connection.ApplySelection(new SelectionState(Config.Connection.Selection));
      Database.GetSettings().ApplyGeneralOption(Config.GeneralSection.GeneralOption);
      Database.GetSettings().ApplyConnectionOption(Config.ConnectionSection.ConnectionOption);
      Database.GetSettings().ApplyDisplayOption(Config.GeneralSection.DisplayOption);
    }

    #endregion Private Methods
  }
}
