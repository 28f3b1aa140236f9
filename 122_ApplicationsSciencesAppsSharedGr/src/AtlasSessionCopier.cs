/*
 * Copies a session's Atlas folder into a target directory and points the copy at its new location.
 * Example: a session stored at D with its data in D/Atlas, copied to T, yields T/Atlas and a
 * storage folder of T. The copied Atlas.dm is reopened through RetrieveSession, which returns null
 * on failure, and in that case the folder update is skipped.
 */
using System;
using System.IO;
using Applications.SciencesAppsShared.GridAtlas.Datamodel;
using Applications.SciencesAppsShared.Types.Helpers;

namespace Applications.SciencesAppsShared.GridAtlas.Persistence
{
  public class AtlasSessionCopier : IAtlasSessionCopier
  {
    private IDirectoryHelper DirectoryHelper { get; }
    private IAtlasDataService AtlasDataService { get; }

    public AtlasSessionCopier(IDirectoryHelper directoryHelper, IAtlasDataService atlasDataService)
    {
      DirectoryHelper = directoryHelper ?? throw new ArgumentNullException(nameof(directoryHelper));
      AtlasDataService = atlasDataService ?? throw new ArgumentNullException(nameof(atlasDataService));
    }

    public void CopyAtlasSession(IAtlasSession atlasSession, string targetDirectory)
    {
      if (string.IsNullOrEmpty(targetDirectory))
      {
        // Null and empty targets are rejected before any copying, and the exception message is the
        // parameter name.
        throw new ArgumentException(nameof(targetDirectory));
      }
      string atlasSessionSourcePath = Path.Combine(atlasSession.StorageFolder, "Atlas");
      string atlasSessionDestPath = Path.Combine(targetDirectory, "Atlas");

      DirectoryHelper.DirectoryCopy(atlasSessionSourcePath, atlasSessionDestPath);

      string dataModelPath = Path.Combine(atlasSessionDestPath, "Atlas.dm");
      var nextAtlasSession = AtlasDataService.RetrieveSession(dataModelPath);
      if (nextAtlasSession is AtlasSessionXml atlasSessionXml)
      {
        // This sets the folder on the retrieved object only; nothing in this method saves it.
        atlasSessionXml.StorageFolder = targetDirectory;
      }
    }
  }
}
