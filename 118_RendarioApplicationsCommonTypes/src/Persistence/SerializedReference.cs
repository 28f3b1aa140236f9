using System;
using System.IO;
using System.Xml.Serialization;

namespace Rendario.Applications.Common.Types
{
    /// <summary>
    /// A persistable object kept as XML in a file of a working folder. The object is read once and
    /// held; a reference given a factory creates and writes a new object when its file does not
    /// exist yet.
    /// </summary>
    public class SerializedReference<T> : IPersistor where T : Persistable
    {
        private readonly Func<IPersistor, T> _create;
        private readonly IFileSystemProvider _fileSystemProvider;
        private T _item;
        private string _loadedFolder;

        public SerializedReference(string fileName)
            : this(null, null, fileName, null, null)
        {
        }

        public SerializedReference(Func<IPersistor, T> create, string workingFolder, string fileName, T item, IFileSystemProvider fileSystemProvider)
        {
            _create = create;
            WorkingFolder = workingFolder;
            FileName = fileName;
            _fileSystemProvider = fileSystemProvider ?? new FileSystemProvider();
            if (item != null)
            {
                item.Persistor = this;
                _item = item;
                _loadedFolder = workingFolder;
            }
        }

        public string FileName { get; }

        public string WorkingFolder { get; set; }

        private string FilePath => Path.Combine(WorkingFolder ?? string.Empty, FileName);

        public T Load()
        {
            return Load(WorkingFolder);
        }

        /// <summary>
        /// Returns the held object; a null folder keeps the working folder. The file is read when no
        /// object is held or another folder is given.
        /// </summary>
        public T Load(string folder)
        {
            if (folder != null)
            {
                WorkingFolder = folder;
            }
            if (_item != null && (folder == null || folder == _loadedFolder))
            {
                return _item;
            }
            if (!_fileSystemProvider.FileExists(FilePath) && _create != null)
            {
                _item = _create(this);
                _item.Persistor = this;
                Persist(_item);
            }
            else
            {
                using (var stream = _fileSystemProvider.OpenRead(FilePath))
                {
                    _item = (T)new XmlSerializer(typeof(T)).Deserialize(stream);
                }
                _item.Persistor = this;
            }
            _loadedFolder = WorkingFolder;
            return _item;
        }

        /// <summary>
        /// Writes the object to the file in the working folder, creating the folder if needed.
        /// </summary>
        public void Persist(Persistable persistable)
        {
            if (!string.IsNullOrEmpty(WorkingFolder) && !_fileSystemProvider.DirectoryExists(WorkingFolder))
            {
                _fileSystemProvider.CreateDirectory(WorkingFolder);
            }
            using (var stream = _fileSystemProvider.Create(FilePath))
            {
                new XmlSerializer(typeof(T)).Serialize(stream, persistable);
            }
            _loadedFolder = WorkingFolder;
        }
    }
}
