using System;
using Applications.SciencesAppsShared.Types.Helpers;
using Rendario.Applications.Common.Types;

namespace Applications.SciencesAppsShared.Types.Sessions
{
    /// <summary>
    /// Carries a configuration that was written without an operating mode over to the file of the
    /// checker's mode, when that mode has none yet.
    /// </summary>
    public class ModuleSessionConfigurationConverter<T> : IModuleSessionConfigurationConverter where T : Persistable
    {
        private readonly IFileSystemProvider _fileSystemProvider;
        private readonly IDirectoryHelper _directoryHelper;
        private readonly IFileContentHelper _fileContentHelper;
        private readonly ISessionChecker _sessionChecker;

        public ModuleSessionConfigurationConverter(IFileSystemProvider fileSystemProvider, IDirectoryHelper directoryHelper, IFileContentHelper fileContentHelper, ISessionChecker sessionChecker)
        {
            _fileSystemProvider = fileSystemProvider;
            _directoryHelper = directoryHelper;
            _fileContentHelper = fileContentHelper;
            _sessionChecker = sessionChecker;
        }

        /// <summary>
        /// True when the mode has a configuration afterwards.
        /// </summary>
        public bool Convert()
        {
            var target = ModuleSessionConfiguration<T>.GetFileName(_sessionChecker.Mode.ToDescriptionString());
            if (_directoryHelper.FileExists(target))
            {
                return true;
            }
            var source = ModuleSessionConfiguration<T>.GetFileName(string.Empty);
            if (!_directoryHelper.FileExists(source))
            {
                return false;
            }
            try
            {
                _fileContentHelper.WriteTextToFile(target, _fileContentHelper.ReadAllText(source));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
