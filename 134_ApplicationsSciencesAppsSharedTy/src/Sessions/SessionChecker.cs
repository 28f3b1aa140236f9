using System;
using Applications.SciencesAppsShared.Types.Enums;
using Applications.SciencesAppsShared.Types.Helpers;
using Rendario.Applications.Common.Types;

namespace Applications.SciencesAppsShared.Types.Sessions
{
    /// <summary>
    /// Checks the sessions of one type: the last session is the one that the configuration of the
    /// instrument's operating mode records. A session can be accessed when its file reads and
    /// <see cref="AttemptAccessData"/> walks its data without an error.
    /// </summary>
    public abstract class SessionChecker<T> : ISessionChecker where T : Persistable
    {
        protected SessionChecker(IFileSystemProvider fileSystemProvider, IDirectoryHelper directoryHelper, ISerializedReferenceFactory serializedReferenceFactory)
        {
            FileSystemProvider = fileSystemProvider;
            DirectoryHelper = directoryHelper;
            SerializedReferenceFactory = serializedReferenceFactory;
        }

        protected IFileSystemProvider FileSystemProvider { get; }

        protected IDirectoryHelper DirectoryHelper { get; }

        protected ISerializedReferenceFactory SerializedReferenceFactory { get; }

        public virtual OperatingMode Mode => MicroscopeServiceHelpers.GetOperatingMode();

        /// <summary>
        /// Reads the session data far enough to show that it can be used; throws when it cannot.
        /// </summary>
        protected abstract void AttemptAccessData(string path);

        protected T GetSession(string path)
        {
            return SerializedReferenceFactory.GetSerializedReference<T>(DirectoryHelper.FileNameInPath(path)).Load(DirectoryHelper.DirectoryNameInPath(path));
        }

        /// <summary>
        /// Null when no configuration can be read for the mode.
        /// </summary>
        public string GetLastSessionPath()
        {
            try
            {
                return ModuleSessionConfiguration<T>.Load(Mode.ToDescriptionString(), FileSystemProvider).LastSessionId;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public bool HasLastSession()
        {
            return !string.IsNullOrEmpty(GetLastSessionPath());
        }

        public bool CanLoadLastSession()
        {
            return HasLastSession() && CanLoadSession(GetLastSessionPath());
        }

        public bool CanAccessSessionContent(string path)
        {
            if (!CanLoadSession(path))
            {
                return false;
            }
            try
            {
                AttemptAccessData(path);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool CanAccessLastSessionContent()
        {
            return HasLastSession() && CanAccessSessionContent(GetLastSessionPath());
        }

        /// <summary>
        /// A session's setup can be revised when its file reads.
        /// </summary>
        public bool ReviseSessionSetup(string path)
        {
            return CanLoadSession(path);
        }

        public bool ReviseLastSessionSetup()
        {
            return HasLastSession() && ReviseSessionSetup(GetLastSessionPath());
        }

        public bool IsLastSessionHasValidSessionPathName()
        {
            var path = GetLastSessionPath();
            return !string.IsNullOrEmpty(path) && DirectoryHelper.IsValidFilePath(DirectoryHelper.FileNameInPath(path), DirectoryHelper.DirectoryNameInPath(path));
        }

        private bool CanLoadSession(string path)
        {
            if (string.IsNullOrEmpty(path) || !FileSystemProvider.FileExists(path))
            {
                return false;
            }
            try
            {
                return GetSession(path) != null;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
