/*
 * Exposes an application's name, version, base folder name and default storage path.
 */
using System;

namespace Applications.SciencesAppsShared.Types.Helpers
{
    public interface IApplicationInfo
    {
        string BaseFolderName { get; }
        string DefaultStorageFullPath { get; }
        Version Version { get; }

        string Name { get; }
    }
}
