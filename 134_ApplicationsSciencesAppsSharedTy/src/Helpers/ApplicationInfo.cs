using System;
using System.IO;
using System.Reflection;

namespace Applications.SciencesAppsShared.Types.Helpers
{
    /// <summary>
    /// The program's name, version and base folder; sessions are stored under the base folder in
    /// the user's documents.
    /// </summary>
    public class ApplicationInfo : IApplicationInfo
    {
        public ApplicationInfo(string name, string baseFolderName)
        {
            Name = name;
            BaseFolderName = baseFolderName;
        }

        public string BaseFolderName { get; }

        public string DefaultStorageFullPath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), BaseFolderName);

        public Version Version => (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version;

        public string Name { get; }
    }
}
