using Rendario.Applications.Common.Types;

namespace Applications.SciencesAppsShared.Types.Sessions
{
    /// <summary>
    /// Makes references that read their files through the given file system provider.
    /// </summary>
    public class SerializedReferenceFactory : ISerializedReferenceFactory
    {
        private readonly IFileSystemProvider _fileSystemProvider;

        public SerializedReferenceFactory(IFileSystemProvider fileSystemProvider)
        {
            _fileSystemProvider = fileSystemProvider;
        }

        public SerializedReference<T> GetSerializedReference<T>(string fileName) where T : Persistable
        {
            return new SerializedReference<T>(null, null, fileName, null, _fileSystemProvider);
        }
    }
}
