/*
 * Tracks the current atlas session and a configuration record for each mode, which holds the
 * default storage folder and the path of the last session file. InitializeAtlasDataService must
 * run first: it sets the mode, loads that mode's configuration and reopens the last session if its
 * file still exists. CreateSession, LoadSession and EditSession replace or change the session
 * reference, then go through StoreConfiguration, which writes the configuration only when a field
 * changed. The file-system provider and directory helper are static, so each constructor call
 * overwrites them for all instances and for the static SessionChecker and SessionConverter.
 */
using System;
using System.IO;
using System.Linq;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Types;
using Applications.SciencesAppsShared.GridAtlas.Datamodel;
using Applications.SciencesAppsShared.Types.Enums;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.SciencesAppsShared.Types.Sessions;

namespace Applications.SciencesAppsShared.GridAtlas.Persistence
{
  public class AtlasDataServiceXml : IAtlasDataService, IAtlasDataServiceEvents
  {
    private static IFileSystemProvider FileSystemProvider { get; set; } = new FileSystemProvider();
    private static IDirectoryHelper AtlasDirectoryHelper { get; set; } = new DirectoryHelper(FileSystemProvider);
    /// <summary>
    /// The constructor does not reassign this or FileContentHelper, so both keep the provider built
    /// at type initialization.
    /// </summary>
    private static ISerializedReferenceFactory SerializedReferenceFactory { get; set; } = new SerializedReferenceFactory(FileSystemProvider);
    private static IFileContentHelper FileContentHelper { get; set; } = new FileContentHelper(FileSystemProvider);

    /// <summary>
    /// This is a computed property, so each read builds a new checker from whichever static helpers
    /// are current at that moment.
    /// </summary>
    public static IAtlasSessionChecker SessionChecker => new AtlasSessionChecker(FileSystemProvider, AtlasDirectoryHelper, SerializedReferenceFactory);
    public static IModuleSessionConfigurationConverter SessionConverter => new ModuleSessionConfigurationConverter<AtlasSessionXml>(FileSystemProvider, AtlasDirectoryHelper, FileContentHelper, (ISessionChecker)SessionChecker);
    /// <summary>
    /// Null until a session is created or loaded; CurrentSession loads through this reference on
    /// every read and is null while it is null.
    /// </summary>
    private SerializedReference<AtlasSessionXml> CurrentSessionReference { get; set; }
    /// <summary>
    /// Null before InitializeAtlasDataService runs, and after a failed load; LastSessionId and
    /// GetDefaultStorageFolder read it without a null check.
    /// </summary>
    private ModuleSessionConfiguration<AtlasSessionXml> LastConfiguration { get; set; }
    /// <summary>
    /// Set only by InitializeAtlasDataService; it drives IsStem and the key under which the
    /// configuration is persisted.
    /// </summary>
    public OperatingMode SessionMode { get; private set; }
    private string AtlasDefaultStorageDirectory { get; }

    public event EventHandler OnSessionCreated;
    public event EventHandler OnSessionLoaded;

    private IStatusUpdateService StatusUpdateService { get; }
    private ILogMessage Log { get; } = new LogMessage("GridAtlas.Persistence", typeof(AtlasDataServiceXml));

    /// <summary>
    /// Helpers left null default to new real implementations, and either way they replace the
    /// shared static ones.
    /// </summary>
    public AtlasDataServiceXml(IStatusUpdateService statusUpdateService, IApplicationInfo applicationInfo, IFileSystemProvider fileSystemProvider = null, IDirectoryHelper directoryHelper = null)
    {
      StatusUpdateService = statusUpdateService;

      FileSystemProvider = fileSystemProvider ?? new FileSystemProvider();
      AtlasDirectoryHelper = directoryHelper ?? new DirectoryHelper(FileSystemProvider);
      AtlasDefaultStorageDirectory = AtlasDirectoryHelper.CombinePath(applicationInfo.DefaultStorageFullPath, "Atlas");
    }
    public static AtlasDataServiceXml CreateService(IStatusUpdateService statusUpdateService, IApplicationInfo applicationInfo)
    {
      return new AtlasDataServiceXml(statusUpdateService, applicationInfo);
    }
    #region AtlasSession

    /// <summary>
    /// The session file is storageFolder/name/Atlas.dm. The reference gets a factory for an
    /// AtlasSessionXml carrying the current stem flag; the name, start time and folder are filled
    /// in, and the path is recorded as the last session before OnSessionCreated fires.
    /// </summary>
    public void CreateSession(string name, string storageFolder)
    {
      string sessionDirectory = AtlasDirectoryHelper.CombinePath(storageFolder, name);
      string filePath = AtlasDirectoryHelper.CombinePath(sessionDirectory, "Atlas.dm");
      CurrentSessionReference = new SerializedReference<AtlasSessionXml>((persistor) => new AtlasSessionXml(persistor, IsStem()), sessionDirectory, "Atlas.dm", null, FileSystemProvider);
      LoadTransaction(name, storageFolder);
      StoreConfiguration(filePath);
      OnSessionCreatedChanged();
    }

    public void EditSession(string name, string storageFolder)
    {
      // Returns without change once the current session's atlas has tiles.
      if (!CanChangeSessionName())
        return;

      // Read before the name and folder are overwritten below, so this holds the old location.
      var fromFolder = AtlasDirectoryHelper.CombinePath(CurrentSession.StorageFolder, CurrentSession.Name);
      var toFolder = AtlasDirectoryHelper.CombinePath(storageFolder, name);
      CurrentSessionReferenceWorkingFolder(toFolder);
      GetNameOfCurrentSessionAsAtlasSessionXml(name);
      GetStorageFolderOfCurrentSessionAsAtlasSessionXml(storageFolder);

      // Example: renaming A to B under D copies D/A to D/B and records D/B/Atlas.dm; an unchanged
      // path skips the copy.
      if (fromFolder != toFolder)
        AtlasDirectoryHelper.DirectoryCopy(fromFolder, toFolder);
      StoreConfiguration(AtlasDirectoryHelper.CombinePath(toFolder, "Atlas.dm"));
    }

    /// <summary>
    /// Drops the current session and writes a configuration holding only a storage folder, so the
    /// last session id is not carried over.
    /// </summary>
    public void ClearSession()
    {
      CurrentSessionReference = null;
      string storageFolder = AtlasDefaultStorageDirectory;
      if (LastConfiguration != null)
      {
        storageFolder = GetDefaultStorageFolder();
        // If the previous folder is missing, the built-in Atlas directory is used only when it can
        // be created; otherwise the missing folder is kept.
        if (!AtlasDirectoryHelper.DirectoryExists(storageFolder) && AtlasDirectoryHelper.CreateDirectoryValid(AtlasDefaultStorageDirectory))
          storageFolder = AtlasDefaultStorageDirectory;
      }
      LastConfiguration = new ModuleSessionConfiguration<AtlasSessionXml> { StorageFolder = storageFolder };
      LastConfiguration.Persist(SessionMode.ToDescriptionString(), FileSystemProvider);
    }

    /// <summary>
    /// The previous reference is saved so that any failure restores it. The session is loaded from
    /// the file's directory and must match the current stem flag and have a storage folder before
    /// OnSessionLoaded fires.
    /// </summary>
    public void LoadSession(string filePath, bool storeConfiguration = true)
    {
      var currentSessionReference = CurrentSessionReference;
      var fileName = "";
      try
      {
        fileName = AtlasDirectoryHelper.FileNameInPath(filePath);
        CurrentSessionReference = new SerializedReference<AtlasSessionXml>(fileName);
        GetCurrentSession(AtlasDirectoryHelper.DirectoryNameInPath(filePath));
        if (CurrentSession.Atlas.IsStem != IsStem())
          throw new ApplicationModeMismatchException("A " + (IsStem() ? "TEM" : "STEM") + " atlas cannot be loaded in this application!");
        if (string.IsNullOrEmpty(CurrentSession.StorageFolder))
          throw new InvalidDataException("Atlas session storage folder is null");
        OnSessionLoadedChanged();
      }
      catch (ApplicationModeMismatchException)
      {
        // This catch precedes the general one, so a mode mismatch is rethrown without the
        // invalid-file report.
        CurrentSessionReference = currentSessionReference;
        throw;
      }
      catch (Exception e)
      {
        CurrentSessionReference = currentSessionReference;
        StatusUpdateService?.ReportError("Could not load the specified Atlas session. Check if the file " + fileName + " is a valid (.dm) file");
        Log.Developer2.Error(e.ToString());
        throw;
      }
      // Reached only on success, because every failure path rethrows.
      if (storeConfiguration)
      {
        StoreConfiguration(filePath);
      }
    }

    /// <summary>
    /// Loads a session without touching the current session or the configuration; on any failure it
    /// reports, logs and returns null instead of throwing.
    /// </summary>
    public IAtlasSession RetrieveSession(string filePath)
    {
      IAtlasSession session = null;
      try
      {
        var reference = new SerializedReference<AtlasSessionXml>(AtlasDirectoryHelper.FileNameInPath(filePath));
        session = reference.Load(AtlasDirectoryHelper.DirectoryNameInPath(filePath));

      }
      catch (Exception e)
      {
        StatusUpdateService?.ReportError("Could not retrieve the Atlas session.");
        Log.Developer2.Error(e.ToString());
      }

      return session;
    }

    public bool CanChangeSessionName()
    {
      return CurrentSession == null || !CurrentSession.Atlas.Tiles.Any();
    }

    public IAtlasSession CurrentSession => GetCurrentSession();

    /// <summary>
    /// LastConfiguration must be non-null here.
    /// </summary>
    public string LastSessionId => LastConfiguration.LastSessionId;

    public string GetDefaultStorageFolder()
    {
      return LastConfiguration.StorageFolder;
    }

    public void SetDefaultStorageFolder(string defaultStorageFolder)
    {
      // A null name leaves LastSessionId unchanged, so only the folder can change.
      StoreConfiguration(null, defaultStorageFolder);
    }

    /// <summary>
    /// Checks if the actual session does work properly
    /// </summary>
    public bool CanAccessSessionContent(string lastSessionId)
    {
      return ((ISessionChecker)SessionChecker).CanAccessSessionContent(lastSessionId);
    }

    /// <summary>
    /// Sets the folder on the session returned by CurrentSession; the cast requires it to be an
    /// AtlasSessionXml.
    /// </summary>
    protected virtual void GetStorageFolderOfCurrentSessionAsAtlasSessionXml(string storageFolder)
    {
      ((AtlasSessionXml)this.CurrentSession).StorageFolder = storageFolder;
    }

    protected virtual void GetNameOfCurrentSessionAsAtlasSessionXml(string name)
    {
      ((AtlasSessionXml)this.CurrentSession).Name = name;
    }

    protected virtual void CurrentSessionReferenceWorkingFolder(string workingFolder)
    {
      this.CurrentSessionReference.WorkingFolder = workingFolder;
    }

    protected virtual void LoadTransaction(string name, string storageFolder)
    {
        // Name, local start time and folder are applied inside a single Transaction call on the
        // loaded session.
        CurrentSessionReference.Load().Transaction<AtlasSessionXml>((session) =>
        {
          session.Name = name;
          session.StartDateTime = DateTime.Now;
          session.StorageFolder = storageFolder;
        });
    }

    #region Helper

    /// <summary>
    /// Creates the configuration if needed and persists it under the mode key only when something
    /// changed. An empty stored folder forces the default Atlas directory, which is created, over
    /// any folder passed in. Example: a stored folder D and last id D/S/Atlas.dm, called again with
    /// that path and a null folder, writes nothing.
    /// </summary>
    private void StoreConfiguration(string name, string folder = null)
    {
      var isModified = false;
      if (LastConfiguration == null)
      {
        LastConfiguration = new ModuleSessionConfiguration<AtlasSessionXml>();
        isModified = true;
      }

      if (string.IsNullOrEmpty(LastConfiguration.StorageFolder))
      {
        folder = AtlasDefaultStorageDirectory;
        AtlasDirectoryHelper.CreateDirectoryValid(folder);
      }
      // A null folder keeps the stored one.
      if (folder != null && LastConfiguration.StorageFolder != folder)
      {
        LastConfiguration.StorageFolder = folder;
        isModified = true;
      }

      if (name != null && LastConfiguration.LastSessionId != name)
      {
        LastConfiguration.LastSessionId = name;
        isModified = true;
      }

      if (isModified)
      {
        LastConfiguration.Persist(SessionMode.ToDescriptionString(), FileSystemProvider);
      }
    }

    private bool IsStem()
    {
      return SessionMode == OperatingMode.Stem;
    }
    #endregion

    #endregion

    /// <summary>
    /// Resets all state and sets the mode before anything reads it. A configuration that fails to
    /// load is logged and treated as a first start.
    /// </summary>
    public void InitializeAtlasDataService(OperatingMode mode)
    {
      CurrentSessionReference = null;
      LastConfiguration = null;
      SessionMode = mode;

      try
      {
        LastConfiguration = LoadModuleSessionConfiguration(SessionMode.ToDescriptionString());
      }
      catch (Exception e)
      {
        Log.Developer1.Error(e.ToString());
        LastConfiguration = null;
      }

      //has previous session and session file exists
      if (!string.IsNullOrEmpty(LastConfiguration?.LastSessionId) &&
        AtlasDirectoryHelper.FileExists(AtlasDirectoryHelper.GetFullPath(LastConfiguration.LastSessionId)))
      {
        // Any exception from reopening propagates out of this method, because LoadSession
        // rethrows.
        LoadSession(LastConfiguration.LastSessionId, true);
      }
      else if (LastConfiguration == null)
      {
        //first start so set the default storage folder
        StoreConfiguration(null, AtlasDefaultStorageDirectory);
      }
    }

    /// <summary>
    /// A missing or unreadable configuration file is reported as a status and mapped to null; other
    /// exceptions reach the caller.
    /// </summary>
    internal virtual ModuleSessionConfiguration<AtlasSessionXml> LoadModuleSessionConfiguration(string sessionTypeId = "")
    {
      try
      {
        return ModuleSessionConfiguration<AtlasSessionXml>.Load(sessionTypeId, FileSystemProvider);
      }
      catch (FaultySessionPathException e)
      {
        StatusUpdateService?.ReportStatus("Could not find " + e.ConfigurationType.Name + " configuration");
        Log.Notification.Error($"Configuration Error. Configuration: {e.ConfigurationType.Name}, SessionTypeId: {e.SessionTypeId}, FileName: {e.FileName}, Message: {e.Message}");
        return null;
      }
      catch (FaultySessionDeserializationException d)
      {
        StatusUpdateService?.ReportStatus("Could not read " + d.ConfigurationType.Name + " configuration");
        Log.Notification.Error($"Configuration Error. Configuration: {d.ConfigurationType.Name}, SessionTypeId: {d.SessionTypeId}, FileName: {d.FileName}, Message: {d.Message}");
        return null;
      }
    }

    internal virtual IAtlasSession GetCurrentSession(string workingFolder = null)
    {
      // A null workingFolder is passed on to Load unchanged.
      return CurrentSessionReference?.Load(workingFolder);
    }

    private void OnSessionCreatedChanged()
    {
      OnSessionCreated?.Invoke(this, EventArgs.Empty);
    }

    private void OnSessionLoadedChanged()
    {
      OnSessionLoaded?.Invoke(this, EventArgs.Empty);
    }
  }
}
